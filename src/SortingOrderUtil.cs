using UnityEngine;

/// <summary>
/// Sorting order values shared by UI panels and effects. A larger value draws in front.
/// </summary>
public static class SortingOrderUtil
{
	// sortOrder	_ 
	// 0			가장 기본적인 인터페이스. 앞에 놓쳤을 때 정렬 문제로 파티클 화면을 벗어나는 것 같이 보일 수 있어, 이하의 값 내리는 것 고려.
	//				OK.
	// 1			가능한 부드러운 분위기 조성해야 들어가는 보스 대사 ui.
	// 2			Panel tween, 대화창 뒤에 놓임. fail 화면.
	// 3
	// 4			패널. (이펙트 사이에 위치.)
	// 5			백그라운드 Dark Image, 및 Panel 화면 덮어버림.
	// 6			배경 말리는 연출과 함께 생기는 이펙트 - 스킬 연출시 백그라운드 앞을 메꿔줌.
	// 7			배경 말리는 연출과 함께 생기는 캐릭터 - 스킬 연출시 타겟 대상(가운데)과 user(양쪽) 앞을 메꿔줌.
	// 8			연출 백스프림.	카메라 연출, 10% 9.9% 등 재생 시, 백그라운드 뿌옇게 만들면서 에비에이션 메세지 재생, 이 아이템을 쓰세요 등 이펙트.
	// 9			Battle Cry Efx : 백스프림 대신 '배틀 크라이' 연출.
	// 
	// 10			인게임 ui 조작 팝업창.
	// 
	// 16			메시지 박스.
	// 
	// 17			자동 모드 aura.
	// 
	// 51			최신 이벤트 아이콘.
	// 52			hunting 상 손가락
	// 53


	// 54			filter 에 의해 캐릭 뒤에 효과가 숨는 현상 해결 위해 추가.
	// 
	// 										
	// 
	// 10-60		자동 모드 Toggle 등.
	// 60			채팅 기능.
	// 63			채팅 기능 - 신규 메시지 도착 팝업.

	// 10 - 자동 모드 스위치, 인터페이스용.
	// 60 - 채팅기능 : 자동모드 스위치, 인터페이스용.
	// 30 - 정령술 스킬의 tab, pageview 기능.
	//
	// 
	
	// 인게임 UI
	/// <summary>
	/// Sorting order for ingame UI HUD elements such as HP, skill buttons, etc.
	/// </summary>
	public const int INGAME_UI_HUD				= 0;
	public const int INGAME_UI_BOSS_INTRO		= 1;
	public const int INGAME_UI_PANEL_DEF		= 2;
	public const int INGAME_UI_PANEL_OVER		= 5;
	// 인게임 구조물
	/// <summary>
	/// Sorting order for ingame structures.
	/// </summary>
	public const int INGAME_SCENE_DEF			= 0;
	public const int INGAME_SCENE_DARK_BG		= 5;
	public const int INGAME_SCENE_DARK_CNG_SKILL_EFX = 6;
	public const int INGAME_SCENE_DARK_CNG_SKILL_TARGET = 7;
	/// <summary>
	/// Target and user share 7, so they draw in the same layer.
	/// </summary>
	public const int INGAME_SCENE_DARK_CNG_SKILL_USER = 7;
	public const int INGAME_SPECIAL_ADVENT		= 8;
	public const int INGAME_BATTLE_CRY_EFX		= 9;

	//hunt
	public const int NAVI_FINGER_EFX		    = 52;
	public const int NAVI_FINGER			    = 53;

	//공통 UI.
	public const int UI_POPUP					= 10;
	public const int UI_MSGBOX					= 60;
	
	// 로비 UI
	/// <summary>
	/// 로비 인터페이스들.
	/// </summary>
	public const int LOBBY_PANEL_DEF			= 0;
	public const int LOBBY_PANEL_TOP			= 2;
	public const int LOBBY_PANEL_SEMI			= 4;
	public const int LOBBY_PANEL_HELP			= 6;

	public const int DIALOG						= 16;
	



