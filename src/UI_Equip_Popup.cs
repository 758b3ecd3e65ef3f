/*
 * Popup that shows one artifact item for a card slot and turns its equip state into a single
 * action button. OpenEquipPopup caches the card, slot, item and enhance level, then SetItemInfo
 * fills the labels, SetButtonState maps the equip state to an EBUTTON_STATE, and SetButton sets
 * that button's label. A click acts on the same stored state through doActAsNowButtonType. Fuse
 * actions switch to a side-by-side layout with the script_Fuse panel, and closing restores the
 * layout and refreshes the unit card's equip state. Recv_Rpy_Item_Combine re-reads the state after
 * a combine and refreshes both views.
 */
using System;
using UnityEngine;

public class UI_Equip_Popup : UnitPopupOverBase
{
	/// <summary>
	/// Chosen by SetButtonState; SetButton picks the label and doActAsNowButtonType picks the
	/// action from the same value.
	/// </summary>
	public enum EBUTTON_STATE : byte
	{
		EQUIP_ABLE,
		EQUIP_UNABLE,
		FUSE_ABLE,
		ENHANCE_ABLE,
		APPEAR_STAGE,
		DONOT
	}

	[SerializeField]
	private UI_Equip_Fuse script_Fuse;

	[SerializeField]
	private GameObject gItemInfo;

	[SerializeField]
	private Transform trButton_Close;

	[SerializeField]
	private UI_Equip_Fuse_ItemSlotWithEnhance _uiItemSlot;

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_StatDes;

	[SerializeField]
	private UILabel Label_RequireLevel;

	[SerializeField]
	private UILabel Label_Qty;

	[SerializeField]
	private UILabel Label_Description;

	[SerializeField]
	private UILabel Label_Button;

	/// <summary>
	/// Comes from the caller on open and is re-read from the card slot after a combine.
	/// </summary>
	private PlayerSlotArtifactInfo.EEQUIP_STATE _eEquipState;

	/// <summary>
	/// When set, the button logic treats the item as not owned and the enhance level stays 0.
	/// </summary>
	private bool _isJustPreview;

	private UI_Unit_CardInfoData _cardDataRef;

	private int _iSlotIndex;

	private int _iItemPID;

	/// <summary>
	/// Raw enhance points read from the card's artifact slot; _byEnhance is the level derived from
	/// them.
	/// </summary>
	private int _iEnhancePoint;

	private byte _byEnhance;

	private UI_Equip_Popup.EBUTTON_STATE eNowButton_state;

	private Info_Item.Master_Item _itemMasterRef;

	protected override void InitEvent()
	{
		// The fuse panel gets a reference to this popup before the base initialisation runs.
		this.script_Fuse.Init(this);
		base.InitEvent();
	}

	protected override void OnDestroy()
	{
		this.script_Fuse = null;
		this.gItemInfo = null;
		this.trButton_Close = null;
		this._uiItemSlot = null;
		this.Label_Name = null;
		this.Label_StatDes = null;
		this.Label_RequireLevel = null;
		this.Label_Qty = null;
		this.Label_Description = null;
		this.Label_Button = null;
		this._cardDataRef = null;
		base.OnDestroy();
	}

	public void OpenEquipPopup(UI_Unit_CardInfoData cardData, int idxSlot, int itemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState, bool bJustPreview = false)
	{
		this._cardDataRef = cardData;
		this._iSlotIndex = idxSlot;
		this._iItemPID = itemPID;
		this._eEquipState = equipState;
		this._isJustPreview = bJustPreview;
		this._itemMasterRef = MonoSingleton<Info_Manager>.instance.Item.FindItem(this._iItemPID);
		// A preview never reads the slot, so idxSlot needs no artifact there, but cardData is
		// still used for the level check.
		if (this._isJustPreview)
		{
			this._iEnhancePoint = 0;
			this._byEnhance = 0;
		}
		else
		{
			this._iEnhancePoint = this._cardDataRef.myCharInfo.ArtifactSlot[this._iSlotIndex].iEnhancePoint;
			// The enhance level comes from the item's rarity and the slot's points.
			this._byEnhance = MonoSingleton<Info_Manager>.instance.Item_Reference.GetItemEnhance(this._itemMasterRef.ItemRarityType, this._iEnhancePoint);
		}
		// Labels and button are filled first, then the layout is reset to item info, and only then
		// does the popup open.
		this.SetItemInfo(this._cardDataRef);
		this.SetItemInfoActive(true);
		this.OpenEvent();
	}

