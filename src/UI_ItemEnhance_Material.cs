using UnityEngine;

/// <summary>
/// 강화 재료 사용 수량&해제 수량 컨트롤러
/// </summary>
public class UI_ItemEnhance_Material : UI_ItemUseCellBase
{
	[SerializeField] private UITexture		  Tex_Item   = null;
	[SerializeField] private UITexture		  Tex_Frame  = null;
	[SerializeField] private UISprite		  Sprite_Piece = null;
	[SerializeField] private UILabel		  Label_Qty  = null;

	private UI_ItemEnhance_Popup _popupItemEnhance	= null;
	private Info_Item.HaveItemInfo _materialItemInfo	= null;

	protected override void OnDestroy()
	{
		Tex_Item		= null;
		Tex_Frame		= null;
		Sprite_Piece	= null;
		Label_Qty		= null;

		_popupItemEnhance	= null;
		_materialItemInfo	= null;


		base.OnDestroy();
	}

	/// <summary>
	/// 강화재료 아이템 세팅
	/// </summary>
	/// <param name="haveItem">아이템 정보</param>
	public void SetMaterial(Info_Item.HaveItemInfo haveItem)
	{
		_popupItemEnhance		= MonoSingleton<UI_PopupManager>.instance.Popup_ItemEnhance;
		_materialItemInfo		= haveItem;

		IconUtil.SetItemIcon( Tex_Item, Tex_Frame, _materialItemInfo, null, Sprite_Piece );

		// The count shown is how many the enhance popup has already set aside for this item.
		int iUseQty = _popupItemEnhance.GetUseItemQty( _materialItemInfo.PID );
		SetQtyLabel( iUseQty );
	}

	/// <summary>
	/// 수량 라벨 세팅
	/// </summary>
	/// <param name="iUseQty">사용 수량</param>
	private void SetQtyLabel( int iUseQty )
	{
		// With a count above zero the label reads used/owned, for example 3/10, and the unuse
		// button appears.
		if( iUseQty > 0 )
		{
			Label_Qty.text = string.Format("{0}/{1}", iUseQty, _materialItemInfo.Qty );
			Button_Unuse.SetActive( true );
		}
		else
		{
			Label_Qty.text = _materialItemInfo.Qty.ToString();
			Button_Unuse.SetActive( false );
		}
	}

	protected override bool doUseItem(bool bJustClicked)
	{
		return startAddPoint( true );
	}

	protected override bool doUnuseItem(bool bJustClicked)
	{
		return startAddPoint( false );
	}

	/// <summary>
	/// 강화 포인트 게이지바 이동 시작
	/// </summary>
	/// <returns>true:시작 함.</returns>
	private bool startAddPoint( bool bAdd )
	{
		// 이동중이면 처리하지 않음
		if( _popupItemEnhance.IsMoveBar == true )
			return false;

		return addPoint( bAdd );
	}

	/// <summary>
	/// 강화 포인트 추가
	/// </summary>
	/// <param name="bAdd">true:추가, false:제외</param>
	private bool addPoint( bool bAdd )
	{
		int iUseQty;

		bool bDo = _popupItemEnhance.AddPoint( _materialItemInfo, bAdd, out iUseQty, onEnhanceBarPlayeDone );
		if( bDo == true )
			SetQtyLabel( iUseQty );

		return bDo;
	}

	/// <summary>
	/// 강화 포인트 게이지바 플레이 끝났을때 처리 함수
	/// </summary>
	private bool onEnhanceBarPlayeDone( bool bAdd )
	{
		bool bStopMoveBar = true;

		if( isPressUseOrUnuse == true )
			bStopMoveBar = ( addPoint( bAdd ) == false );

		return bStopMoveBar;
	}
}
