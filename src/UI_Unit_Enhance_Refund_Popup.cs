/*
 * A popup that lists up to three refunded items after a unit enhancement. OpenRefundPopup ignores
 * an empty list; otherwise it first grows both backgrounds to fit the item count and moves the OK
 * button below them. It then fills the three fixed slots and records each item as held. Finally it
 * shows itself and pushes itself onto the popup manager's call stack. Awake hides the popup until
 * it is opened.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_Enhance_Refund_Popup : PopupBase
{
    [SerializeField]
    UILabel Label_Title;
    [SerializeField]
    Transform trans_Title;
    [SerializeField]
    Transform trans_OkButton;

    [SerializeField]
    UISprite Sprite_MainBackground;
    [SerializeField]
    UISprite Sprite_ItemBackground;

    [SerializeField]
    List<CRefund_Item> lstRefundItem = new List<CRefund_Item>();

    [System.Serializable]
    class CRefund_Item
    {
        [SerializeField]
        Transform trans_ItemSlot;
        [SerializeField]
        GameObject gSlot;
        [SerializeField]
        UITexture Tex_Item;
        [SerializeField]
        UITexture Tex_Frame;
        [SerializeField]
        UILabel Label_Name;
        [SerializeField]
        UILabel Label_Qty;

        public void Dispose()
        {
            trans_ItemSlot = null;
            Tex_Item = null;
            Tex_Frame = null;
            Label_Name = null;
            Label_Qty = null;
        }

        /// <summary>
        /// An iPID of -1, or a PID missing from the item table, hides the slot.
        /// </summary>
        public void SetSlot(SRNet.SItem _sItemInfo)
        {
            if (_sItemInfo.iPID == -1)
            {
                gSlot.SetActive(false);
                return;
            }

            Info_Item.Master_Item item;
            if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(_sItemInfo.iPID, out item) == false)
            {
                gSlot.SetActive(false);
                return;
            }

            IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _sItemInfo.iPID);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Name, item.Name);
            int iTotalQty = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(_sItemInfo.iPID);
            // The count shown is the refunded quantity minus the amount currently held, formatted
            // to at least two digits; e.g. iQty 5 with 2 held shows "X 03".
            Label_Qty.text = string.Format("X {0:00}", _sItemInfo.iQty - iTotalQty);
            gSlot.SetActive(true);

            return;
        }

        public void SetPosition(Vector3 _vec_Pos)
        {
            trans_ItemSlot.localPosition = _vec_Pos;
        }
    }

    void Awake()
    {
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        foreach (var refundItem in lstRefundItem)
            refundItem.Dispose();

        Util.ListDeleteAll(lstRefundItem);
        lstRefundItem = null;
        Label_Title = null;
        trans_Title = null;
        trans_OkButton = null;

        Sprite_MainBackground = null;
        Sprite_ItemBackground = null;

        base.OnDestroy();
    }

    public void OpenRefundPopup(List<SRNet.SItem> _lstRefund)
    {
        if (_lstRefund.Count ==0)
            return;

        SetSize(_lstRefund.Count);
        SetRefundItemInfo(_lstRefund);

        SetActive(true);

        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
    }

    public override void ClosePopup()
    {
        base.ClosePopup();
    }

    void SetSize(int iCount)
    {
        // Each item adds 100 units of height; e.g. 3 items give a main background of 70 + 300 =
        // 370 and an item background of 8 + 300 = 308.
        int iMainHeight = 70 + (100 * iCount);
        int iItemHeight = 8 + (100 * iCount);

        Sprite_MainBackground.SetDimensions(Sprite_MainBackground.width, iMainHeight);
        Sprite_ItemBackground.SetDimensions(Sprite_ItemBackground.width, iItemHeight);

        // This must run after the resize, because the button position is read from the new
        // background height.
        SetPosition(iCount);
    }

    void SetPosition(int iCount)
    {
        // Places the OK button 50 units below the bottom of the main background; e.g. a background
        // at y 0 with height 370 puts the button at y -420.
        float fOne = (Sprite_MainBackground.cachedTransform.localPosition.y - (Sprite_MainBackground.height + 50));
       
        trans_OkButton.localPosition = new Vector3(trans_OkButton.localPosition.x, fOne);
    }

    void SetRefundItemInfo(List<SRNet.SItem> _lstRefund)
    {
        // Exactly three slots are filled, so lstRefundItem needs at least three entries; refunds
        // beyond the third are not shown, and unused slots get a PID of -1, which hides them.
        for(int i = 0; i < 3; ++i)
        {
            if (_lstRefund.Count > i)
            {
                lstRefundItem[i].SetSlot(_lstRefund[i]);
                // SetHaveItem is called after SetSlot, so the slot's quantity label is computed
                // from the amount held before this refund is recorded.
                MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(_lstRefund[i]);
            }
            else
            {
                lstRefundItem[i].SetSlot(new SRNet.SItem() { iPID = -1 });
            }
        }
    }
}