	protected override void CloseEvent()
	{
		// Resets to the item-info layout so the next open does not start on the fuse view.
		this.SetItemInfoActive(true);
		if (this.script_Fuse != null)
		{
			this.script_Fuse.OnCloseEquipPopup();
		}
		UI_Unit_Manager unit = MonoSingleton<PanelManager>.instance.Unit;
		if (unit != null)
		{
			unit.CardInfo.m_BasInfo.RefreshEquipState();
		}
		base.CloseEvent();
	}

	public void Recv_Rpy_Item_Combine(UI_Unit_CardInfoData cardData)
	{
		this._cardDataRef = cardData;
		if (this._isJustPreview)
		{
			this._eEquipState = PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE;
		}
		else
		{
			this._eEquipState = cardData.myCharInfo.GetEquipState(this._iSlotIndex, true);
		}
		this.SetItemInfo(cardData);
		// Resets the fuse panel to one unit of the same item after a combine.
		this.script_Fuse.SetDestItem(this._iItemPID, 1);
	}

	public void SetItemInfo(UI_Unit_CardInfoData cardData)
	{
		this._cardDataRef = cardData;
		this._uiItemSlot.SetItemData(this._itemMasterRef, this.Label_Name, this._byEnhance);
		this.Label_StatDes.text = this._itemMasterRef.GetItemStateDesc(this._byEnhance);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Description, this._itemMasterRef.Description_Item);
		this.Label_RequireLevel.text = this._itemMasterRef.Require_Level.ToString();
		this.CheckRequireLevel(this.Label_RequireLevel, this._itemMasterRef.Require_Level);
		int haveItemQty = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(this._iItemPID);
		this.Label_Qty.text = haveItemQty.ToString();
		this.SetButtonState();
	}

	private void CheckRequireLevel(UILabel Label_level, int iNeedLevel)
	{
		// Red when the card's level is below the item's requirement.
		Label_level.color = ((this._cardDataRef.iCharLevel >= iNeedLevel) ? Color.white : Color.red);
		Label_level.SetActive(true);
	}

	private void SetButtonState()
	{
		PlayerSlotArtifactInfo.EEQUIP_STATE equal_State = this._eEquipState;
		if (this._isJustPreview)
		{
			equal_State = PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE;
		}
		switch (equal_State)
		{
		case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON:
		{
			// Enhance is offered until the level reaches the rarity's maximum, e.g. max 5 at level
			// 5 gives DONOT.
			Info_Item_Reference.Master_EnhanceArtifact master_ArtifactEnhanceInfo = MonoSingleton<Info_Manager>.instance.Item_Reference.FindEnhanceArtifact(this._itemMasterRef.ItemRarityType, true);
			byte itemEnhanceMax = master_ArtifactEnhanceInfo.GetItemEnhanceMax();
			byte itemEnhance = master_ArtifactEnhanceInfo.GetItemEnhance(this._iEnhancePoint);
			this.eNowButton_state = ((itemEnhanceMax <= itemEnhance) ? UI_Equip_Popup.EBUTTON_STATE.DONOT : UI_Equip_Popup.EBUTTON_STATE.ENHANCE_ABLE);
			break;
		}
		case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
			this.eNowButton_state = UI_Equip_Popup.EBUTTON_STATE.EQUIP_ABLE;
			break;
		case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
			this.eNowButton_state = UI_Equip_Popup.EBUTTON_STATE.FUSE_ABLE;
			break;
		case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL:
			this.eNowButton_state = UI_Equip_Popup.EBUTTON_STATE.EQUIP_UNABLE;
			break;
		// A level limit still gives the fuse button here, while a level-limited equip becomes
		// EQUIP_UNABLE.
		case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL:
			this.eNowButton_state = UI_Equip_Popup.EBUTTON_STATE.FUSE_ABLE;
			break;
		case PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE:
		default:
			// Items that are not owned, and any unlisted state, go to fuse if a recipe exists and
			// to APPEAR_STAGE if not; both open the fuse panel when clicked.
			this.eNowButton_state = ((!this._itemMasterRef.IsExistRecipe()) ? UI_Equip_Popup.EBUTTON_STATE.APPEAR_STAGE : UI_Equip_Popup.EBUTTON_STATE.FUSE_ABLE);
			break;
		}
		this.SetButton();
	}

	public void SetButton()
	{
		// Labels come from string-table keys; EQUIP_ABLE and EQUIP_UNABLE share one label.
		switch (this.eNowButton_state)
		{
		case UI_Equip_Popup.EBUTTON_STATE.EQUIP_ABLE:
			MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Button, "Spell14");
			break;
		case UI_Equip_Popup.EBUTTON_STATE.EQUIP_UNABLE:
			MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Button, "Spell14");
			break;
		case UI_Equip_Popup.EBUTTON_STATE.ENHANCE_ABLE:
			MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Button, "Unit17");
			break;
		case UI_Equip_Popup.EBUTTON_STATE.FUSE_ABLE:
			MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Button, "Inventory17");
			break;
		case UI_Equip_Popup.EBUTTON_STATE.APPEAR_STAGE:
			MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Button, "Popup18");
			break;
		case UI_Equip_Popup.EBUTTON_STATE.DONOT:
			MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Button, "Popup3");
			break;
		}
	}

	public void OnClickItemInfoButton()
	{
		this.doActAsNowButtonType();
	}

	private void doActAsNowButtonType()
	{
		switch (this.eNowButton_state)
		{
		case UI_Equip_Popup.EBUTTON_STATE.EQUIP_ABLE:
		{
			// Sends the owned stack's PID, quantity and UID for this card and slot; no local state
			// changes here.
			byte byPutOnType = 0;
			SRNet.SItem sItem;
			sItem = new SRNet.SItem();
			Info_Item.HaveItemInfo haveItemInfo = MonoSingleton<Info_Manager>.instance.Item.TryGetHaveItem(this._itemMasterRef.PID);
			if (haveItemInfo == null)
			{
				// Logs and returns without sending when the item is not owned.
				Debug.LogError(string.Format("UI_Equip_Popup Error : Equip error. do not have this item. pid {0}.", this._itemMasterRef.PID));
				return;
			}
			sItem.iPID = haveItemInfo.PID;
			sItem.iQty = haveItemInfo.Qty;
			sItem.lUID = haveItemInfo.nUID;
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Item_PutOn(this._cardDataRef.lCardUID, this._cardDataRef.iCardPID, byPutOnType, this._iSlotIndex, sItem);
			break;
		}
		case UI_Equip_Popup.EBUTTON_STATE.EQUIP_UNABLE:
			// Shows only a toast; no request is sent.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast46", 1f, null);
			break;
		case UI_Equip_Popup.EBUTTON_STATE.ENHANCE_ABLE:
			// Hands over to the enhance popup, then closes this one.
			MonoSingleton<UI_PopupManager>.instance.Popup_ItemEnhance.OpenItemEnhance_Popup(this._cardDataRef.myCharInfo, this._iSlotIndex, this._itemMasterRef);
			this.ClosePopup();
			break;
		case UI_Equip_Popup.EBUTTON_STATE.FUSE_ABLE:
		case UI_Equip_Popup.EBUTTON_STATE.APPEAR_STAGE:
			this.OpenFuseInfo();
			break;
		case UI_Equip_Popup.EBUTTON_STATE.DONOT:
			this.ClosePopup();
			break;
		}
	}

	private void OpenFuseInfo()
	{
		this.SetItemInfoActive(false);
		this.script_Fuse.SetFuseInfo(this._iItemPID);
	}

	public void OpenFuseInfoRem()
	{
		// Skipped while this popup is inactive.
		if (base.activeSelf)
		{
			this.OpenFuseInfo();
		}
	}

	public void SetItemInfoActive(bool bInit)
	{
		// True centres the item info and hides the fuse panel; false shifts the info 205 to the
		// left, moves the close button from x 210 to 506 and shows the fuse panel beside it.
		if (bInit)
		{
			this.gItemInfo.transform.localPosition = Vector3.zero;
			this.trButton_Close.localPosition = new Vector3(210f, 246f);
			this.gItemInfo.SetActive(true);
			this.script_Fuse.SetActive(false);
		}
		else
		{
			this.gItemInfo.transform.localPosition = new Vector3(-205f, 0f, 0f);
			this.trButton_Close.localPosition = new Vector3(506f, 246f);
			this.gItemInfo.SetActive(true);
			this.script_Fuse.SetActive(true);
		}
	}
}
