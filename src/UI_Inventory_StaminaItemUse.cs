/*
 * Uses a chosen quantity of one held stamina item. It has the same press-and-release quantity
 * controls and refresh-or-close flow as the sell popup. The stamina master info is fetched once in
 * InitObject and used to show the gained stamina in red when using that many would push the
 * player's stamina past Retention_limit. The red display does not block the use request, which
 * sends the quantity along with the held item's UID.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

//using Info_Item = Info.CInfoManager.CSubInfo_Item;
using SRF = SRFoundation;
using DG.Tweening;

/// <summary>
/// 스테미너 아이템 사용
/// </summary>
public class UI_Inventory_StaminaItemUse : UI_Inventory_PopBase
{

    [SerializeField] UITexture Tex_Item;
    [SerializeField] UITexture Tex_Frame;
    [SerializeField] UISprite Sprite_Piece;

    [SerializeField] UILabel Label_Des;
    [SerializeField] UILabel Label_Qty;
    [SerializeField] UILabel Label_Name;
    [SerializeField] UILabel Label_UseQty;
    [SerializeField] UILabel Label_NowQty;
    [SerializeField] UILabel Label_TakeStamina;

    [SerializeField] UIEventListener Button_Plus;   // long press
    [SerializeField] UIEventListener Button_Minus;  // long press

    /// <summary>
    /// 해당 부분 참조할 때만 밖에서 접근함
    /// 그외 서버요청 및 응답은 밖(message level) or info에서 해줌
    /// </summary>
    Info_Item.HaveItemInfo _haveItemInfo;
    /// <summary>
    /// Cached once in InitObject; when it is null, the over-limit colouring is skipped.
    /// </summary>
    Info_Item.Master_Item _staminaInfo; 

    [SerializeField] float _pressButtonRepaetTime = 0.25f;
    /// <summary>
    /// Kept between 1 and the owned quantity by the guards in the Invoke helpers and by the max
    /// button.
    /// </summary>
    int _iUseQty = 1;

    public override void InitObject()
    {
        // long press callback
        Button_Minus.onPress = OnPressMinusButton;
        Button_Plus.onPress = OnPressPlusButton;

        _staminaInfo = MonoSingleton<Info_Manager>.instance.Item.GetStaminaInfo();
        base.InitObject();
    }

    protected override void OnDestroy()
    {
        Tex_Item = null;
        Tex_Frame = null;
        Sprite_Piece = null;

        Label_Des = null;
        Label_Qty = null;
        Label_Name = null;
        Label_UseQty = null;
        Label_NowQty = null;
        Label_TakeStamina = null;

        Button_Plus = null;
        Button_Minus = null;

        this._haveItemInfo = null;
        this._staminaInfo = null;

        base.OnDestroy();
    }

    public void OpenStaminaItemUsePopup(Info_Item.HaveItemInfo itemInfo)
    {
        SetActive(true);
        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemInfo, Label_Name, Sprite_Piece);
        UpdatePopup(itemInfo);
    }

    public void OnClosePopup()
    {
        SetActive(false);
    }

    public void UpdatePopup(Info_Item.HaveItemInfo itemInfo)
    {
        // Closes when nothing is left, for example after using the last item.
        if (itemInfo == null || itemInfo.Qty <= 0) {
            OnClosePopup();
        }
        else {
            _haveItemInfo = itemInfo;

            StringBuilder sb = new StringBuilder();
            sb.Append(Util.ConvNumberToStringWithComma(_haveItemInfo.Qty));
            sb.AppendFormat(" [BA8F5D]{0}", MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));

            Label_Qty.text = sb.ToString();
            // The description comes from the item's master data.
            Label_Des.text = _haveItemInfo.masterRef.GetItemStateDesc();

            sb.Remove(0, sb.Length);
            sb.Append("/ ");
            sb.Append(Util.ConvNumberToStringWithComma(_haveItemInfo.Qty));
            Label_NowQty.text = sb.ToString();

            // The quantity goes back to 1 after every refresh.
            _iUseQty = 1;
            UpdateUseQty(_iUseQty);
        }
    }

    private void UpdateUseQty(int _iUseQty)
    {
        // 텍스트 변경
        Label_UseQty.text = _iUseQty.ToString();
        // For example, Consum_Value 30 and quantity 3 give 90; with 50 current stamina and a limit
        // of 120, 140 > 120, so the number is shown in red.
        string number = Util.ConvNumberToStringWithComma(_haveItemInfo.Consum_Value * _iUseQty);
        if (_staminaInfo != null &&
            (_haveItemInfo.Consum_Value * _iUseQty) + MonoSingleton<Info_Manager>.instance.User.sUser.Stamina > _staminaInfo.Retention_limit)
        {
            Label_TakeStamina.text = Util.ApplyBBCodeToString("[FF0000]", number);
        }
        else
        {
            Label_TakeStamina.text = number;
        }
    }


    private void InvokeWaitUseQtyMinus()
    {
        // A tick is scheduled only above 1, so the repeat chain stops at 1.
        if (_iUseQty > 1) {
            Invoke("ivk_UseQtyMinus", _pressButtonRepaetTime);
        }
    }

    void ivk_UseQtyMinus()
    {
        decUseQty();
        InvokeWaitUseQtyMinus();
    }

    void decUseQty()
    {
        _iUseQty--;
        UpdateUseQty(_iUseQty);
    }


    void InvokeWaitPlusUseQty()
    {
        // A tick is scheduled only below the owned quantity, so the repeat chain stops at the
        // stock limit.
        if (_iUseQty < _haveItemInfo.Qty) {
            Invoke("ivk_UseQtyPlus", _pressButtonRepaetTime);
        }
    }

    void ivk_UseQtyPlus()
    {
        incUseQty();
        InvokeWaitPlusUseQty();
    }
    void incUseQty()
    {
        _iUseQty++;
        UpdateUseQty(_iUseQty);
    }

    /// <summary>
    /// 버튼 클릭 시 발생
    /// </summary>
    public void OnPressMinusButton(GameObject go_notused, bool bPressed)
    {
        // On release, any pending tick is cancelled and one step is applied, so a tap moves the
        // quantity by one; once the chain has stopped at a limit, the release does nothing.
        if (bPressed) {
            InvokeWaitUseQtyMinus();
        }
        else if (IsInvoking("ivk_UseQtyMinus")) {
            CancelInvoke("ivk_UseQtyMinus");
            decUseQty();
        }
    }

    public void OnPressPlusButton(GameObject go_notused, bool bPressed)
    {
        if (bPressed) {
            InvokeWaitPlusUseQty();
        }
        else if (IsInvoking("ivk_UseQtyPlus")) {
            CancelInvoke("ivk_UseQtyPlus");
            incUseQty();
        }
    }

    /// <summary>
    /// 전부 시 발생
    /// </summary>
    public void OnClickMaxButton()
    {
        // 개수가 다를 경우만
        if (_iUseQty != _haveItemInfo.Qty) {
            _iUseQty = _haveItemInfo.Qty;
            UpdateUseQty(_iUseQty);
        }
    }

    /// <summary>
    /// 사용버튼 클릭 시 발생
    /// </summary>
    public void OnClickUseButton()
    {
        // 스테미너 사용
        if(_iUseQty > 0)
        {
            // One entry holds the use quantity; the held item is identified by the UID passed as
            // the second argument.
            List<SRNet.SValue_UID> lstItem = new List<SRNet.SValue_UID>();
            lstItem.Add(new SRNet.SValue_UID() { iValue = _iUseQty, lTarget_UID = -1});
            SRNet.NetManager_GS.instance.Send_Req_Item_Use(lstItem, _haveItemInfo.nUID);
            lstItem.Clear();
        }
    }

}
