/*
 * Drives a UI item box through closed, opening and opened looks by toggling child GameObjects, and
 * reports the opening to one-shot callbacks. The SetClosed and SetOpened overloads all funnel into
 * setVisible, which activates the box and applies panel depth and sorting order, and then into
 * setClosedState or setOpenedState. DoOpen, or OnClickToOpen from the trigger button, enters
 * Opening. When the open animation watcher reports done, or a 0.5 s timer runs out without a
 * watcher, or the box is disabled mid-opening, doReportBoxFadeOut fires the box-opened callback
 * once. Opened is reached only through SetOpened.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 아이템 상자 열기 연출
public class ItemBox : HudInstT<ItemBox>
{
	// Enum ----------------------------------------------------------------------------------- //
	public enum E_STATE
	{
		/// <summary>
		/// None lasts until the first SetClosed or SetOpened; OpenFadeOutDone, not Opened, follows
		/// a finished opening.
		/// </summary>
		None = 0,
		Closed,
		Opening,
		OpenFadeOutDone,
		Opened,
	}
	
	// Delegate ------------------------------------------------------------------------------- //
	public delegate void FuncOnBoxOpened(bool bReportByDisable, ItemBox openedBox);
	public delegate void FuncOnOpenByTrigger(bool bReportByDisable, ItemBox openBox);

	// Field ---------------------------------------------------------------------------------- //
	[SerializeField] private UIPanel	_uiPanel;
	[SerializeField] private GameObject	_goClosed;				// Open 상태로  바뀔 때 까지 유지됨.
	[SerializeField] private GameObject	_goClosedEfx;
	[SerializeField] private GameObject _goOpenTrigger;			// 열기를 트리거 해주는 UIButton(EventTrigger -> EventDelegate -> ItemBox.OnClickToOpen())
	[SerializeField] private GameObject	_goOpen;
	[SerializeField] private GameObject	_goOpenAniEfx;
	[SerializeField] private GameObject _goOpened;
	[SerializeField] private List<GameObject> _listBoxSprite_Normal = new List<GameObject>();// 특별한 상자에서는 SetActive(false). 
	[SerializeField] private List<GameObject> _listBoxSprite_Secret = new List<GameObject>();// 일반 상자에서는 SetActive(false).   

	/// <summary>
	/// Created in onInit only when _goOpen is assigned; while it stays null, setOpenState falls
	/// back to a timed Invoke.
	/// </summary>
	private	EffectAnimWatcher		_openAnimWatcher;
	private FuncOnOpenByTrigger		_funcOnOpenByTrigger;
	private FuncOnBoxOpened			_funcOnBoxOpened;
	private E_STATE					_state = E_STATE.None;

	// Method --------------------------------------------------------------------------------- //
	public static ItemBox Create( GameObject goParent, bool bActive = false )
	{
		ItemBox		hudInst		= null;
		// Returns null when the prefab fails to load or the instance cannot be created.
		GameObject	goPrefab	= SR_Global.Resource_Load_Prefab( "Prefab/UI/Common/ItemBox", true, false ) as GameObject;
		if ( goPrefab != null )
		{
			hudInst	= CreateInst<ItemBox>( goParent, goPrefab );
			if ( hudInst != null )
			{
				hudInst.SetActive( bActive );
			}
		}

		return hudInst;
	}
	protected override void onInit()
	{
		if ( _goOpen != null )
		{
			_openAnimWatcher	= EffectAnimWatcher.Create( _goOpen );
		}
	}
	protected override void OnDestroy()
	{
		_uiPanel			= null;
		_goClosed			= null;
		_goClosedEfx		= null;
		_goOpenTrigger		= null;
		_goOpen				= null;
		_goOpenAniEfx		= null;
		_goOpened			= null;
		Util.ListDeleteAll( ref _listBoxSprite_Normal );
		Util.ListDeleteAll( ref _listBoxSprite_Secret );
		_openAnimWatcher	= null;
		_funcOnOpenByTrigger= null;
		_funcOnBoxOpened	= null;

		base.OnDestroy();
	}	
	private void OnDisable()
	{
		// 비활성화 시 열기 연출 중이면 열림 종료를 강제로 보고함.
		if ( _state == E_STATE.Opening ) // 아직 열기 연출이 종료되지 않았을 때만.
		{
			// Reports with bReportByDisable true, so the callback can tell the opening was cut
			// short.
			doReportBoxFadeOut( true );
		}
	}
	private void setActiveBoxList( List<GameObject> lstSprite, bool bActive )
	{
		if ( lstSprite != null )
		{
			foreach( GameObject each in lstSprite )
			{
				each.SetActive( bActive );
			}
		}
	}
	public void MakeNormalBox()
	{
		setActiveBoxList( _listBoxSprite_Normal, true );
		setActiveBoxList( _listBoxSprite_Secret, false );
	}
	public void MakeSecretBox()
	{
		setActiveBoxList( _listBoxSprite_Normal, false );
		setActiveBoxList( _listBoxSprite_Secret, true );
	}
	public void SetClosed( Vector2 posUI, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick )
	{
		// The Vector2 overloads without depth arguments use depth 0 and sortOrder 0, and they play
		// the closed effect.
		SetClosed( ref posUI, 0, 0, true, funcOnBoxOpened, allowOpenByClick );
	}
	public void SetClosed( ref Vector2 posUI, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick )
	{
		SetClosed( ref posUI, 0, 0, true, funcOnBoxOpened, allowOpenByClick );
	}
	public void SetClosed( Vector2 posUI, int depthPanel = 0, int sortOrder = 0, bool bPlayEfx = true, FuncOnBoxOpened funcOnBoxOpened = null, bool allowOpenByClick = false )
	{
		SetClosed( ref posUI, depthPanel, sortOrder, bPlayEfx, funcOnBoxOpened, allowOpenByClick );
	}
	public void SetClosed( ref Vector2 posUI, int depthPanel = 0, int sortOrder = 0, bool bPlayEfx = true, FuncOnBoxOpened funcOnBoxOpened = null, bool allowOpenByClick = false )
	{
		setVisible( ref posUI, depthPanel, sortOrder );
		setClosedState( bPlayEfx, null, funcOnBoxOpened, allowOpenByClick );
	}
	public void SetClosed( FuncOnOpenByTrigger funcOnOpenByTrigger )
	{
		// Trigger-only setup: no bubble effect, click opening enabled, and no box-opened callback.
		SetClosed( 0, 0, false, funcOnOpenByTrigger, null, true );
	}
	public void SetClosed( int depthPanel = 0, int sortOrder = 0, bool bPlayEfx = true, FuncOnBoxOpened funcOnBoxOpened = null )
	{
		SetClosed( depthPanel, sortOrder, bPlayEfx, null, funcOnBoxOpened, false );
	}
	public void SetClosed( int depthPanel, int sortOrder, bool bPlayEfx, FuncOnOpenByTrigger funcOnOpenByTrigger, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick )
	{
		setVisible( depthPanel, sortOrder );
		setClosedState( bPlayEfx, funcOnOpenByTrigger, funcOnBoxOpened, allowOpenByClick );
	}
	public void SetOpened( Vector2 posUI, int depthPanel = 0, int sortOrder = 0 )
	{
		SetOpened( ref posUI, depthPanel, sortOrder );
	}
	public void SetOpened( ref Vector2 posUI, int depthPanel = 0, int sortOrder = 0 )
	{
		setVisible( ref posUI, depthPanel, sortOrder );
		setOpenedState();
	}
	public void SetOpened( int depthPanel = 0, int sortOrder = 0 )
	{
		setVisible( depthPanel, sortOrder );
		setOpenedState();
	}
	public void PlayClosedBoxEfx()
	{
		setGameObjectActive( _goClosedEfx, true );
	}
	public void DoOpen()
	{
		setOpenState();
	}
	public E_STATE GetState()
	{
		return _state;
	}
	/// <summary>
	/// Reporting the trigger before DoOpen means its callback still sees state Closed.
	/// </summary>
	public void OnClickToOpen()
	{
		setGameObjectActive( _goOpenTrigger, false ); // '열기 트리거 버튼'이 있으면 눌러도 안되도록 Disable.
		doReportOpenByTrigger( false ); // 'OnClickToOpen 에 의해 상자가 열리는 시작되었음'을 보고.
		DoOpen(); // '연출 시작'.
	}
	/// <summary>
	/// Depth and sortOrder go to the panel and to both effect objects, so the effects sort together
	/// with the box.
	/// </summary>
	private void setVisible( int depthPanel, int sortOrder )
	{
		SetActive( true ); // 상자 '보임'.

		// '루트의 depth 및 sortOrder 조정'
		if ( _uiPanel != null )
		{ 
			_uiPanel.depth				= depthPanel;
			_uiPanel.sortingOrder		= sortOrder;
		}
		// '닫힌 상자에서 흘러나오는 말풍선 효과 오브젝트의 sorting order' 조정
		if ( _goClosedEfx != null )
		{
			SortingOrderUtil.SetOrder( _goClosedEfx, sortOrder );
		}
		// '열린 상자에서 날아가는 뚜껑 조각에 붙어서 연출 나오는 오브젝트의 sorting order' 조정
		if ( _goOpenAniEfx != null )
		{
			SortingOrderUtil.SetOrder( _goOpenAniEfx, sortOrder );
		}
	}
	private void setVisible( ref Vector2 posUI, int depthPanel, int sortOrder )
	{
		setVisible( depthPanel, sortOrder );
		setPosition( ref posUI );
	}
	private void setPosition( ref Vector2 posUI )
	{
		cachingTR.localPosition	= posUI;
	}
	private void setGameObjectActive( GameObject go, bool bActive )
	{
		if ( go != null )
		{
			go.SetActive( bActive );
		}
	}
	protected virtual void setClosedState( bool bPlayEfx, FuncOnOpenByTrigger funcOnOpenByTrigger, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick )
	{
		_state				= E_STATE.Closed;

		setGameObjectActive( _goClosed				, true );		// 닫힌 상자 표기
		setGameObjectActive( _goClosedEfx			, bPlayEfx );	// 닫힌 상자에서 깜박이는 말풍선 효과 표기/표기안함.
		
		// A trigger callback is kept only when click opening is allowed, and it can then fire only
		// from OnClickToOpen via the enabled trigger button.
		_funcOnOpenByTrigger= allowOpenByClick ? funcOnOpenByTrigger : null;
		_funcOnBoxOpened	= funcOnBoxOpened;
		setGameObjectActive( _goOpenTrigger			, allowOpenByClick ); // UIButton 을 누르면 상자가 열림.
		
		// Hiding the open and opened objects here lets a box be closed again after it was opened.
		setGameObjectActive( _goOpen				, false );
		setGameObjectActive( _goOpened				, false );		
	}
	private void setOpenState()
	{
		// 상자 여는 애니메이션 동작
		_state				= E_STATE.Opening;

		setGameObjectActive( _goClosed				, false );
		setGameObjectActive( _goOpen				, true );
		setGameObjectActive( _goOpened				, false );

		if ( _openAnimWatcher != null )
		{
			// Hands onOpenEfxPlayDone to the watcher as the completion callback.
			_openAnimWatcher.CheckStart( onOpenEfxPlayDone );
		}
		else
		{
			// The string must match the method name exactly; Unity calls that method 0.5 s later.
			Invoke( "ivk_openPlayDoneWhenAnimWatcherNull", 0.5f );
		}
	}
	private void setOpenedState()
	{
		_state				= E_STATE.Opened;
		
		// Clearing both callbacks means a box shown as already open never reports an opening.
		_funcOnOpenByTrigger= null;
		_funcOnBoxOpened	= null;

		// UIButton 등 닫힌 상자 트리거 타입 제거.
		setGameObjectActive( _goOpenTrigger				, false );
		
		setGameObjectActive( _goClosed					, false );
		setGameObjectActive( _goOpen					, false );
		setGameObjectActive( _goOpened					, true );
	}
	private void ivk_openPlayDoneWhenAnimWatcherNull()
	{
		doReportBoxFadeOut( false );
	}
	/// <summary>
	/// Both parameters are ignored; completion is reported as not caused by a disable.
	/// </summary>
	private void onOpenEfxPlayDone( EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable )
	{
		doReportBoxFadeOut( false );
	}
	private void doReportBoxFadeOut( bool bReportByDisable )
	{
		_state			= E_STATE.OpenFadeOutDone;
		
		if ( _funcOnBoxOpened != null )
		{	// 다음 열기 시 재 등록해 줄 필요가 있으므로,
			// reset 후 호출.
			FuncOnBoxOpened	funcTmp	= _funcOnBoxOpened;
			// Because the field is cleared before the call, a callback that re-registers through
			// SetClosed keeps its new registration.
			_funcOnBoxOpened = null;
			funcTmp( bReportByDisable, this );
		}
	}
	private void doReportOpenByTrigger( bool bReportByDisable )
	{
		if ( _funcOnOpenByTrigger != null )
		{	// 다음 열기 시 재 등록해 줄 필요가 있으므로,
			// reset 후 호출.
			FuncOnOpenByTrigger	funcTmp	= _funcOnOpenByTrigger;
			_funcOnOpenByTrigger= null;
			funcTmp( bReportByDisable, this );
		}
	}
}
