/*
 * Shows one reward item as a popup. Awake finds the child widgets and tweens by fixed names, Init
 * fills the icon, name and quantity and starts the alpha and position tweens, and EndHUD rewinds
 * and hides the popup so UI_RewardItem_Player can reuse it.
 */
using UnityEngine;

public class UI_RewardItem_HUD : CachingMonoBehaviour
{
    #region Variables
    private UITexture Tex_Frame;        //테두리
    private UITexture Tex_Item;         //아이템
    private UISprite Sprite_Piece;      //조각 아이템일떄 그림자시
    private UILabel Label_Name;         //이름

    private TweenAlpha tw_Alpha;        //알파값 트윈애니메이션
    private TweenPosition tw_Position;  //위치 트윈 애니메이션
    #endregion //Variables

    /// <summary>
    /// Requires a child "Item" holding Tex_Frame, Tex_Item and Sprite_Piece, a child "Label_Name",
    /// and TweenAlpha and TweenPosition components on this object itself.
    /// </summary>
    void Awake()
    {
        Transform trans = cachingTR;

        Transform tItem = trans.FindChild("Item");
        Tex_Frame = tItem.FindChild("Tex_Frame").GetComponent<UITexture>();
        Tex_Item = tItem.FindChild("Tex_Item").GetComponent<UITexture>();
        Sprite_Piece = tItem.FindChild("Sprite_Piece").GetComponent<UISprite>();

        Label_Name = trans.FindChild("Label_Name").GetComponent<UILabel>();

        tw_Alpha = trans.GetComponent<TweenAlpha>();
        tw_Position = trans.GetComponent<TweenPosition>();
    }

    protected override void OnDestroy()
    {
        Tex_Frame = null;
        Tex_Item = null;
        Sprite_Piece = null;
        Label_Name = null;
        tw_Alpha = null;
        tw_Position = null;

        base.OnDestroy();
    }

    #region Function
    /// <summary> 연출 할 한 종류의 아이템을 출력하게 한다 </summary>
    public void Init(int _iPID, int _iQty, float _fDuration_Position, float _fDuraion_Alpha, Vector3 _vec_EndPosition, int _iDepth)
    {
        SetActive(true);

        // Stacks the widgets upward from _iDepth (item, frame, piece, then name), so the name
        // draws on top.
        Tex_Item.depth = _iDepth;
        Tex_Frame.depth = _iDepth + 1;
        Sprite_Piece.depth = _iDepth + 2;
        Label_Name.depth = _iDepth + 3;

        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _iPID, Label_Name, Sprite_Piece);

        // The name text set by IconUtil gets an " X" quantity suffix. Money items pass the
        // quantity through the comma formatter first.
        if (Def.Util.IsSortOfMoneyItemPID(_iPID))
        {
            string strMoneyNum = Util.ConvNumberToStringWithComma(_iQty);
            Label_Name.text = string.Format("{0} [ffffff]X{1}", Label_Name.text, strMoneyNum);
        }
        else
        {
            Label_Name.text = string.Format("{0} [ffffff]X{1}", Label_Name.text, _iQty);
        }

        tw_Alpha.duration = _fDuraion_Alpha;
        tw_Position.duration = _fDuration_Position;

        // Only the end point is set, so the start comes from the tween's own from value.
        tw_Position.to = _vec_EndPosition;

        // Enabling starts both tweens from their current state. EndHUD rewinds them, so a reused
        // popup starts over.
        tw_Alpha.enabled = true;
        tw_Position.enabled = true;
    }

    public void EndHUD()
    {
        // Rewinds before disabling, so the next Init plays from the beginning.
        tw_Alpha.ResetToBeginning();
        tw_Position.ResetToBeginning();

        tw_Alpha.enabled = false;
        tw_Position.enabled = false;

        SetActive(false);
    }
    #endregion //Function
}
