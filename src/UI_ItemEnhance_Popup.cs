/*
 * Drives an artifact enhancement popup for one equipment slot of a character, previewing how
 * chosen materials raise the slot's enhance point before a request goes to the game server.
 * OpenItemEnhance_Popup loads the enhance tables, and then RefreshEnhance_Popup resets the preview
 * to the slot's stored point and lists the owned materials in the scroll panel. Each AddPoint call
 * adds or removes one unit of a material and plays the progress bar from the previous point to the
 * new one. The bar reports intermediate points through doEnhanceBarRefresh and ends in
 * onEnhanceBarPlayDone, which hands control back to the caller's callback. OpenItemEnhance_Popup
 * must run first, since every other step reads the tables it stores.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UI_ItemEnhance_Popup : PopupBase, IScrollCellDataLinker
{
	[SerializeField]
	private UIProgressBar Bar_Enhance;

	[SerializeField]
	private UILabel Label_GradePoint;

	[SerializeField]
	private UILabel Label_StatusMenu;

	[SerializeField]
	private UILabel Label_Status;

	[SerializeField]
	private UILabel Label_DestItemName;

	[SerializeField]
	private UILabel Label_NeedGold;

	[SerializeField]
	private UILabel Label_NeedDia;

	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UIEvolutionStars gEnhance;

	[SerializeField]
	private UIEvolutionStars gNextEnhance;

	[SerializeField]
	private UI_ItemEnhance_ItemProgressiveUse _enhancePrgressBar;

	[SerializeField]
	private UIScrollPanel Material_Scroll;

	/// <summary>
	/// Materials chosen so far, one entry per item PID with the quantity to consume, sent unchanged
	/// with the gold enhance request.
	/// </summary>
	public List<SRNet.SItem> _lstUseItem = new List<SRNet.SItem>();

	private List<Info_Item.HaveItemInfo> _lstMaterialItem = new List<Info_Item.HaveItemInfo>();

	/// <summary>
	/// Point the grade bar currently shows; it moves during bar playback and is the start point of
	/// the next playback.
	/// </summary>
	private int _iPrevItemEnhancePoint;

	/// <summary>
	/// Previewed grade including the chosen materials.
	/// </summary>
	private byte _byVariableItemEnhance;

	/// <summary>
	/// Previewed point including the chosen materials; unlike the bar target it is not capped at
	/// the maximum.
	/// </summary>
	private int _iVariableItemPoint;

	/// <summary>
	/// Grade and point stored on the slot, read on refresh; removing materials never takes the
	/// preview below them.
	/// </summary>
	private byte _byFixedItemEnhance;

	private int _iFixedItemPoint;

	/// <summary>
	/// Highest grade, and the accumulated point needed to reach it, taken from the enhance table
	/// when the popup opens.
	/// </summary>
	private byte _byItemEnhanceMax;

	private int _iItemEnhancePointMax;

	private int _iSlotIndex;

	private Info_Item.Master_Item _cDestItemInfo;

	private PlayerMyCharInfo _sCardInfo;

	private Info_Item_Reference.Master_EnhanceArtifact _cEnhanceInfo;

	private Info_Item.Master_ArtifactEnhanceStat _cArtifaceEnhance;

	private int _needGold;

	private int _needDia;

	/// <summary>
	/// Direction of the last AddPoint call, passed to the caller's callback when the bar finishes.
	/// </summary>
	private bool _reqAddItem;

	private FuncOnEnhanceBarPlayeDone _onEnhanceBarPlayDone;

	public bool IsMoveBar
	{
		get
		{
			return _enhancePrgressBar.isPlay;
		}
	}

	private void Awake()
	{
		// Registers this popup as the data source for the material cells filled in SetCellData.
		Material_Scroll.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		Bar_Enhance = null;
		Label_GradePoint = null;
		Label_StatusMenu = null;
		Label_Status = null;
		Label_DestItemName = null;
		Label_NeedGold = null;
		Label_NeedDia = null;
		Tex_Item = null;
		Tex_Frame = null;
		gEnhance = null;
		gNextEnhance = null;
		_enhancePrgressBar = null;
		Material_Scroll = null;
		_cDestItemInfo = null;
		_sCardInfo = null;
		_cEnhanceInfo = null;
		_cArtifaceEnhance = null;
		Util.ListDeleteAll(_lstUseItem);
		Util.ListDeleteAll(_lstMaterialItem);
		_onEnhanceBarPlayDone = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Stores the slot context, and derives the maximum grade and its accumulated point before
	/// refreshing, because the refresh and AddPoint both compare against these.
	/// </summary>
	public void OpenItemEnhance_Popup(PlayerMyCharInfo pci, int idxEquipSlot, Info_Item.Master_Item masterItem)
	{
		SetActive(true);
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		_sCardInfo = pci;
		_iSlotIndex = idxEquipSlot;
		_cDestItemInfo = masterItem;
		_cEnhanceInfo = _cDestItemInfo.GetEnhanceArtifactInfo();
		_cArtifaceEnhance = _cDestItemInfo.GetEnhanceStatInfo();
		_byItemEnhanceMax = _cEnhanceInfo.GetItemEnhanceMax();
		_iItemEnhancePointMax = _cEnhanceInfo.GetAccumEnhancePoint(_byItemEnhanceMax);
		RefreshEnhance_Popup();
	}

	public override void ClosePopup()
	{
		// Stops any bar playback and drops the chosen materials before the base close runs.
		_enhancePrgressBar.Stop();
		if (Material_Scroll != null)
		{
			Material_Scroll.OnClosePanel();
		}
		_lstUseItem.Clear();
		base.ClosePopup();
	}

	private void SetMaterial_ScrollList()
	{
		_lstMaterialItem = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemsWithArtifactEnhancMaterial();
		Material_Scroll.SetData(_lstMaterialItem.Count);
	}

	/// <summary>
	/// Resets the preview so the variable and bar points equal the slot's stored point, and clears
	/// the selection before recomputing the material list, costs and stats.
	/// </summary>
	public void RefreshEnhance_Popup()
	{
		_iFixedItemPoint = _sCardInfo.ArtifactSlot[_iSlotIndex].iEnhancePoint;
		_byFixedItemEnhance = _cEnhanceInfo.GetItemEnhance(_iFixedItemPoint);
		_iVariableItemPoint = _iFixedItemPoint;
		_byVariableItemEnhance = _byFixedItemEnhance;
		_iPrevItemEnhancePoint = _iVariableItemPoint;
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _cDestItemInfo, Label_DestItemName);
		gEnhance.SetItemEnhance(_byFixedItemEnhance);
		SetEnhanceBar(_byFixedItemEnhance, _iFixedItemPoint);
		_lstUseItem.Clear();
		SetMaterial_ScrollList();
		SetNeedGold();
		SetNeedDia();
		SetItemStat();
	}

	/// <summary>
	/// Returns false with no change when haveItem is null, when adding at the maximum, when
	/// removing with nothing above the stored point, when removing an unchosen item, or when adding
	/// past the owned quantity. iUseQty returns the item's new chosen quantity; for example, adding
	/// a material worth 30 at point 100 moves the preview to 130.
	/// </summary>
	public bool AddPoint(Info_Item.HaveItemInfo haveItem, bool bAdd, out int iUseQty, FuncOnEnhanceBarPlayeDone funcBarPlayDone)
	{
		iUseQty = 0;
		_reqAddItem = bAdd;
		_onEnhanceBarPlayDone = funcBarPlayDone;
		if (haveItem == null)
		{
			return false;
		}
		// One material can add more than remains, so the point may pass the maximum; adding is
		// only refused once it has reached it.
		if (bAdd && (_byVariableItemEnhance == _byItemEnhanceMax || _iVariableItemPoint >= _iItemEnhancePointMax))
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48");
			return false;
		}
		if (_iVariableItemPoint <= _iFixedItemPoint && !bAdd)
		{
			return false;
		}
		int num = (bAdd ? 1 : (-1));
		int num2 = _lstUseItem.FindIndex((SRNet.SItem item) => item.iPID == haveItem.PID);
		if (num2 == -1)
		{
			if (num > 0)
			{
				SRNet.SItem sitem = new SRNet.SItem();
				sitem.iPID = haveItem.PID;
				sitem.lUID = haveItem.nUID;
				sitem.iQty = num;
				_lstUseItem.Add(sitem);
				iUseQty = num;
			}
			else
			{
				return false;
			}
		}
		else
		{
			SRNet.SItem value = _lstUseItem[num2];
			// The chosen quantity may not exceed the owned Qty.
			if (value.iQty >= haveItem.Qty && num > 0)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast24");
				return false;
			}
			iUseQty = value.iQty + num;
			// The entry is removed at zero so the request never carries zero-quantity items.
			if (iUseQty <= 0)
			{
				iUseQty = 0;
				_lstUseItem.RemoveAt(num2);
			}
			else if (iUseQty > 0)
			{
				value.iQty = iUseQty;
				_lstUseItem[num2] = value;
			}
		}
		_iPrevItemEnhancePoint = _iVariableItemPoint;
		_iVariableItemPoint += haveItem.EnhancePoint * num;
		// The bar target is capped while the preview keeps the real sum; with maximum 500 and
		// point 480, adding 50 sets the preview to 530 and the bar plays 480 to 500.
		int iAfterPoint = Mathf.Min(_iVariableItemPoint, _iItemEnhancePointMax);
		// When removing from such an overshoot, the start is clamped to the maximum: removing that
		// 50 again plays the bar from 500 down to 480, not from 530.
		if (_iVariableItemPoint < _iPrevItemEnhancePoint && _iPrevItemEnhancePoint > _iItemEnhancePointMax)
		{
			_iPrevItemEnhancePoint = _iItemEnhancePointMax;
		}
		Queue<int> enhancePointSection = _cEnhanceInfo.GetEnhancePointSection(_iPrevItemEnhancePoint, iAfterPoint);
		_enhancePrgressBar.Play(_iPrevItemEnhancePoint, iAfterPoint, enhancePointSection, doEnhanceBarRefresh, onEnhanceBarPlayDone);
		// Only the gold cost follows the selection here; the diamond cost and stats keep their
		// refresh values.
		SetNeedGold();
		return true;
	}

	/// <summary>
	/// Needs at least one chosen material and enough gold; short gold opens the gold purchase popup
	/// with ClosePopup as its callback, and a slot already at maximum grade gets a toast instead of
	/// a request.
	/// </summary>
	public void OnClickEnhance()
	{
		Info_Manager instance = MonoSingleton<Info_Manager>.instance;
		if (_lstUseItem == null || _lstUseItem.Count == 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg87");
		}
		else if (instance.User.sUser.Gold >= _needGold)
		{
			if (_byFixedItemEnhance == _byItemEnhanceMax)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48");
			}
			else
			{
				Singleton<SRNet.NetManager_GS>.instance.Send_Req_Artifact_Enhance(_sCardInfo.nCard_UID, _sCardInfo.iCard_PID, _iSlotIndex, _cDestItemInfo.PID, _lstUseItem);
			}
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(ClosePopup);
		}
	}

	/// <summary>
	/// The diamond enhance uses no materials and is gated by a VIP flag; the request is sent only
	/// from the confirmation box's callback, and without the flag the popup for the next required
	/// VIP grade opens instead.
	/// </summary>
	public void OnClickVIPEnhance()
	{
		Info_Manager instance = MonoSingleton<Info_Manager>.instance;
		if (instance.VIP.GetVIPInfo().bTF_Use_Artifact_Enhance)
		{
			if (instance.User.sUser.Dia >= _needDia)
			{
				if (_byFixedItemEnhance == _byItemEnhanceMax)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48");
				}
				else
				{
					MonoSingleton<UI_PopupManager>.instance.OpenQuestMsgBoxUseDiaContents(_needDia, delegate
					{
						Singleton<SRNet.NetManager_GS>.instance.Send_Req_Artifact_Enhance(_sCardInfo.nCard_UID, _sCardInfo.iCard_PID, _iSlotIndex, _cDestItemInfo.PID, new List<SRNet.SItem>(), 1);
					});
				}
			}
			else
			{
				MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(ClosePopup);
			}
		}
		else
		{
			int nextVIPGrade = MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.USE_ARTIFACT_ENHANCE);
			MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(nextVIPGrade, ClosePopup);
		}
	}

	/// <summary>
	/// Called by the bar with each intermediate point so the grade and fill follow the animation.
	/// </summary>
	private void doEnhanceBarRefresh(int iEnhancePoint)
	{
		_iPrevItemEnhancePoint = iEnhancePoint;
		CalcEnhanceAndSetGradeBar();
	}

	/// <summary>
	/// Snaps the bar to the capped final point, then returns the caller's callback result, or true
	/// when no callback was given.
	/// </summary>
	private bool onEnhanceBarPlayDone()
	{
		_iPrevItemEnhancePoint = Mathf.Min(_iVariableItemPoint, _iItemEnhancePointMax);
		CalcEnhanceAndSetGradeBar();
		return (_onEnhanceBarPlayDone == null) ? true : _onEnhanceBarPlayDone(_reqAddItem);
	}

	private void CalcEnhanceAndSetGradeBar()
	{
		_byVariableItemEnhance = _cEnhanceInfo.GetItemEnhance(_iPrevItemEnhancePoint);
		SetEnhanceBar(_byVariableItemEnhance, _iPrevItemEnhancePoint);
	}

	/// <summary>
	/// At maximum grade the bar is full and reads MAX; otherwise the fill is the point reached
	/// within the current grade over the points that grade needs, so 30 of 120 gives 0.25 and
	/// "30/120".
	/// </summary>
	private void SetEnhanceBar(byte byEnhance, int iEnhancePoint)
	{
		if (byEnhance == _byItemEnhanceMax)
		{
			Bar_Enhance.value = 1f;
			Label_GradePoint.text = "MAX";
		}
		else
		{
			int num = _cEnhanceInfo.CalcEnhancePointOffset(byEnhance, iEnhancePoint);
			int needEnhancePoint = _cEnhanceInfo.GetNeedEnhancePoint(byEnhance);
			Bar_Enhance.value = (float)num / (float)needEnhancePoint;
			Label_GradePoint.text = $"{num}/{needEnhancePoint}";
		}
		gNextEnhance.SetItemEnhance(byEnhance);
	}

	/// <summary>
	/// Sums EnhancePoint times quantity over the chosen materials and drops the part that would
	/// pass the maximum, so gold is charged for usable points only; with stored point 450, maximum
	/// 500 and materials worth 80, the excess is 30 and the charge covers 50.
	/// </summary>
	private void SetNeedGold()
	{
		Info_Item instance = MonoSingleton<Info_Manager>.instance.Item;
		int num = 0;
		for (int i = 0; i < _lstUseItem.Count; i++)
		{
			SRNet.SItem sItem = _lstUseItem[i];
			Info_Item.HaveItemInfo haveItemInfo = instance.TryGetHaveItem(sItem.iPID);
			num += sItem.iQty * haveItemInfo.EnhancePoint;
		}
		int num2 = num + _iFixedItemPoint - _iItemEnhancePointMax;
		_needGold = _cEnhanceInfo.CalEnhanceNeedGold((num2 <= 0) ? num : (num - num2));
		Util.SetLabelTextAsSortOfMoney(Label_NeedGold, _needGold);
	}

	private void SetNeedDia()
	{
		_needDia = _cEnhanceInfo.CalcEnhanceNeedDia(_iVariableItemPoint);
		Util.SetLabelTextAsSortOfMoney(Label_NeedDia, _needDia);
	}

	private void appendStatString(ref StringBuilder strInfo_Menu, ref StringBuilder strInfo, byte byEnhance, int statType, bool bLastStat)
	{
		float statValue = _cArtifaceEnhance.GetStatValue(statType);
		if (statValue > 0f)
		{
			// The bracketed hex codes set NGUI label colours; stat names go to the menu label and
			// values to the status label, line by line.
			strInfo_Menu.AppendFormat("[FFD34B]{0}\n", _cDestItemInfo.iStatValues.GetStatNameString(statType));
			strInfo.AppendFormat("[FFD34B]{0}", _cDestItemInfo.GetStatValue(statType).ToString());
			if (byEnhance > 0)
			{
				// The bonus is the per-grade value times the grade, truncated; 2.5 at grade 3
				// shows +7.
				int num = (int)(statValue * (float)byEnhance);
				strInfo.AppendFormat("[B4EAE7] +{0}", num);
			}
			if (!bLastStat)
			{
				strInfo.Append("\n");
			}
		}
	}

	/// <summary>
	/// Walks stat types 0 through 20 at the grade of the previewed point; stats with no per-grade
	/// value are skipped by appendStatString.
	/// </summary>
	private void SetItemStat()
	{
		StringBuilder strInfo_Menu = new StringBuilder();
		StringBuilder strInfo = new StringBuilder();
		byte itemEnhance = _cEnhanceInfo.GetItemEnhance(_iVariableItemPoint);
		int num = 20;
		for (int i = 0; i < 21; i++)
		{
			appendStatString(ref strInfo_Menu, ref strInfo, itemEnhance, i, i == num);
		}
		Label_StatusMenu.text = strInfo_Menu.ToString();
		Label_Status.text = strInfo.ToString();
	}

	/// <summary>
	/// Returns the chosen quantity for a PID, or 0 when it is not chosen.
	/// </summary>
	public int GetUseItemQty(int iPID)
	{
		int result = 0;
		int num = _lstUseItem.FindIndex((SRNet.SItem item) => item.iPID == iPID);
		if (num != -1)
		{
			result = _lstUseItem[num].iQty;
		}
		return result;
	}

	/// <summary>
	/// Cells of another type or indices outside the material list are left unchanged.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_ItemEnhance_Material uI_ItemEnhance_Material = uiCell as UI_ItemEnhance_Material;
		if (!(uI_ItemEnhance_Material == null) && idxItem >= 0 && idxItem < _lstMaterialItem.Count)
		{
			uI_ItemEnhance_Material.SetMaterial(_lstMaterialItem[idxItem]);
		}
	}

	/// <summary>
	/// Called when bar playback ends, given the direction of the last AddPoint.
	/// </summary>
	public delegate bool FuncOnEnhanceBarPlayeDone(bool bAdd);
}
