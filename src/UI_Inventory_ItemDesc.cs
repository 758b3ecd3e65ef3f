/*
 * Side panel for the selected inventory item, and the launcher for its popups: sell, detail info,
 * consumable use, stamina use, piece fusion, card evolution and selection box. InitObjects must
 * run first: it caches the frame's default texture, which ClearItemInfo restores, and initialises
 * five of the popups. SetItemInfo fills in the icon, stats, description, price and quantity, then
 * decides whether the action button means use or info. OnClickItemButton dispatches on that
 * decision. Popup callbacks and server replies come back through OnItemUsed, RefreshItemQty and
 * the Recv_Rpy methods, which act only when they match the item being shown.
 */
using GameDB;
using UnityEngine;

public class UI_Inventory_ItemDesc : CachingMonoBehaviour
{
    #region STRUCT
    //----------------------------------------------------
    private enum EBUTTON_TYPE : byte
    {
        USE,        //아이템 버튼
        INFO,       //정보
        PIECE,      //조각
        END,
    }
    //----------------------------------------------------
    #endregion

    #region Variables
    //----------------------------------------------------
    [SerializeField] private UITexture Tex_Item;
    [SerializeField] private UITexture Tex_Frame;

    [SerializeField] private UILabel Label_Name;
    [SerializeField] private UILabel Label_PID;
    [SerializeField] private UILabel Label_Qty;        //갯수
    [SerializeField] private UILabel Label_ItemValue;   //아이템 능력치
    [SerializeField] private UILabel Label_Text;
    [SerializeField] private UILabel Label_Price;   //판매 골드

    [SerializeField] private UIButton Button_Sell;      //판매
    [SerializeField] private UILabel Button_SellLabel;
    [SerializeField] private UIButton Button_Info;
    [SerializeField] private UILabel Button_InfoLabel;

    [SerializeField] private UISprite Sprite_Piece;     //조각

    //Popups
    [SerializeField] private GameObject _rootPopups;
    [SerializeField] private UI_Inventory_ItemUse _popupPotionUse;                //잡화아이템 용
    [SerializeField] private UI_Inventory_StaminaItemUse _popupStaminaItemUse;    //스테미너 사용popup
    [SerializeField] private UI_Inventory_Sell _popupItemSell;
    [SerializeField] private UI_Inventory_DetailInfo _popupDetailInfo;
    [SerializeField] private UI_Inventory_PieceFuse _popupPieceFuse;              //조각합성 popup
    [SerializeField] private UI_Inventory_CharEvolution _popupEvolution;          //카드진화 popup
    [SerializeField] private UI_Inventory_CharSelection _popupSelection;          //선택상자 popup


    /// <summary>
    /// Frame texture the prefab started with. InitObjects captures it, and ClearItemInfo restores
    /// it whenever the selection is cleared.
    /// </summary>
    private UnityEngine.Texture Tex_FrameDefTex;
    private Info_Item.HaveItemInfo  _currItemInfo;                  //현재 인벤토리에서 정보가 따로 쓰이지 않지만 켜져 있는동안에는 갖고 있는게 좋아 보임
    /// <summary>
    /// Completed item that this piece fuses into; it is null for non-pieces and for pieces with no
    /// completed item.
    /// </summary>
    private Info_Item.Master_Item   _currItemCompleteItem;          //조각 합성용
    /// <summary>
    /// Selects what OnClickItemButton does. It stays END until SetItemButton runs, which happens
    /// through ClearItemInfo inside InitObjects.
    /// </summary>
    private EBUTTON_TYPE            _eNowButtonType  = EBUTTON_TYPE.END; //분기점
    //----------------------------------------------------
    #endregion

