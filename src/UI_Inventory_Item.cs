/*
 * Scroll-list cell for one owned item: it draws the icon and frame through IconUtil plus a
 * quantity label, and caches PID and UID so the icon is redrawn only when the cell gets a
 * different item.
 */
using UnityEngine;

public class UI_Inventory_Item : UIScrollCell
{
    #region MEMBER VARIABLES
    [SerializeField]
    private UITexture _texItem;
    [SerializeField]
    private UITexture _texFrame;
    [SerializeField]
    private UISprite _sprType;
    [SerializeField]
    private UILabel Label_PID;
    [SerializeField]
    protected UILabel _lblQty;
    
    private int _iPID;
    private long  _nUID;
    #endregion
    #region VIRTUAL FUNC
    /// <summary>
    /// The PID label stays hidden for every cell.
    /// </summary>
    protected override void onInit()
    {
        Label_PID.SetActive(false);
    }
    protected override void OnDestroy()
    {
        _texItem = null;
        _texFrame = null;
        _sprType = null;
        Label_PID = null;
        _lblQty = null;
        base.OnDestroy();
    }
    public virtual void SetItemData(Info_Item.HaveItemInfo cItemInfo)
    {
        // Cells are reused, so comparing both PID and UID skips the icon reload when the same item
        // is shown again; the quantity is rewritten every time.
        if (_iPID != cItemInfo.PID || _nUID != cItemInfo.nUID)
            SetItemInfo(cItemInfo);
        SetItemQty(cItemInfo.Qty, cItemInfo.QtyMax);
    }
    #endregion
    #region HELPER FUNCTIONS
    protected void SetItemInfo(Info_Item.HaveItemInfo cItemInfo)
    {
        _iPID    = cItemInfo.PID;
        _nUID    = cItemInfo.nUID;
        IconUtil.SetItemIcon(_texItem, _texFrame, cItemInfo, null, _sprType);
    }
    public void SetItemQty(int qty, int maxQty)
    {
        var sb = new System.Text.StringBuilder();
        // A colour tag goes before the number when qty reaches maxQty: 99 of 99 is tagged, 98 of
        // 99 is not.
        if ( qty >= maxQty)
            sb.Append("[FF0000]");
        sb.Append(Util.ConvNumberToStringWithComma(qty));
        _lblQty.text = sb.ToString();
    }
    protected override void clearData()
    {
        // Zeroing PID and UID makes the next SetItemData reload the icon.
        _iPID = 0;
        _nUID = 0;
        _texItem.mainTexture = null;
        _sprType.SetActive(false);
        _lblQty.text = string.Empty;
    }
    #endregion
}
