/*
 * Shows the fragment combine popup: the fragment, the resulting item, the owned and needed
 * fragment counts, and the gold cost, drawn in red when it exceeds the player's gold.
 * OpenPieceFuse stores both items, builds their icons and fills in the counts. OnClickFuse checks
 * gold first and then quantity, opening a buy-gold prompt or a toast when short.
 * Recv_Rpy_Item_Combine handles the reply: a positive quantity plays the completion tween and
 * refreshes the counts, otherwise the popup closes.
 */
using UnityEngine;
using System;

//using Info_Item = Info.CInfoManager.CSubInfo_Item;

/// <summary>
/// 파편조합창
/// </summary>
public class UI_Inventory_PieceFuse : UI_Inventory_PopBase
{
    [SerializeField] UILabel Label_Name;
    [SerializeField] UILabel Label_Cost;
    [SerializeField] TweenAlpha Tween_Complete;

    [SerializeField] UITexture Tex_Item;
    [SerializeField] UITexture Tex_Frame;
    [SerializeField] UILabel Label_CompleteName;

    [SerializeField] UITexture Tex_Piece;
    [SerializeField] UITexture Tex_PieceFrame;
    [SerializeField] UISprite Sprite_Piece;
    [SerializeField] UILabel Label_Qty;

    Info_Item.HaveItemInfo _pieceItemInfo;
    Info_Item.Master_Item _resultItemInfo;

    protected override void OnDestroy()
    {
        Label_Name = null;
        Label_Cost = null;
        Tween_Complete = null;

        Tex_Item = null;
        Tex_Frame = null;
        Label_CompleteName = null;

        Tex_Piece = null;
        Tex_PieceFrame = null;
        Sprite_Piece = null;
        Label_Qty = null;

        _pieceItemInfo = null;
        _resultItemInfo = null;

        base.OnDestroy();
    }

    // 조합창 열기
    public void OpenPieceFuse(Info_Item.HaveItemInfo itemInfo, Info_Item.Master_Item completeItemInfo)
    {
        // Stored before the null check so the warning can print the fragment PID; with no result
        // item, the popup is not activated.
        _pieceItemInfo = itemInfo;
        _resultItemInfo = completeItemInfo;

        if (_resultItemInfo == null) {
            Debug.LogWarningFormat("잘못된 아이템으로 조합창에 들어왔습니다. item PID : {0}", _pieceItemInfo.PID);
            return;
        }

        SetActive(true);
        IconUtil.SetItemIcon(Tex_Piece, Tex_PieceFrame, _pieceItemInfo, Label_Name, Sprite_Piece);
        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _resultItemInfo, Label_Name, null);
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_CompleteName, _resultItemInfo.Name);
        SetQtyAndCost();
    }

    public void OnCloseThisPopup()
    {
        StopCompleteTween();
        _pieceItemInfo = null;
        _resultItemInfo = null;

        SetActive(false);
    }

    int getResultItemNeedQty()
    {
        // Returns 0 when no result item is set, so the counts and cost still format.
        return (_resultItemInfo == null ? 0 : _resultItemInfo.GetFirstSourceItemNeedQty());
    }


    int getResultItemMakeGold()
    {
        return (_resultItemInfo == null ? 0 : _resultItemInfo.iMake_Gold);
    }

    /// <summary>
    /// 조합 가격, 개수 표시
    /// </summary>
    void SetQtyAndCost()
    {
        // 텍스트 변경
        Label_Qty.text = string.Format("{0}/{1}", _pieceItemInfo.Qty, getResultItemNeedQty());

        // For example, a cost of 5000 with 4000 gold makes the label red.
        int cost = getResultItemMakeGold();

        Util.SetLabelTextAsSortOfMoney(Label_Cost, cost);
        
        if(cost > MonoSingleton<Info_Manager>.instance.User.sUser.Gold)
        {
            Label_Cost.color = Color.red;
        }
        else
        {
            Label_Cost.color = Color.white;
        }
    }

    /// <summary>
    /// 조합 버튼 클릭 시 발생
    /// </summary>
    public void OnClickFuse()
    {
        int cost = getResultItemMakeGold();
        // Gold is checked first, so a player short on both gold and fragments sees the buy-gold
        // prompt.
        if (MonoSingleton<Info_Manager>.instance.User.sUser.Gold < cost) {
            MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, "Toast60+Toast42");
        }
        else if (_pieceItemInfo.Qty < getResultItemNeedQty()) { // 수량이 부적합 하다 
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast23", 0.5f);
        }
        else if(_resultItemInfo != null) {
        }
    }

    /// <summary>
    /// 조합 성공 시 완료 이펙트 표시
    /// </summary>
    void StartCompleteTween()
    {
        // Reset before each play so repeated successes replay the tween from the start.
        Tween_Complete.gameObject.SetActive(true);
        Tween_Complete.enabled = true;
        Tween_Complete.ResetToBeginning();
        Tween_Complete.PlayForward();
    }

    /// <summary>
    /// 팝업 창이 닫힐때 중지
    /// </summary>
    void StopCompleteTween()
    {
        // Disabled and reset before hiding, so the next completion starts from the beginning.
        Tween_Complete.enabled = false;
        Tween_Complete.ResetToBeginning();
        Tween_Complete.gameObject.SetActive(false);
    }

    /// <summary>
    /// 조합 결과 패킷
    /// </summary>
    public void Recv_Rpy_Item_Combine(int iItemPID, int iItemQty)
    {
        // 조합 결과 메세지
        if (iItemQty > 0) {
            StartCompleteTween(); // 조합 성공연출 표시
            SetQtyAndCost();
        }
        else { // 조합 결과가 없음, 팝업 닫음
            OnCloseThisPopup();
        }
    }
}
