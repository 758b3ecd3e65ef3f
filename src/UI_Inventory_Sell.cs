/*
 * Sells a chosen quantity of one held item. OpenSellPopup draws the icon, and UpdateSellPopup
 * stores the item, shows the owned count and unit price, and resets the sell quantity to 1. The
 * plus and minus buttons act on press and release: a press schedules a repeating Invoke chain, and
 * a release cancels it and applies one step. OnClickSell sends the request without closing.
 * Recv_Rpy_Item_Sell feeds the updated item back through UpdateSellPopup, which closes the popup
 * once none are left.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

using SRNet;
using SRDefine;
//using Info_Item = Info.CInfoManager.CSubInfo_Item;

/// <summary>
/// 인벤창 아이템 판매
/// </summary>
public class UI_Inventory_Sell : UI_Inventory_PopBase
{

    [SerializeField] UITexture Tex_Item;
    [SerializeField] UITexture Tex_Frame;
    [SerializeField] UISprite Sprite_Piece;

    [SerializeField] UILabel Label_Price;
    [SerializeField] UILabel Label_Qty;
    [SerializeField] UILabel Label_Name;
    [SerializeField] UILabel Label_SellQty;
    [SerializeField] UILabel Label_NowQty;
    [SerializeField] UILabel Label_TakeGold;

    [SerializeField] UIEventListener Button_Plus;   // long press
    [SerializeField] UIEventListener Button_Minus;  // long press
    
    /// <summary>
    /// 해당 부분 참조할 때만 밖에서 접근함
    /// 그외 서버요청 및 응답은 밖(message level) or info에서 해줌
    /// </summary>
    Info_Item.HaveItemInfo _haveItemInfo;

    /// <summary>
    /// Delay before the first repeat tick and between ticks while a button is held.
    /// </summary>
    [SerializeField] float _pressButtonRepaetTime = 0.25f;
    /// <summary>
    /// Kept between 1 and the owned quantity by the guards in the Invoke helpers and by the max
    /// button.
    /// </summary>
    int _iSellQty = 1;

    public override void InitObject()
    {
        // long press callback
        Button_Minus.onPress = OnPressMinusButton;
        Button_Plus.onPress = OnPressPlusButton;
        base.InitObject();
    }

    protected override void OnDestroy()
    {
        Tex_Item = null;
        Tex_Frame = null;
        Sprite_Piece = null;

        Label_Price = null;
        Label_Qty = null;
        Label_Name = null;
        Label_SellQty = null;
        Label_NowQty = null;
        Label_TakeGold = null;

        Button_Plus = null;
        Button_Minus = null;

        this._haveItemInfo = null;
        
        base.OnDestroy();
    }

    public void OpenSellPopup(Info_Item.HaveItemInfo itemInfo)
    {
        SetActive(true);
        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemInfo, Label_Name, Sprite_Piece);
        UpdateSellPopup(itemInfo);
    }

    public void OnCloseSellPopup()
    {
        SetActive(false);
    }

    // 아이템판매 요청의 응답 정보 갱신
    public void Recv_Rpy_Item_Sell(Info_Item.HaveItemInfo itemInfo)
    {
        UpdateSellPopup(itemInfo);
    }

    public void UpdateSellPopup(Info_Item.HaveItemInfo itemInfo)
    {
        // Closes when nothing is left, for example after selling the last of the item.
        if(itemInfo == null || itemInfo.Qty <= 0) {
            OnCloseSellPopup();
        }
        else {
            _haveItemInfo = itemInfo;

            StringBuilder sb = new StringBuilder();
            sb.Append(Util.ConvNumberToStringWithComma(_haveItemInfo.Qty));
            // Appends a localized unit word inside a colour tag after the owned count.
            sb.AppendFormat(" [BA8F5D]{0}", MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));

            Label_Qty.text = sb.ToString();

            Util.SetLabelTextAsSortOfMoney(Label_Price, _haveItemInfo.SellPrice);
           
            // The builder is reused, so it is cleared before the "/ owned" text is written.
            sb.Remove(0, sb.Length);
            sb.Append("/ ");
            sb.Append(Util.ConvNumberToStringWithComma(_haveItemInfo.Qty));
            Label_NowQty.text = sb.ToString();

            // The quantity goes back to 1 after every refresh, including after a sale.
            _iSellQty = 1;
            UpdateSellQty(_iSellQty);
        }
    }

    private void UpdateSellQty(int _iSellQty)
    {
        // 텍스트 변경
        Label_SellQty.text = _iSellQty.ToString();
        // The gold received is the unit price times the quantity; for example, 150 × 4 = 600.
        Util.SetLabelTextAsSortOfMoney(Label_TakeGold, _haveItemInfo.SellPrice * _iSellQty);
    }


    private void InvokeWaitSellQtyMinus()
    {
        // A tick is scheduled only above 1, so the repeat chain stops at 1.
        if (_iSellQty > 1) {
            Invoke("ivk_SellQtyMinus", _pressButtonRepaetTime);
        }
    }

    /// <summary>
    /// Each tick steps once and schedules the next one; the chain ends when the guard fails or a
    /// release cancels it.
    /// </summary>
    void ivk_SellQtyMinus()
    {
        decSellQty();
        InvokeWaitSellQtyMinus();
    }

    void decSellQty()
    {
        _iSellQty--;
        UpdateSellQty(_iSellQty);
    }


    void InvokeWaitPlusSellQty()
    {
        // A tick is scheduled only below the owned quantity, so the repeat chain stops at the
        // stock limit.
        if (_iSellQty < _haveItemInfo.Qty) {
            Invoke("ivk_SellQtyPlus", _pressButtonRepaetTime);
        }
    }

    void ivk_SellQtyPlus()
    {
        incSellQty();
        InvokeWaitPlusSellQty();
    }
    void incSellQty()
    {
        _iSellQty++;
        UpdateSellQty(_iSellQty);
    }

    /// <summary>
    /// 버튼 클릭 시 발생
    /// </summary>
    public void OnPressMinusButton(GameObject go_notused, bool bPressed)
    {
        // On release, any pending tick is cancelled and one step is applied in its place, so a
        // quick tap moves the quantity by exactly one. If the chain has already stopped at the
        // limit, nothing is pending and the release changes nothing.
        if (bPressed) {
            InvokeWaitSellQtyMinus();
        }
        else if (IsInvoking("ivk_SellQtyMinus")) {
            CancelInvoke("ivk_SellQtyMinus");
            decSellQty();
        }
    }

    public void OnPressPlusButton(GameObject go_notused, bool bPressed)
    {
        if (bPressed) {
            InvokeWaitPlusSellQty();
        }
        else if (IsInvoking("ivk_SellQtyPlus")) {
            CancelInvoke("ivk_SellQtyPlus");
            incSellQty();
        }
    }

    /// <summary>
    /// 전부 시 발생
    /// </summary>
    public void OnClickMaxButton()
    {
        // 개수가 다를 경우만
        if (_iSellQty != _haveItemInfo.Qty) {
            _iSellQty = _haveItemInfo.Qty;
            UpdateSellQty(_iSellQty);
        }
    }

    /// <summary>
    /// 판매버튼 클릭 시 발생
    /// </summary>
    public void OnClickSell()
    {
        // 판매
        if(_iSellQty > 0)
        {
            // One entry carries the quantity and the item UID. The popup stays open until the
            // reply arrives.
            List<SValue_UID> lstItem = new List<SValue_UID>();
            lstItem.Add(new SValue_UID() { iValue = _iSellQty, lTarget_UID = _haveItemInfo.nUID });
            SRNet.NetManager_GS.instance.Send_Req_Item_Sell(lstItem);
        }
    }

}
