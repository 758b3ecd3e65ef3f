/*
 * Shared movement and click setup for in-game cards. Init hooks the position tween's finish to
 * onTweenMovingEnd, and each TweenMoveStart marks the card moving and tells the card list, which
 * the finish handler undoes. Subclasses override onTweenMovingEnd and must call the base to clear
 * bCardMove.
 */
using UnityEngine;

public abstract class UI_InGameUI_CardBase : CachingMonoBehaviour
{
  protected const float	MOVESPEED = 0.2f;


  [SerializeField]
  protected UI_InGameUI_CardList	_uiCardList;

  [SerializeField]
  BoxCollider		Box_Col;

  [SerializeField]
  protected TweenPosition		tweenMove;

  protected int		_iNeedCost = 0;
  protected int		_iSlotCost = 0;
  /// <summary>
  /// True from TweenMoveStart until the tween finish handler runs.
  /// </summary>
  protected bool	bCardMove = false;
  public bool		isCardMoving { get { return bCardMove; } }

  public virtual void	Init( bool bEnableClick )
  {
    if( tweenMove != null )
    {
      tweenMove.enabled = false;
      EventDelegate.Add(tweenMove.onFinished, onTweenMovingEnd);
    }

    // Whether the card takes clicks at all follows bEnableClick.
    if( Box_Col != null )
      Box_Col.enabled = bEnableClick;

    SetActive(false);
  }
  protected override void OnDestroy()
  {
    _uiCardList = null;
    Box_Col = null;
    tweenMove = null;
    base.OnDestroy();
  }

  protected void	AppearCard( int targetPosX )
  {
    // Cards enter from x -800 toward their slot.
    cachingTR.localPosition = new Vector3(-800, 0,0);
    TweenMoveStart( targetPosX, MOVESPEED );
  }

  protected void	TweenMoveStart( float targetPosX, float speed )
	{
		TweenMoveStart( targetPosX, 0, speed );
	}

	protected void	TweenMoveStart( float targetPosX, float targetPosY, float speed )
	{
    TweenMoveStart( new Vector3( targetPosX, targetPosY, 0 ), speed );
	}

	protected void TweenMoveStart( Vector3 targetPos, float speed )
	{
		tweenMove.StopAllCoroutines();

    bCardMove = true;
    MoveDragPanel(true);
    TweenPosition.Begin( cachingGO, MOVESPEED, targetPos );
	}

	protected virtual void	onTweenMovingEnd()
	{
    bCardMove = false;
    MoveDragPanel(false);
	}

  void	MoveDragPanel( bool bDragPanel )
  {
    if ( _uiCardList != null )
      _uiCardList.MoveCardToSummon( this, bDragPanel );
  }

  public virtual void OnSummonerDead()
  {
    Box_Col.enabled = false;
  }
}