	/// <summary>
	/// 일반화된 SortOrder 지정 함수.
	/// allAdjustOrder 를 우선 적용.
	/// Renderer 을 가진 오브젝트라도 그 구조에 따라 자식 오브젝트를 개발자가 지정하고자만 하면 전체 순서가 자연스럽게 연결되도록 함.
	/// </summary>
	/// <param name="go"></param>
	/// <param name="nSortOrder"></param>
	public static void SetOrder( GameObject go, int nSortOrder )
	{
		if ( go == null )	return;
		
		AdjustSortingOrder	allAdjustOrder	= go.GetComponent<AdjustSortingOrder>();
		if ( allAdjustOrder != null )
		{	// AdjustSortingOrder 가 커스텀한 순서대로.
			// A component on the object itself takes over the whole ordering.
			allAdjustOrder.ChangeSortingOrder( nSortOrder );
			return;
		}
		else
		{
			allAdjustOrder = go.GetComponentInChildren( typeof(AdjustSortingOrder), true ) as AdjustSortingOrder;

			if ( allAdjustOrder != null )
			{	// AdjustSortingOrder+하위 Renderer 구조. AdjustSortingOrder specification 에 따름.
				// A component found on a child hands the subtree to that component's own scheme.
				AdjustSortingOrder.SetSortingOrder( go.transform, nSortOrder );
				return;
			}
			else
			{	// allAdjustOrder == null.
				Renderer	render	= go.GetComponent<Renderer>();

				if ( render != null )
				{
					render.sortingOrder		= nSortOrder;
				}

				// '자기 자신의' 자식만 순서대로 조절해줌.
				SetOrderOfChildren( go, nSortOrder );
						
				return;
			}
		}
	}

	// 자식 전체 조정.
	private static void SetOrderOfChildren( GameObject go, int nSortOrder )
	{
		Renderer	render;
		
		Renderer[]	boxRenders	= go.GetComponentsInChildren< Renderer >( true );
		foreach( Renderer r in boxRenders )
		{
			render	= r as Renderer;
			render.sortingOrder	= nSortOrder;
		}
	}

	// 소드 에볼브 시스템 처리, 
	// Transform 을 넘겨주어 ui sortOrder 설정 가능.
	public static void SetUiOrder( Transform tr, int nSortOrder )
	{
		if ( tr == null )		return;

		UIPanel	rootPanel	= tr.GetComponent<UIPanel>();
		SetUiOrderOfChildren( tr, rootPanel != null ? rootPanel.sortingOrder : 0, nSortOrder );
	}
	
	// 기존 자식 UI sortOrder 구조 파악.
	private static void SetUiOrderOfChildren( Transform tr, int nOrgBaseSortOrder, int nNewSortOrder )
	{
		// '이 tr 과 하위객체 들' 의 UI.sortOrder 를 조정하는 함수.
		// 필요할 경우 nOrgBaseSortOrder 의 갱신 작업 수행.

		UIPanel	tmpUiPanel	= tr.GetComponent<UIPanel>();

		if ( tmpUiPanel != null )	// 아직 모두 UIPanel 이라는 전제.
		{
			int	tmpOrgUiSortOrder	= tmpUiPanel.sortingOrder;
			// The relative offset between nested panels is kept. For example, a parent at 3 and a
			// child at 5 with a new base of 10 become 10 and 12.
			int	nDeltaSortOrder		= tmpOrgUiSortOrder - nOrgBaseSortOrder;
			nNewSortOrder			+= nDeltaSortOrder;

			tmpUiPanel.sortingOrder	= nNewSortOrder;
			// Children are measured against this panel's original order, not the new one.
			nOrgBaseSortOrder		= tmpOrgUiSortOrder;
		}
		else // 아직은 UIPanel 이라는 전제.
		{
			Renderer	tmpRenderer	= tr.GetComponent<Renderer>();

			if ( tmpRenderer != null )
			{
				tmpRenderer.sortingOrder			= nNewSortOrder;
			}
		}
	
		for ( int i = 0, iEnd = tr.childCount; i < iEnd; ++i )
		{
			SetUiOrderOfChildren( tr.GetChild( i ), nOrgBaseSortOrder, nNewSortOrder );
		}
	}
}