    #region MONOBEHAVIOUR METHODS
    protected override void OnDestroy()
    {
        Tex_Item = null;
        Tex_Frame = null;
        Tex_FrameDefTex = null;
        Label_Name = null;
        Label_PID = null;
        Label_Qty = null;
        Label_ItemValue = null;
        Label_Text = null;
        Label_Price = null;
        Button_Sell = null;
        Button_SellLabel = null;
        Button_Info = null;
        Button_InfoLabel = null;
        Sprite_Piece = null;
        _rootPopups = null;
        _popupPotionUse = null;
        _popupStaminaItemUse = null;
        _popupItemSell = null;
        _popupPieceFuse = null;
        _popupDetailInfo = null;
        _popupEvolution = null;
        _popupSelection = null;
        _currItemInfo = null;
        _currItemCompleteItem = null;
        base.OnDestroy();
    }
    #endregion
    #region HELPER FUNCTIONS
    public void InitObjects()
    {
        SetActive(true);
        Label_PID.cachedGameObject.SetActive(false);
        // This must run before ClearItemInfo below, which reads Tex_FrameDefTex.
        Tex_FrameDefTex = Tex_Frame.mainTexture;
        _rootPopups.SetActive(false);
        _popupPotionUse.InitObject();
        _popupStaminaItemUse.InitObject();
        _popupItemSell.InitObject();
        _popupDetailInfo.InitObject();
        _popupPieceFuse.InitObject();
        //인벤토리가 켜질때는 선택된게 없음으로 디폴트 정보를 준다 
        ClearItemInfo();
    }
    //----------------------------------------------------
    public void ClearItemInfo()
    {
        _currItemInfo = null;
        Tex_Item.mainTexture = null;
        Tex_Frame.mainTexture = Tex_FrameDefTex;
        Sprite_Piece.SetActive(false);
        Label_Name.text = string.Empty;
        Label_Qty.SetActive(false);
        Label_Price.text = string.Empty;
        Label_Text.text = string.Empty;
        Label_ItemValue.text = string.Empty;

        // END reaches SetItemButton's default branch, which disables and greys both buttons; the
        // CHAR_EXP subtype is not read for END.
        SetItemButton(Info_Item.EITEM_TYPE.END, Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP);    
    }
    //----------------------------------------------------
    public void SetItemInfo(Info_Item.HaveItemInfo sItemInfo)
    {
        if (sItemInfo == null)
        {
            ClearItemInfo();
            return;
        }

        // This is a reference comparison. Selecting the same object again skips the icon, text,
        // button and price setup and only refreshes the quantity.
        if (_currItemInfo != sItemInfo)
        {
            _currItemInfo = sItemInfo;
            //icon
            IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _currItemInfo, Label_Name, Sprite_Piece);
            //value skill desc
            SetItemValue(_currItemInfo.masterRef);
            //type button
            Info_Item.EITEM_TYPE eItemType = _currItemInfo.ItemType;
            // A piece with no completed item is handled as an artefact. Both types end on the INFO
            // button in SetItemButton.
            if (eItemType == Info_Item.EITEM_TYPE.PIECE)
            {
                _currItemCompleteItem = MonoSingleton<Info_Manager>.instance.Item.TryGetCompleteItem(_currItemInfo.PID);
                if(_currItemCompleteItem == null)
                    eItemType = Info_Item.EITEM_TYPE.ARTEFACT;
            }
            else
                _currItemCompleteItem = null;
            SetItemButton(eItemType, (Info_Item.EITEMSUB_CONSUMABLE_TYPE)_currItemInfo.ItemSubType);
            //설명
            Label_Text.text = MonoSingleton<Info_Manager>.instance.String.GetString(_currItemInfo.Description_Item);
            //pirce
            Util.SetLabelTextAsSortOfMoney(Label_Price, _currItemInfo.SellPrice);
        }
        //qty
        SetItemQtyLabel(_currItemInfo.Qty);
    }
    private void SetItemQtyLabel(int iQty)
    {
        var sb = new System.Text.StringBuilder();
        // For example, 50 with a maximum of 50 gets the leading colour tag. A second colour tag
        // always goes before the localized suffix text.
        if (iQty >= _currItemInfo.QtyMax)
            sb.Append("[FF0000]");
        sb.Append(Util.ConvNumberToStringWithComma(iQty));
        sb.AppendFormat("[BA8F5D]{0}", MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));
        Label_Qty.SetActive(true);
        Label_Qty.text = sb.ToString();
    }
    //----------------------------------------------------
    private void SetItemValue(Info_Item.Master_Item itemInfo)
    {
        string value = itemInfo.GetItemStateDesc(255);

        Label_ItemValue.text = value;
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, itemInfo.Description_Item);
    }
    //----------------------------------------------------
    private void SetItemButton(Info_Item.EITEM_TYPE itemType, Info_Item.EITEMSUB_CONSUMABLE_TYPE itemSubType)
    {
        // Equipment-like types and unlisted consumables get INFO. The five listed consumable
        // subtypes get USE, which relabels the same button.
        bool bButtonEnable = true;
        switch (itemType)
        {
            case Info_Item.EITEM_TYPE.EQUIP_NotUsed:
            case Info_Item.EITEM_TYPE.SUMMON_STONE:
            case Info_Item.EITEM_TYPE.ARTEFACT:
            case Info_Item.EITEM_TYPE.RECIPE:
            case Info_Item.EITEM_TYPE.PIECE:
                _eNowButtonType = EBUTTON_TYPE.INFO;
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Button_InfoLabel, "Inventory9");
                break;
            case Info_Item.EITEM_TYPE.CONSUMABLE:
                switch (itemSubType)
                {
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX:
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION:
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_SELECTION:
                        _eNowButtonType = EBUTTON_TYPE.USE;
                        MonoSingleton<Info_Manager>.instance.String.SetLabel(Button_InfoLabel, "Inventory13");
                        break;
                    default:
                        _eNowButtonType = EBUTTON_TYPE.INFO;
                        MonoSingleton<Info_Manager>.instance.String.SetLabel(Button_InfoLabel, "Inventory9");
                        break;
                }
                break;
            default:
                _eNowButtonType = EBUTTON_TYPE.INFO;
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Button_InfoLabel, "Inventory9");
                // Only END, meaning nothing is selected, disables the buttons; any other unlisted
                // type stays enabled.
                bButtonEnable = itemType != Info_Item.EITEM_TYPE.END;
                break;
        }
        // The enabled flags and colours of both the sell and info buttons change only when the new
        // state differs from Button_Info.enabled, so Button_Info's flag stands for both buttons.
        if (bButtonEnable != Button_Info.enabled)
        {
            UnityEngine.Color color = bButtonEnable ? UnityEngine.Color.white : UnityEngine.Color.gray;
            Button_Sell.enabled = bButtonEnable;
            Button_Sell.defaultColor = color;
            Button_Sell.hover = color;
            Button_SellLabel.color = color;
            Button_Info.enabled = bButtonEnable;
            Button_Info.defaultColor = color;
            Button_Info.hover = color;
            Button_InfoLabel.color = color;
        }
    }
    //----------------------------------------------------
    public void OnItemUsed(int cntUsedOnTemp = 0)
    {
        // Shows a provisional count: Qty 10 with 3 uses not yet confirmed shows 7.
        // _currItemInfo.Qty itself is not changed.
        int iQty = _currItemInfo.Qty - cntUsedOnTemp;
        SetItemQtyLabel(iQty);      //나중에 판단하는 쿼리 날아 왔을때 서버에서 날아온 수량으로 또 한번 갱신 될 수 있음
    }
    //----------------------------------------------------
    public bool RefreshItemQty(Info_Item.HaveItemInfo itemInfo)
    {
        // Matches by UID; false means nothing is selected or the reply concerns another item. The
        // label is redrawn from _currItemInfo, not from the argument's quantity.
        if (_currItemInfo == null)
            return false;
        if (_currItemInfo.nUID != itemInfo.nUID)
            return false;

        RefreshItemQty();
        return true;
    }

    public void RefreshItemQty()
    {
        // Precondition: an item must be selected, because _currItemInfo is read without a null
        // check.
        SetItemQtyLabel(_currItemInfo.Qty);
    }
    //----------------------------------------------------
    public bool CloseDescPopup()
    {
        // At most one popup closes per call, checked in the order below. The result is true when a
        // popup was open.
        bool opened = false;
        if (_popupDetailInfo.activeSelf == true)
        {
            _popupDetailInfo.CloseThisPopup();
            opened = true;
        }
        else if (_popupItemSell.activeSelf == true)
        {
            _popupItemSell.OnCloseSellPopup();
            opened = true;
        }
        else if (_popupStaminaItemUse.activeSelf == true)
        {
            _popupStaminaItemUse.OnClosePopup();
            opened = true;
        }
        else if (_popupPotionUse.activeSelf == true)
        {
            _popupPotionUse.OnButtonCancel();
            opened = true;
        }
        else if (_popupPieceFuse.activeSelf == true)
        {
            _popupPieceFuse.OnCloseThisPopup();
            opened = true;
        }
        else if (_popupEvolution.activeSelf == true)
        {
            _popupEvolution.ClosePopup();
            opened = true;
        }
        else if (_popupSelection.activeSelf == true)
        {
            _popupSelection.ClosePopup();
            opened = true;
        }
        return opened;
    }

    public void OnClosePanel()
    {
        // The selection is cleared first, then any open popup is closed.
        ClearItemInfo();
        CloseDescPopup();
    } 
    //----------------------------------------------------
    #endregion
    #region EVENT
    //이벤트
    public void OnClickSellButton()
    {
        // With nothing selected, the sell button does nothing.
        if (_currItemInfo == null)
            return;
        _rootPopups.SetActive(true);
        _popupItemSell.OpenSellPopup(_currItemInfo);
    }
    //----------------------------------------------------
    public void OnClickItemButton()
    {
        if (_currItemInfo == null)
            return;

        switch (_eNowButtonType)
        {
            case EBUTTON_TYPE.USE:
                switch ((Info_Item.EITEMSUB_CONSUMABLE_TYPE)_currItemInfo.ItemSubType)
                {
                    // CHAR_EXP passes OnItemUsed, so the popup can report unconfirmed uses back to
                    // the quantity label.
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:
                        _rootPopups.SetActive(true);
                        _popupPotionUse.OpenUseToCardPopup(_currItemInfo, OnItemUsed);
                        break;
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:
                        _rootPopups.SetActive(true);
                        _popupStaminaItemUse.OpenStaminaItemUsePopup(_currItemInfo);
                        break;
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX:
                        {
                            // Chest boxes open no popup: a use request for one unit of this UID is
                            // sent directly through NetManager_GS.
                            System.Collections.Generic.List<SRNet.SValue_UID> param = new System.Collections.Generic.List<SRNet.SValue_UID>();
                            param.Add(new SRNet.SValue_UID { iValue = 1/*use_item_count*/, lTarget_UID = _currItemInfo.nUID });
                            SRNet.NetManager_GS.instance.Send_Req_Item_Use(param, _currItemInfo.nUID);
                            param.Clear();
                        }
                        break;
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION:
                        _rootPopups.SetActive(true);
                        _popupEvolution.OpenPopup(_currItemInfo);
                        break;
                    case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_SELECTION:
                        _rootPopups.SetActive(true);
                        _popupSelection.OpenPopup(_currItemInfo);
                        break;
                }
                break;
            case EBUTTON_TYPE.INFO:
                _rootPopups.SetActive(true);
                _popupDetailInfo.SetDetailInfo(_currItemInfo);
                break;
            case EBUTTON_TYPE.PIECE:
                {
                    _rootPopups.SetActive(true);
                    _popupPieceFuse.OpenPieceFuse(_currItemInfo, _currItemCompleteItem);
                }
                break;
        }
    } 
    //----------------------------------------------------
    #endregion

    #region Output
    //----------------------------------------------------
    public bool Recv_Rpy_Item_Sell(long uid, Info_Item.HaveItemInfo itemInfo)
    {
        // Sell replies match by UID. The quantity label is refreshed, and the sell popup gets the
        // reply only if it is active.
        if (_currItemInfo == null || _currItemInfo.nUID != uid)  //카드가 틀리면 끝을 없것
            return false;
        RefreshItemQty();
        if(_popupItemSell.IsActive())
            _popupItemSell.Recv_Rpy_Item_Sell(itemInfo);

        return true;
    }
    public bool Recv_Rpy_Item_Combine(int iItemPID, int iItemQty)
    {
        // Combine replies match by PID rather than UID, because the reply carries only the item
        // PID and a quantity.
        if (_currItemInfo == null || _currItemInfo.PID != iItemPID)  //카드가 틀리면 끝을 없것
            return false;

        RefreshItemQty();
        if (_popupPieceFuse.IsActive())
            _popupPieceFuse.Recv_Rpy_Item_Combine(iItemPID, iItemQty);

        return true;
    }
    //----------------------------------------------------
    #endregion
}
