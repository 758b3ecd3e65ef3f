/*
 * Lays out one row of the clear-ticket result list. Init fills the run label, gold and experience,
 * and builds the reward icon grid. It then grows the collider, background and effect downward for
 * each extra grid line. SetPosition is used by UI_ClearTicketList to stack rows, using the height
 * Init stored in _slotHeight.
 */
using UnityEngine;
using SRBaseDataTable;
using SRNet;
using SRDefine;
using GameMessage;

public class UI_ClearTicket : CachingMonoBehaviour
{
	[SerializeField] BoxCollider	_boxCollider;
	[SerializeField] UISprite		Sprite_Background;
	[SerializeField] UILabel		Label_BattleNum;
	[SerializeField] UILabel		Label_Gold;
	[SerializeField] UILabel		Label_Exp;
	[SerializeField] GameObject		Label_NoReward;

	[SerializeField] FlexibleList2D	_uiRewardList;
	[SerializeField] Transform		_efxRoot;	

	[SerializeField] float			_expandHieghtPerLine = 120;



	float							_slotHeight;
	Info_Item.Item_ClearTicketResult	_resultClearTicketRef;



	public float					SlotHeight			{ get { return _slotHeight; } }



	protected override void OnDestroy()
	{
		_boxCollider = null;
		Sprite_Background = null;
		Label_BattleNum = null;
		Label_Exp = null;
		Label_Gold = null;
		Label_NoReward = null;
		_uiRewardList = null;
		_efxRoot = null;

		_resultClearTicketRef = null;

		base.OnDestroy ();
	}

	/// <summary>
	/// The caller passes 1-based indexes, so the last row (index equal to indexMax) is labelled
	/// with its own string key and shows zero gold and experience.
	/// </summary>
	public void Init(int index, int indexMax, int exp, int gold, Info_Item.Item_ClearTicketResult resultClearTicket)
	{
		SetActive(true);

		if(index == indexMax)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_BattleNum, "Adventure11");//마지막"기본소탕"
			Label_Exp.text = "0";
			Label_Gold.text = "0";
		}
		else
		{
			// The string key and the index are joined into one string before SetLabel is called.
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_BattleNum, string.Format("{0}+{1}", "Adventure12", index) );//"기본소탕+1"
			Label_Exp.text = exp.ToString();
			Util.SetLabelTextAsSortOfMoney(Label_Gold, gold);
		}

		int iRewardCount = resultClearTicket.lstReward.Count;
		if(iRewardCount > 0)	
		{
			Label_NoReward.SetActive(false);

			// Must be set before Create, because Create calls onCreateItemIcon, which reads the
			// rewards from this reference.
			_resultClearTicketRef = resultClearTicket;
			_uiRewardList.Create(iRewardCount, onCreateItemIcon);

			Transform	trBg = Sprite_Background.cachedTransform;
			int iBgSY = Sprite_Background.height;

			int iLineCount = _uiRewardList.LineCount;
			float tmpExtY = 0;
			float posAdjustY = 0;
			float efxScaleAdjustY = 1;
			// Example: with 3 grid lines, 120 per line and a background height of 200, the extra
			// height is 240, the offset is 120 and the effect y scale becomes 1 + 240/200 = 2.2.
			if(iLineCount > 1)
			{
				tmpExtY = _expandHieghtPerLine * (iLineCount-1);
				posAdjustY = tmpExtY * 0.5f;
				efxScaleAdjustY += tmpExtY / iBgSY;
			}

			// Collider
			Vector3	center = _boxCollider.center;
			Vector3 size = _boxCollider.size;
			// Moving the centre down by half the growth while adding the full growth keeps the top
			// edge still and extends only the bottom.
			center.y -= posAdjustY;
			size.y += tmpExtY;
			_boxCollider.center = center;
			_boxCollider.size = size;
			// 높이 확장
			_slotHeight = size.y;

			// Background
			Vector3 bgPos = trBg.localPosition;
			bgPos.y -= posAdjustY;
			trBg.localPosition = bgPos;

			Sprite_Background.height = iBgSY + (int)tmpExtY;

			// efx
			Vector3 efxPos = _efxRoot.localPosition;
			Vector3 efxScale = _efxRoot.localScale;
			efxPos.y -= posAdjustY;
			efxScale.y = efxScaleAdjustY;
			_efxRoot.localPosition = efxPos;
			_efxRoot.localScale = efxScale;
		}
		else
		{
			// 보상이 없음
			Label_NoReward.SetActive(true);
			_uiRewardList.SetActive(false);
			// 높이 유지
			_slotHeight = _boxCollider.size.y;
		}
	}

	public void onCreateItemIcon(int i, GameObject goItem)
	{
		UI_ClearTicketItemIcon	uiComp = goItem.GetComponent<UI_ClearTicketItemIcon>();
		uiComp.Init( _resultClearTicketRef.lstReward[i] );
	}

	/// <summary>
	/// Places this row with its centre at y, then moves y down by this row's height for the next
	/// row.
	/// </summary>
	public void SetPosition(ref float y)
	{
		cachingTR.localPosition = new Vector3(0, y, 0);
		y -= _slotHeight;
	}
	
}
