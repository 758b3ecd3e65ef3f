/*
 * Shows a short floating message near a card or the summoner skill. A guide message explains how
 * to summon or use a skill by touch, and a "can't" message reports not enough mana or cost, or a
 * summon, skill or spell that cannot be used. Public entry points choose a text type and a
 * position, then showGuideMsg or showDontMsg records which card the message is tied to and calls
 * OpenTooltip. OpenTooltip moves this object, fills the matching label from the string table and
 * schedules ivk_CloseTooltip with Invoke. _trGuideMsgLinked lets GuideClose dismiss only the guide
 * opened for that card, and Init must run first to cache the root GameObject.
 */
using System;
using UnityEngine;

public class UI_InGameUI_GuideTooltip : CachingMonoBehaviour
{
	/// <summary>
	/// Each value is used as an index into _aryText, so the order here must match that array;
	/// COUNT, at 7, is past its last entry.
	/// </summary>
	private enum E_TEXT_TYPE
	{
		NotEnoughMana,
		NotEnoughCost,
		CannotSummon,
		CannotUseSkill,
		CannotUseSpell,
		SummonByTouch,
		UseSkillByTouch,
		COUNT
	}
	private enum E_MSG_TYPE
	{
		DontMsg,
		GuideMsg
	}
	/// <summary>
	/// One message box: its root object, its label, and the x used when the message belongs to the
	/// summoner skill rather than to a card.
	/// </summary>
	[Serializable]
	private struct MSG_LABEL_OBJ
	{
		[SerializeField]
		private GameObject root;
		[SerializeField]
		private UILabel label;
		[SerializeField]
		public float summonerX;
		public void CleanUp()
		{
			this.root = null;
			this.label = null;
		}
		public void SetActive(bool bActive)
		{
			this.root.SetActive(bActive);
		}
		/// <summary>
		/// Setting the text also shows the box's root.
		/// </summary>
		public void SetLabel(string strMsg)
		{
			this.SetActive(true);
			this.label.text = strMsg;
		}
	}
	private const float c_showTime_DontMsg = 1f;
	private const float c_showTime_GuideMsg = 1.5f;
	[SerializeField]
	private Transform _rootCardTooltip;
	[SerializeField]
	private UI_InGameUI_GuideTooltip.MSG_LABEL_OBJ _guideMsg;
	[SerializeField]
	private UI_InGameUI_GuideTooltip.MSG_LABEL_OBJ _dontMsg;
	[SerializeField]
	private GameObject _uiSummonTrainingGuide;
	private GameObject _rootCardTooltipGo;
	private Transform _trGuideMsgLinked;
	/// <summary>
	/// String-table keys indexed by E_TEXT_TYPE value, so SummonByTouch (5) reads the sixth entry.
	/// </summary>
	private string[] _aryText = new string[]
	{
		"InGame2",
		"InGame3",
		"InGame19",
		"InGame20",
		"InGame21",
		"InGame5",
		"InGame6"
	};
	[SerializeField]
	private float _posSummonerSkillY = 150f;
	[SerializeField]
	private float _posCardSkillGuideY = 130f;
	[SerializeField]
	private float _posUseCardGuideY = 110f;
	public UI_InGameUI_GuideTooltip()
	{
	}
	public void Init()
	{
		base.SetActive(true);
		this._rootCardTooltipGo = this._rootCardTooltip.gameObject;
		this.SetCardTooltipActive(false);
		this.GuideOpen_SummonTrainingSummon(false);
	}
	protected override void OnDestroy()
	{
		this._rootCardTooltip = null;
		this._guideMsg.CleanUp();
		this._dontMsg.CleanUp();
		this._uiSummonTrainingGuide = null;
		this._trGuideMsgLinked = null;
		base.OnDestroy();
	}
	/// <summary>
	/// Both message boxes are hidden whenever the root is toggled, so after opening, only the label
	/// that OpenTooltip fills is visible.
	/// </summary>
	private void SetCardTooltipActive(bool bActive)
	{
		this._rootCardTooltipGo.SetActive(bActive);
		this._guideMsg.SetActive(false);
		this._dontMsg.SetActive(false);
	}
	private string GetMsgString(UI_InGameUI_GuideTooltip.E_TEXT_TYPE txtType)
	{
		int num = (int)txtType;
		// A value at or past the enum's member count gives an empty string instead of a lookup.
		int num2 = Enum.GetValues(typeof(UI_InGameUI_GuideTooltip.E_TEXT_TYPE)).Length;
		string result = string.Empty;
		if (num < num2)
		{
			result = MonoSingleton<Info_Manager>.instance.String.GetString(this._aryText[num]);
		}
		return result;
	}
	/// <summary>
	/// Does nothing when no training guide is assigned. Showing the guide closes any open tooltip,
	/// and while the guide is up, OpenTooltip refuses new messages.
	/// </summary>
	public void GuideOpen_SummonTrainingSummon(bool bShow)
	{
		if (this._uiSummonTrainingGuide != null)
		{
			this._uiSummonTrainingGuide.SetActive(bShow);
			if (bShow)
			{
				this.ivk_CloseTooltip();
			}
		}
	}
	public void GuideOpen_Summon(Transform trCard)
	{
		this.GuideMsg_SummonByTouch(trCard);
	}
	public void GuideOpen_UseSkill(bool bSummoner, Transform trCard)
	{
		this.GuideMsg_UseSkillByTouch(bSummoner, trCard);
	}
	/// <summary>
	/// Closes only the guide opened for this card. "Can't" messages clear the link, so GuideClose
	/// never closes them.
	/// </summary>
	public void GuideClose(Transform trCard)
	{
		if (this._trGuideMsgLinked == trCard)
		{
			this.ivk_CloseTooltip();
		}
	}
	/// <summary>
	/// The summoner skill uses the box's fixed x at the summoner height, while a card skill follows
	/// the card's local x at the card-skill height.
	/// </summary>
	private void calcPos(bool bSummoner, Transform trCardSkill, float xIfSummoner, out float x, out float y)
	{
		if (bSummoner)
		{
			x = xIfSummoner;
			y = this._posSummonerSkillY;
		}
		else
		{
			x = trCardSkill.localPosition.x;
			y = this._posCardSkillGuideY;
		}
	}
	private void GuideMsg_SummonByTouch(Transform trCard)
	{
		if (base.IsActive())
		{
			return;
		}
		float num = trCard.localPosition.x;
		float num2 = this._posUseCardGuideY;
		this.showGuideMsg(trCard, UI_InGameUI_GuideTooltip.E_TEXT_TYPE.SummonByTouch, num, num2);
	}
	private void GuideMsg_UseSkillByTouch(bool bSummoner, Transform trCard)
	{
		if (base.IsActive())
		{
			return;
		}
		float num;
		float num2;
		this.calcPos(bSummoner, trCard, this._guideMsg.summonerX, out num, out num2);
		this.showGuideMsg(trCard, UI_InGameUI_GuideTooltip.E_TEXT_TYPE.UseSkillByTouch, num, num2);
	}
	private void showGuideMsg(Transform trCard, UI_InGameUI_GuideTooltip.E_TEXT_TYPE txtType, float x, float y)
	{
		// bReactive is true only when the guide moves to a different card. Repeating it for the
		// same card keeps the tooltip up and refreshes only the text, position and timer.
		bool bReactive = this._trGuideMsgLinked != trCard;
		this._trGuideMsgLinked = trCard;
		this.OpenTooltip(UI_InGameUI_GuideTooltip.E_MSG_TYPE.GuideMsg, txtType, x, y, bReactive);
	}
	public void DontMsg_NotEnoughMana(bool bSummoner, Transform trCard)
	{
		this.showDontMsg(UI_InGameUI_GuideTooltip.E_TEXT_TYPE.NotEnoughMana, bSummoner, trCard);
	}
	public void DontMsg_NotEnoughCost(float x)
	{
		this.showDontMsg(UI_InGameUI_GuideTooltip.E_TEXT_TYPE.NotEnoughCost, x, this._posUseCardGuideY);
	}
	public void DontMsg_CannotSummon(float x)
	{
		this.showDontMsg(UI_InGameUI_GuideTooltip.E_TEXT_TYPE.CannotSummon, x, this._posUseCardGuideY);
	}
	public void DontMsg_CannotUseSkill(bool bSummoner, Transform trCard)
	{
		this.showDontMsg(UI_InGameUI_GuideTooltip.E_TEXT_TYPE.CannotUseSkill, bSummoner, trCard);
	}
	public void DontMsg_CannotUseSpell(float x)
	{
		this.showDontMsg(UI_InGameUI_GuideTooltip.E_TEXT_TYPE.CannotUseSpell, x, this._posUseCardGuideY);
	}
	private void showDontMsg(UI_InGameUI_GuideTooltip.E_TEXT_TYPE type, bool bSummoner, Transform trCard)
	{
		float num;
		float num2;
		this.calcPos(bSummoner, trCard, this._dontMsg.summonerX, out num, out num2);
		this.showDontMsg(type, num, num2);
	}
	private void showDontMsg(UI_InGameUI_GuideTooltip.E_TEXT_TYPE type, float x, float y)
	{
		// Clearing the link makes a later guide for the same card count as new, so the tooltip
		// reopens.
		this._trGuideMsgLinked = null;
		this.OpenTooltip(UI_InGameUI_GuideTooltip.E_MSG_TYPE.DontMsg, type, x, y, true);
	}
	private void OpenTooltip(UI_InGameUI_GuideTooltip.E_MSG_TYPE msgType, UI_InGameUI_GuideTooltip.E_TEXT_TYPE txtType, float x, float y, bool bReactive)
	{
		// While the training guide is showing, any message request just closes the tooltip.
		if (this._uiSummonTrainingGuide != null && this._uiSummonTrainingGuide.activeSelf)
		{
			this.ivk_CloseTooltip();
			return;
		}
		// Hides the root, resets the scale to one and shows it again, so the tooltip restarts from
		// a clean state.
		if (bReactive)
		{
			this.SetCardTooltipActive(false);
			this.cachingTR.localScale = Vector3.one;
			this.SetCardTooltipActive(true);
		}
		this.cachingTR.localPosition = new Vector3(x, y, 0f);
		float time;
		if (msgType == UI_InGameUI_GuideTooltip.E_MSG_TYPE.DontMsg)
		{
			this._dontMsg.SetLabel(this.GetMsgString(txtType));
			time = 1f;
		}
		else
		{
			this._guideMsg.SetLabel(this.GetMsgString(txtType));
			time = 1.5f;
		}
		// Cancelling first restarts the close timer. For example, a guide shown at 0s followed by
		// a "can't" message at 1s closes at 2s, not at 1.5s.
		base.CancelInvoke("ivk_CloseTooltip");
		base.Invoke("ivk_CloseTooltip", time);
	}
	/// <summary>
	/// Called by name through Invoke and CancelInvoke, so renaming this method breaks the timed
	/// close.
	/// </summary>
	private void ivk_CloseTooltip()
	{
		this._trGuideMsgLinked = null;
		this.SetCardTooltipActive(false);
	}
}
