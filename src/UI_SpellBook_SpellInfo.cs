/*
 * Shows one owned spell in detail: its card, its name, its skill, two more skill lines unlocked by
 * evolution, and the evolve and enhance buttons. OpenSpellInfo looks up the player's copy of the
 * spell, and RefreshSpellInfo redraws every part from it; the manager calls RefreshSpellInfo again
 * after changes. SetData on the button objects stores the evolution cost and readiness flags that
 * OnEvolution reads later, so SetData must run before the buttons are used. An evolution reply
 * refreshes the view, plays the evolve effect, and opens the level-up popup when the effect ends,
 * or at once if there is no effect.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using SRDebug = SRDebugUtil;

public class UI_SpellBook_SpellInfo : CachingMonoBehaviour 
{
	/// <summary>
	/// A struct: its methods change _uiSkill in place only because they are called directly on that
	/// field, not on a copy.
	/// </summary>
	[Serializable]
	private struct SkillData
	{
		public UITexture Tex_Icon;

		[Serializable]
		public struct LabelData
		{
			public UILabel lblName;
			public UILabel lblDesc;

			public void Clear()
			{
				lblName = null;
				lblDesc = null;
			}
			/// <summary>
			/// The sub title gets one of two colour tags depending on whether the spell has reached
			/// the evolution that unlocks this skill. When the skill is still locked, the
			/// description also takes the disable colour and loses its shadow.
			/// </summary>
			public void SetLabel(int iSkillPID,
				bool bOverEvolution,
				string strTitleMain, string strTitleSub,
				ref Color colEnable, ref Color colDisable)
			{
				lblDesc.text = MonoSingleton<Info_Manager>.instance.Skill.GetSpellSkillDesc(iSkillPID);

				if (bOverEvolution)
				{	// Enable
					lblName.text = string.Format("{0} [90F032]{1}[-]", strTitleMain, strTitleSub);
					lblDesc.color = colEnable;
					lblDesc.effectStyle = UILabel.Effect.Shadow;
				}
				else
				{	// Disable
					lblName.text = string.Format("{0} [BE4217]{1}[-]", strTitleMain, strTitleSub);
					lblDesc.color = colDisable;
					lblDesc.effectStyle = UILabel.Effect.None;
				}
			}
		}
		public LabelData Lable_Skill;
		public LabelData Lable_Prop1;	// Hp or Atk
		public LabelData Lable_Prop2;	// Hp or Atk

		public void Clear()
		{
			Tex_Icon = null;
			Lable_Skill.Clear();
			Lable_Prop1.Clear();
			Lable_Prop2.Clear();
		}

		public void SetSpellInfo(PlayerSpellInfo mySpellInfo)
		{
			byte evol = mySpellInfo.byEvolution;

			Info_Skill.Master_Skill skill = mySpellInfo.skillMasterInfo;
			// A spell with no skill master record shows the empty-skill placeholder and no
			// description.
			if (skill != null)
			{
				IconUtil.SetSkillIcon(skill, Tex_Icon, null);
				Lable_Skill.lblName.text = skill.GetSkillName();
				Lable_Skill.lblDesc.text = mySpellInfo.GetSpellDesc();
			}
			else
			{
				IconUtil.SetEmptySkillData(Lable_Skill.lblName, Tex_Icon);
				Lable_Skill.lblDesc.text = string.Empty;
			}


			Color colEnable = new Color(1f, 0.945f, 0.467f);
			Color colDisable = new Color(0.6f, 0.572f, 0.482f);

			string strTitle1 = MonoSingleton<Info_Manager>.instance.String.GetString("Spell23");
			string strTitle2 = MonoSingleton<Info_Manager>.instance.String.GetString("Spell25");

			// Prop1 shows the skill at evolution 3 and turns on from evolution 3; Prop2 does the
			// same at 5. For example, byEvolution 4 shows Prop1 enabled and Prop2 disabled.
			Lable_Prop1.SetLabel(mySpellInfo.GetSkillPID(3),
				(evol >= 3),
				strTitle1, strTitle2,
				ref colEnable, ref colDisable);

			strTitle1 = MonoSingleton<Info_Manager>.instance.String.GetString("Spell24");
			strTitle2 = MonoSingleton<Info_Manager>.instance.String.GetString("Spell26");

			Lable_Prop2.SetLabel(mySpellInfo.GetSkillPID(5),
				(evol >= 5),
				strTitle1, strTitle2,
				ref colEnable, ref colDisable);
		}
	};

	/// <summary>
	/// Button state shared by both buttons: a sprite, optional effect objects, and bEfxActive,
	/// which records whether those effects are on.
	/// </summary>
	[Serializable]
	private abstract class ButtonData
	{
		public Transform trans;
		public UISprite uiSprite;
		// default setting : set null on inspector
		public List<GameObject> lstBtnEfx;
		/// <summary>
		/// Runtime state only, so Unity does not save it with the scene.
		/// </summary>
		[NonSerialized]
		public bool bEfxActive = false;

		public abstract void SetData(PlayerSpellInfo mySpellInfo);

		public virtual void Clear()
		{
			trans = null;
			uiSprite = null;
			Util.ListDeleteAll(lstBtnEfx);
			lstBtnEfx = null;
		}

		protected void SetEfxActive(bool bActive)
		{
			// The flag is set even when there are no effect objects, because OnEvolution uses it
			// as the readiness test.
			bEfxActive = bActive;
			if (lstBtnEfx != null)
			{
				foreach (var btnEfx in lstBtnEfx)
				{
					btnEfx.gameObject.SetActive(bActive);
				}
			}
		}
	}

	[Serializable]
	private class EvolutionButtonData : ButtonData
	{
		[SerializeField]
		private UIEvolutionStars uiEvolutionStars;
		[SerializeField]
		private UILabel Label_SpiritStoneQty;
		[SerializeField]
		private UIProgressBar Bar_Spiritstone;
		[SerializeField]
		private UISprite Sprite_Bar;
		[SerializeField]
		private GameObject StoneFrame;
		[SerializeField]
		private UITexture Tex_Stone;
		[SerializeField]
		private UILabel Label_StoneName;
		[SerializeField]
		private UI_SpellEffect efxSpellEvolution;

		/// <summary>
		/// Filled by SetData and read by OnEvolution; these fields are runtime state, so they are
		/// not serialized.
		/// </summary>
		[NonSerialized]
		public Info_Spell.SpellEvolutionCost evolCost = null;
		[NonSerialized]
		public bool bMaxEvolution = false;

		public override void Clear()
		{
			uiEvolutionStars = null;
			Label_SpiritStoneQty = null;
			Bar_Spiritstone = null;
			Sprite_Bar = null;
			StoneFrame = null;
			Tex_Stone = null;
			Label_StoneName = null;
			efxSpellEvolution = null;

			base.Clear();
		}

		public override void SetData(PlayerSpellInfo mySpellInfo)
		{
			uiEvolutionStars.SetEvolution(mySpellInfo.byEvolution);

			float fFillAmount = 0f;
			bool bEvolution = false;

			Info_Item.Master_Item spItemInfo = null;
			Color colBar = Color.white;
			// Returns true at max evolution. Otherwise evolCost is filled in, but it can still be
			// null, which is handled by the last branch.
			bMaxEvolution = mySpellInfo.GetEvolutionCost(out evolCost);

			if (bMaxEvolution)
			{
				Label_SpiritStoneQty.text = "MAX";
				Bar_Spiritstone.value = 1f;
			}
			else if(evolCost != null)
			{
				int iHave = 0;
				// A stone the player owns supplies both the count and the master data. If none is
				// owned, the master data is looked up separately and the count stays 0.
				Info_Item.HaveItemInfo spItem = MonoSingleton<Info_Manager>.instance.Item.TryGetHaveItem(evolCost.iSpritStonePID);
				if (spItem != null)
				{
					spItemInfo = spItem.masterRef;
					iHave = spItem.Qty;
				}
				else
				{
					MonoSingleton<Info_Manager>.instance.Item.TryGetItem(evolCost.iSpritStonePID, out spItemInfo);
				}

				int iNeed = evolCost.iSpritStoneQty;
				Label_SpiritStoneQty.text = string.Format("{0}/{1}", iHave, iNeed);
				// The fill is owned over needed; for example, 30 owned of 50 needed shows "30/50"
				// and a bar value of 0.6.
				fFillAmount = (float)iHave / (float)iNeed;
				Bar_Spiritstone.value = fFillAmount;
				
				switch (mySpellInfo.byEvolution)	// get next
				{
					// Evolutions 1 to 4 get their own bar colours; any other value keeps white.
					case 1: case 2: colBar = new Color32(20, 188, 115, 255); break;
					case 3: case 4: colBar = new Color32(76, 118, 255, 255); break;
				}

				// Evolution is ready only when IsEnableEvolutionMore allows the current level and
				// enough stones are held. This one result drives the effects, bEfxActive and the
				// button sprite.
				bEvolution = (Def.ValCheck.IsEnableEvolutionMore(mySpellInfo.byEvolution) && (iHave >= iNeed));
			}
			else
			{
				Label_SpiritStoneQty.text = string.Empty;
				Bar_Spiritstone.value = 0f;
			}
			Sprite_Bar.color = colBar;

			// The stone frame is shown whenever item data was found, even when the player owns
			// none of the stone.
			if (spItemInfo != null)
			{
				StoneFrame.SetActive(true);
				Tex_Stone.mainTexture = IconUtil.LoadItemTexture(spItemInfo.IconName);
				Label_StoneName.text = MonoSingleton<Info_Manager>.instance.String.GetString(spItemInfo.Name);
			}
			else
			{
				StoneFrame.SetActive(false);
				Tex_Stone.mainTexture = null;
				Label_StoneName.text = string.Empty;
			}

			SetEfxActive(bEvolution);
			uiSprite.spriteName = (bEvolution) ? "icon_unit_evolution" : "icon_unit_button_01";
		}

		// return false if can't play effect
		public bool PlayEvolutionEfx(int iSpellPID, UI_SpellEffect.FuncOnEfxPlayDone func)
		{
			// The stars effect plays even when the spell effect object is missing.
			uiEvolutionStars.PlayEffect();

			if (efxSpellEvolution == null)
				return false;

			efxSpellEvolution.Play(iSpellPID, func);
			return true;
		}
	}
	
	[Serializable]
	private class EnhanceButtonData : ButtonData
	{
		public override void SetData(PlayerSpellInfo mySpellInfo)
		{
			if (Def.ValCheck.IsSpellFullEnhance(mySpellInfo.byEnhance))
			{
				uiSprite.spriteName = "icon_unit_button_01";
				SetEfxActive(false);
			}
			else
			{
				uiSprite.spriteName = "icon_unit_Enhance";

				// If there is no master data for the next enhance level, the effect stays on.
				bool bDanjiOn = true;
				Info_Spell.Master_SpellEnhance nextEnhanceInfo;
				// The next enhance level is byEnhance + 1, cast back to byte.
				if (MonoSingleton<Info_Manager>.instance.Spell.TryGetMaster_SpellEnhance((byte)(mySpellInfo.byEnhance + 1), out nextEnhanceInfo))
				{
					bDanjiOn = nextEnhanceInfo.IsItemOn();
				}
				SetEfxActive(bDanjiOn);
			}
		}
	}

	[SerializeField]
	private UILabel Label_SpiritName;
	[SerializeField]
	private SRCardObjectCreator _uiCard;
	[SerializeField]
	private SkillData _uiSkill;

	private PlayerSpellInfo _mySpellInfo;
	private UI_SpellBook_Enhance _uiSpellEnhance;

	[SerializeField]
	private EvolutionButtonData _btnEvolution = new EvolutionButtonData();
	[SerializeField]
	private EnhanceButtonData _btnEnhance = new EnhanceButtonData();

	#region Initialize
	protected override void OnDestroy()
	{
		Label_SpiritName = null;
		_uiCard = null;
		if (_btnEvolution != null)
		{
			_btnEvolution.Clear();
			_btnEvolution = null;
		}
		if (_btnEnhance != null)
		{
			_btnEnhance.Clear();
			_btnEnhance = null;
		}
		_uiSkill.Clear();
		_mySpellInfo = null;
		_uiSpellEnhance = null;
		base.OnDestroy();
	}
	#endregion Initialize

	#region Open/Close UI
	public void OpenSpellInfo(Info_Spell.Master_Spell spellInfo, UI_SpellBook_Enhance uiSpellEnhance)
	{
		this._uiSpellEnhance = uiSpellEnhance;
		// If the player does not own this spell, the view stays hidden.
		_mySpellInfo = spellInfo.GetMySpellInfo();
		if (_mySpellInfo != null)
		{
			SetActive(true);
			RefreshSpellInfo();
		}
	}
	public void CloseSpellInfo()
	{
		SetActive(false);
	}

	public void RefreshSpellInfo()
	{
		if (_mySpellInfo != null)
		{
			IconUtil.SetCardName(Label_SpiritName, _mySpellInfo.GetSpiritNameKey(), _mySpellInfo.byEnhance, false);

			_uiCard.SetCardData(SRCardObject.ECARD_TYPE.SPELL, _mySpellInfo.iSpell_PID, 0, 0, 0, true);

			_uiSkill.SetSpellInfo(_mySpellInfo);

			_btnEvolution.SetData(_mySpellInfo);
			_btnEnhance.SetData(_mySpellInfo);
		}
	}

	private void OpenEvolveEffect(int iSpellPID)
	{
		// The level-up popup opens either way: at once if PlayEvolutionEfx returns false,
		// otherwise from the effect's done callback.
		if (!_btnEvolution.PlayEvolutionEfx(iSpellPID, OnCloseEvolveEffect))
		{
			OnCloseEvolveEffect();
		}
	}

	private void OnCloseEvolveEffect()
	{
		MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenSpellEvolutionPopup(_mySpellInfo);
	}

	#endregion Open/Close UI

	#region Enhance/Evolution
	public void OnEnhance()
	{
		if (Def.ValCheck.IsSpellFullEnhance(_mySpellInfo.byEnhance))
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48");
			return;
		}

		if (_uiSpellEnhance != null)
		{
			_uiSpellEnhance.OpenEnhancePopup(_mySpellInfo);
		}
	}

	public void OnEvolution()
	{
		// Both checks depend on SetData having run for the current spell. Max evolution or missing
		// cost data shows one toast; a false bEfxActive, meaning not enough materials, shows
		// another.
		if (_btnEvolution.bMaxEvolution || _btnEvolution.evolCost == null)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast50");
			return;
		}
		else if (!_btnEvolution.bEfxActive)
		{	// 진화 재료 부족
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast51");
			return;
		}

		int iNeedGold = _btnEvolution.evolCost.iGold;
		string strComma = Util.ConvNumberToStringWithComma(iNeedGold);
		string msg = string.Format("{0}\n{1}{2}",
			MonoSingleton<Info_Manager>.instance.String.GetString("Popup46"),
			strComma,
			MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name2"));
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YES_NO, msg,
			delegate()
			{
				// Gold is checked only after the player confirms, against the balance at that
				// moment. If it is too low, the gold purchase popup opens and no request is sent.
				if (MonoSingleton<Info_Manager>.instance.User.sUser.Gold < iNeedGold)
				{
					MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(null);
					return;
				}
				// 진화 수행 요청.
				Singleton<SRNet.NetManager_GS>.instance.Send_Req_Spell_Evolution(_mySpellInfo.lSpell_UID);
			},null);
	}

	public void Recv_Rpy_Spell_Evolution(int iSpell_PID)
	{
		// The view is refreshed first so the stars and buttons show the new evolution before the
		// effect plays.
		RefreshSpellInfo();
		OpenEvolveEffect(iSpell_PID);
	}
	#endregion Enhance/Evolution
}
