/*
 * Unit panel that switches between the card list and one card's info view. SetPanelState is the
 * single switch: it records the state, shows or hides each view, and refreshes the top bar.
 * OpenPanel and Refresh replay the stored state, and the info view is built from a prefab the
 * first time it is needed. ESC handling and the static OpenAt_CardInfo drive the same switch.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UI_Unit_Manager : PanelBase
{
	//============================================================
	// 판넬에 표시되는 상태 목록
	public enum EUNIT_PANEL_STATE
	{
		CARD_LIST_INIT	= 0,				// 카드 목록 초기화
		CARD_LIST_REF	= 1,				// 카드 목록 갱신
		CARD_INFO		= 2,				// 카드 정보
	}

	[SerializeField] UI_Unit_CardList	script_CardList;

	UI_Unit_CardInfo	script_CardInfo;

	int					iLastSelectPID;		// 카드 정보를 표시할때 사용하기 위해서 가장 마지막에 선택한 카드 PID

	//============================================================
	// 통합 판넬 관리에 따른 카드 포인터 호출
	public UI_Unit_CardInfo CardInfo
	{
		get
		{
			if(script_CardInfo == null)
			{
				// This only logs; callers still get null if the info view was never created.
				Debug.LogError("UI_Unit_Manager Error : CardInfo is do not initialized.");
			}

			return script_CardInfo;
		}
	}

	//============================================================
	// 현재 카드 PID 설정 및 가져오기
	public void SetSelectPID(int pid)		{ iLastSelectPID = pid; }
	// 카드 리스트와 카드 정보의 활성화 여부를 가져옴
	public bool activeCardList				{ get { return script_CardList.activeSelf; } }
	public bool activeCardInfo				{ get { return (script_CardInfo == null) ? false : script_CardInfo.activeSelf; } }

	UI_Unit_Manager.EUNIT_PANEL_STATE eState;

	//============================================================
	protected override void Awake()
	{
		base.Awake();
	}
	
	protected override void OnDestroy()
	{
		script_CardList = null;
		script_CardInfo = null;
		
		base.OnDestroy();
	}

	//============================================================
	//
	public override void OpenPanel(bool _bOnRetrun = false)
	{
		base.OpenPanel(_bOnRetrun);

		// Artifact equip states are checked before any view is shown.
		MonoSingleton<Info_Manager>.instance.Card.ValidateArtifactSlotEquipStates();

		// A fresh open starts from the card list, while a return keeps the last state.
		if(!_bOnRetrun)
			eState = EUNIT_PANEL_STATE.CARD_LIST_INIT;
		
		Refresh();
	}

	//============================================================
	// UI Local Method : UnitInfo 오픈
	public static void OpenAt_CardInfo(int iCardPID, bool bOnUsePotion = false, bool bOnSkillTab = false)
	{
		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.UNIT, false);
		UI_Unit_Manager thePanel = MonoSingleton<PanelManager>.instance.Unit;
		
		// Closes any list popups before switching to the info view.
		thePanel.script_CardList.ClosePopups();
		thePanel.SetPanelState(EUNIT_PANEL_STATE.CARD_INFO, iCardPID, false);

		if (bOnUsePotion) {
			thePanel.CardInfo.OpenItemUsePopup();
		}
		else if (bOnSkillTab) {
			// don't set tab by PID. because it is not changed during inventory operations.
			thePanel.CardInfo.SetTab(1);
		}
	}

	//============================================================
	//
	public override void Refresh()
	{
		// Replays the stored state with bReturn. In CARD_INFO a restore keeps iLastSelectPID
		// instead of the 0 passed here.
		SetPanelState(eState, 0, bReturn);
	}

	IEnumerator MovePanel()
	{
		// Waits one frame before going back to the refreshed list.
		yield return null;
		SetPanelState(EUNIT_PANEL_STATE.CARD_LIST_REF);
	}

	//============================================================
	protected override void CloseEvent()
	{
		// 각종 팝업 닫기 처리.
		script_CardList.ClosePopups();
		
		if(script_CardInfo != null && script_CardInfo.activeSelf)
			script_CardInfo.CloseUnitInfo();

		MonoSingleton<PanelManager>.instance.Top.RefreshTopInfo();
	}
	
	public override void ESCCloseEvent()
	{
		// ESC is ignored while Util.GetCameraTouchState returns false.
		if(Util.GetCameraTouchState() == false)
			return;

		if(activeCardInfo)
		{
			// When the info view does not handle ESC itself, the panel falls back to the card
			// list.
			if(script_CardInfo.ESCCloseEvent() == false)
				StartCoroutine(MovePanel());
		}			
		else
		{
			MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
			base.ESCCloseEvent();
		}
	}

	//============================================================
	// 카드 정보창 생성
	private void CreateCardInfo()
	{
		GameObject resCardInfo = SR_Global.Resource_Load_Prefab("Prefab/UI/Lobby/Lobby_Unit/Unit_CardInfo", true,false) as GameObject;
		GameObject rescInfoObj = GameObject.Instantiate(resCardInfo) as GameObject;

		Transform cardInfoTrans = rescInfoObj.transform;
		// The new view is parented under this panel's transform with unit scale.
		cardInfoTrans.parent = cachingTR;
		cardInfoTrans.localScale = Vector3.one;
		cardInfoTrans.localPosition = new Vector3(0, -2, 0);

		script_CardInfo = rescInfoObj.GetComponent<UI_Unit_CardInfo>();
	}

	//============================================================
	//
	public void SetPanelState(UI_Unit_Manager.EUNIT_PANEL_STATE stateType, int val = 0, bool bNeedToRestoreUI = false)
	{
		eState = stateType;

		switch (stateType)
		{
			case EUNIT_PANEL_STATE.CARD_LIST_INIT:
					script_CardList.OpenCardList(bNeedToRestoreUI);

					if (script_CardInfo != null && script_CardInfo.activeSelf)
					{
						script_CardInfo.SetActive(false);
					}

				break;

			case EUNIT_PANEL_STATE.CARD_LIST_REF:
				
					int selectID = 0;
					if (script_CardInfo != null && script_CardInfo.activeSelf)
					{
						// Remembers the shown card's PID and passes it to RefreshCardData after
						// closing the info view.
						selectID = script_CardInfo.iCardPID;
						script_CardInfo.CloseUnitInfo();
					}

					script_CardList.SetActive(true);
					script_CardList.RefreshCardData(selectID);

				break;

			case EUNIT_PANEL_STATE.CARD_INFO:

					if (script_CardInfo == null)
					{
						// Built lazily, so the prefab loads only on the first switch to CARD_INFO.
						CreateCardInfo();
					}

					// A restore reopens the last selected card and ignores val.
					if (bNeedToRestoreUI == false)
					{
						iLastSelectPID = val;
					}

					script_CardList.SetActive(false);
					script_CardInfo.OpenUnitInfo(iLastSelectPID);

					if (script_CardList.activeSelf)
					{
						script_CardList.SetActive(false);
					}

				break;

			default:
				break;
		}

		MonoSingleton<PanelManager>.instance.Top.RefreshTopInfo();
	}

	public void SetPanelState_list(List<object> _object)
	{
		MonoSingleton<Info_Manager>.instance.Card.ValidateArtifactSlotEquipStates();
		// Both entries must be boxed ints, since unboxing a boxed long or short to int throws
		// InvalidCastException.
		SetPanelState((EUNIT_PANEL_STATE)(int)_object[0], (int)_object[1]);
	}
}
