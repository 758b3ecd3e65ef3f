/*
 * A persistent singleton that builds popup windows from prefabs on first use, keeps them under one
 * shared parent, and tracks which ones are open. Each popup property calls SetPopupObject the
 * first time it is read: this ensures a "Popup_List" container exists under the scene's UIAnchor,
 * then instantiates the prefab there, inactive. lstCallStack is an ordered list used as a stack
 * whose last entry is the top popup; PushCallStack, PopCallStack and CloseAllPopup keep it in
 * order. The message box helpers further down route purchase prompts, errors and level-lock toasts
 * through the lazily created UI_MsgBoxManager.
 */
#define PRINT_LOG
using UnityEngine;
using System;
using SRNet;
using System.Text;
using System.Collections.Generic;
using SRDebugUtil;

/// <summary>
/// Desc        : 팝업 관리하는 매니져
/// </summary>
public class UI_PopupManager : MonoSingleton<UI_PopupManager>
{
	#region Variables

	/// <summary>
	/// Cached transform of this manager, set in Awake; MSGBOX passes it to UI_MsgBoxManager.Init,
	/// so Awake must run before MSGBOX is first read.
	/// </summary>
	Transform						trans_This				= null;

	/// <summary>
	/// Each field below caches one popup instance; a null value means the matching property will
	/// instantiate the prefab on its next read.
	/// </summary>
	UI_MsgBoxManager				mMSGBOX						= null;
	UI_UseDiaPopup					mPopupUseDia				= null;
	UI_MatchUserInfo				mPopup_MatchUser			= null;
	UI_GetCard_Popup				mPopup_GetCard				= null;
	UI_LevelUp_Popup				mPopup_LevelUp				= null;
	UI_CharInfoPopup				mPopup_CharInfo				= null;
	UI_ItemInfoPopup				mPopup_ItemInfo				= null;
	UI_StageInfoPopup				mPopup_StageInfo			= null;
	UI_ClearTicketResultPopup		mPopup_ClearTicketResult	= null;
	UI_HiddenMarket_Popup			mPopup_HiddenMarket			= null;
	UI_RewardInfo_Popup				mPopup_RewardInfo			= null;
	UI_RewardInfo_SummonTrainingSpecial_Popup
									mPopup_RewardInfo_SummonTrainingSpecial			= null;
	UI_ItemEnhance_Popup			mPopup_ItemEnhance			= null;
	UI_SettingPopup					mPopup_Setting				= null;
	UI_Notice_Rolling				mNotice_Rolling				= null;
	UIAdviceTooltip_Popup			mAdviceTooltip_Popup		= null;
	UI_RealTimeMission				mRealTimeMission_Popup		= null;
	UI_Unit_Enhance_Refund_Popup	mRefund_Popup				= null;
	UI_QuestCheck_Popup				mQuestCheck_Popup			= null;
	UI_Quest_Popup					mQuest_Popup				= null;
	UI_GameQuit_Popup				mGameQuit_Popup				= null;
	UI_ServerClosed_Popup			mServerClosed_Popupp		= null;
	UI_ReviewPopup					mReview_Popup				= null;
	UI_Help_Popup					mHelp_Popup					= null;
	UI_BMLvPackage_Popup			mBMLvPackage_Popup			= null;
	UI_RecvBattleBonusPoint_Popup	mRecvBattleBonusPoint_Popup	= null;
	UI_SpecialPackage_Popup			mSpecialPackage_Popup		= null;

	/// <summary>
	/// Shared parent of every instantiated popup, created on demand by CreatePopupParent.
	/// </summary>
	Transform					 	trPopup_List				= null;

	/// <summary>
	/// The last element is the top of the stack; PushCallStack keeps each popup in it at most once.
	/// </summary>
	List<PopupBase> 			 	lstCallStack				= new List<PopupBase>();

	#endregion

	#region Properites

	/// <summary>
	/// Unlike the prefab popups, the message box is a component added to this manager's own
	/// GameObject, so it persists with the manager rather than living under Popup_List.
	/// </summary>
	public UI_MsgBoxManager MSGBOX
	{
		get { 
			if(mMSGBOX == null)
			{
				// Init receives trans_This, so reading MSGBOX before Awake has cached the
				// transform would pass null.
				mMSGBOX = this.AddComponent<UI_MsgBoxManager>();
				mMSGBOX.Init(trans_This);
			}
			return mMSGBOX; 
		}
	}

	public UI_UseDiaPopup PopupUseDia
	{
		get 
		{ 
			if(mPopupUseDia == null)
			{
				// On first access the prefab is instantiated inactive under Popup_List; every
				// later read returns the cached instance until the reference becomes null.
				mPopupUseDia = SetPopupObject("Prefab/UI/Lobby/Popup/UIPopup_UseDia").GetComponent<UI_UseDiaPopup>();
			}
			return mPopupUseDia;
		}
	}

	public UI_MatchUserInfo Popup_MatchUser
	{
		get 
		{ 
			if(mPopup_MatchUser == null)
			{
				mPopup_MatchUser = SetPopupObject("Prefab/UI/Lobby/Popup/UIMatchUserInfo").GetComponent<UI_MatchUserInfo>();
			}
			return mPopup_MatchUser;
		}
	}

	public UI_GetCard_Popup Popup_GetCard
	{
		get 
		{ 
			if(mPopup_GetCard == null)
			{
				mPopup_GetCard = SetPopupObject("Prefab/UI/Lobby/Popup/UIGetCard_Popup").GetComponent<UI_GetCard_Popup>();
			}
			return mPopup_GetCard;
		}
	}

	public UI_LevelUp_Popup Popup_LevelUp
	{
		get {
			if(mPopup_LevelUp == null)
			{
				mPopup_LevelUp = SetPopupObject("Prefab/UI/Lobby/Popup/UILevelUp_Popup").GetComponent<UI_LevelUp_Popup>();
			}
			return mPopup_LevelUp;
		}
	}

	public UI_CharInfoPopup Popup_CharInfo
	{
		get
		{
			if(mPopup_CharInfo == null)
			{
				mPopup_CharInfo = SetPopupObject("Prefab/UI/Lobby/Popup/UICharInfo").GetComponent<UI_CharInfoPopup>();
			}
			return mPopup_CharInfo;
		}
	}

	public UI_ItemInfoPopup Popup_ItemInfo
	{
		get
		{
			if(mPopup_ItemInfo == null)
			{
				mPopup_ItemInfo = SetPopupObject("Prefab/UI/Lobby/Popup/UIItemInfo").GetComponent<UI_ItemInfoPopup>();
			}
			return mPopup_ItemInfo;
		}
	}

	public UI_StageInfoPopup Popup_StageInfo
	{
		get
		{
			if(mPopup_StageInfo == null)
			{
				mPopup_StageInfo = SetPopupObject("Prefab/UI/Lobby/Popup/UIStageInfo_Popup").GetComponent<UI_StageInfoPopup>();
			}

			return mPopup_StageInfo;
		}
	}

	public UI_ClearTicketResultPopup Popup_ClearTicketResult
	{
		get
		{
			if(mPopup_ClearTicketResult == null)
			{
				mPopup_ClearTicketResult = SetPopupObject("Prefab/UI/Lobby/Popup/UIClearTicketPopup").GetComponent<UI_ClearTicketResultPopup>();
			}
			return mPopup_ClearTicketResult;
		}
	}

	public UI_HiddenMarket_Popup Popup_HiddenMarket
	{
		get
		{
			if (mPopup_HiddenMarket == null)
			{
				mPopup_HiddenMarket = SetPopupObject("Prefab/UI/Lobby/Popup/UIHiddenMarket_Popup").GetComponent<UI_HiddenMarket_Popup>();
			}
			return mPopup_HiddenMarket;
		}
	}

	public UI_RewardInfo_Popup Popup_RewardInfo
	{
		get
		{
			if (mPopup_RewardInfo == null)
			{
				mPopup_RewardInfo = SetPopupObject("Prefab/UI/Lobby/Popup/UIRewardInfo_Popup").GetComponent<UI_RewardInfo_Popup>();
			}
			return mPopup_RewardInfo;
		}
	}
		
	public UI_RewardInfo_SummonTrainingSpecial_Popup Popup_RewardInfo_SummonTrainingSpecial
	{
		get
		{
			if(mPopup_RewardInfo_SummonTrainingSpecial == null)
			{
				mPopup_RewardInfo_SummonTrainingSpecial = SetPopupObject("Prefab/UI/Lobby/Popup/UIRewardInfo_ST_Special_Popup").GetComponent<UI_RewardInfo_SummonTrainingSpecial_Popup>();
			}
			return mPopup_RewardInfo_SummonTrainingSpecial;
		}
	}

	public UI_ItemEnhance_Popup Popup_ItemEnhance
	{
		get
		{
			if (mPopup_ItemEnhance == null)
			{
				mPopup_ItemEnhance = SetPopupObject("Prefab/UI/Lobby/Popup/UIItemEnhance_Popup").GetComponent<UI_ItemEnhance_Popup>();
			}
			return mPopup_ItemEnhance;
		}
	}

	public UI_SettingPopup Popup_Setting
	{
		get
		{
			if (mPopup_Setting == null)
			{
				mPopup_Setting = SetPopupObject("Prefab/UI/Lobby/Popup/UI_Option_Popup").GetComponent<UI_SettingPopup>();
			}
			return mPopup_Setting;
		}
	}

	/// <summary>
	/// Reading this forces the setting popup to be created, because it goes through the lazy
	/// Popup_Setting property.
	/// </summary>
	public UI_SettingTab_Option Popup_Option
	{
		get
		{
			return Popup_Setting.OptionTab;
		}
	}

	public UI_Notice_Rolling Notice_Rolling
	{
		get
		{
			if(mNotice_Rolling == null)
			{
				mNotice_Rolling = SetPopupObject("Prefab/UI/Lobby/Popup/UI_Notice_Rolling").GetComponent<UI_Notice_Rolling>();
			}

			return mNotice_Rolling;
		}
	}

	public UIAdviceTooltip_Popup AdviceTooltip_Popup
	{
		get
		{
			if(mAdviceTooltip_Popup == null)
			{
				mAdviceTooltip_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UIAdviceTooltip_Popup").GetComponent<UIAdviceTooltip_Popup>();
			}
			return mAdviceTooltip_Popup;
		}
	}

	public UI_RealTimeMission RealTimeMission_Popup
	{
		get
		{
			if ( mRealTimeMission_Popup == null )
			{
				mRealTimeMission_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UI_RealTime_Alarm_Popup").GetComponent<UI_RealTimeMission>();
			}

			return mRealTimeMission_Popup;
		}
	}

	public UI_Unit_Enhance_Refund_Popup Refund_Popup
	{
		get
		{
			if (mRefund_Popup == null)
			{
				mRefund_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UIUnit_Enhance_Refund_Popup").GetComponent<UI_Unit_Enhance_Refund_Popup>();
			}

			return mRefund_Popup;
		}

	}

	public UI_QuestCheck_Popup QuestCheck_Popup
	{
		get
		{
			if ( mQuestCheck_Popup == null )
			{
				mQuestCheck_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UI_QuestCheck_Popup").GetComponent<UI_QuestCheck_Popup>();
			}

			return mQuestCheck_Popup;
		}
	}

	public UI_Quest_Popup Quest_Popup
	{
		get
		{
			if ( mQuest_Popup == null )
			{
				mQuest_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UI_Quest_Popup").GetComponent<UI_Quest_Popup>();
			}

			return mQuest_Popup;
		}

	}

	public UI_GameQuit_Popup GameQuit_Popup
	{
		get
		{
			if ( mGameQuit_Popup == null )
			{
				mGameQuit_Popup = SetPopupObject("Prefab/UI/Popup/UI_GameQuit_Popup").GetComponent<UI_GameQuit_Popup>();
			}

			return mGameQuit_Popup;
		}

	}

	public UI_ServerClosed_Popup ServerClosed_Popup
	{
		get
		{
			if ( mServerClosed_Popupp == null )
			{
				// The prefab path here differs from the folder used by most other popups, so
				// moving prefabs means checking each path one by one.
				mServerClosed_Popupp = SetPopupObject("Prefab/UI/Popup/UI_ServerClosed_Popupp").GetComponent<UI_ServerClosed_Popup>();
			}

			return mServerClosed_Popupp;
		}

	}

	public UI_ReviewPopup Review_Popup
	{
		get
		{
			if(mReview_Popup == null)
			{
				mReview_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/Popup_Review").GetComponent<UI_ReviewPopup>();	
			}
			return mReview_Popup;
		}
	}

	public UI_Help_Popup Help_Popup
	{
		get
		{
			if(mHelp_Popup == null)
			{
				mHelp_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/Popup_Help").GetComponent<UI_Help_Popup>();	
			}
			return mHelp_Popup;
		}
	}

	public UI_BMLvPackage_Popup BMLvPackage_Popup
	{
		get
		{
			if(mBMLvPackage_Popup == null)
			{
				mBMLvPackage_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/Popup_LvPackage").GetComponent<UI_BMLvPackage_Popup>();
			}
			return mBMLvPackage_Popup;
		}
	}

	public UI_RecvBattleBonusPoint_Popup RecvBattleBonusPoint_Popup
	{
		get
		{
			if(mRecvBattleBonusPoint_Popup == null)
			{
				mRecvBattleBonusPoint_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/Popup_RecvBattleBonusPoint").GetComponent<UI_RecvBattleBonusPoint_Popup>();
			}
			return mRecvBattleBonusPoint_Popup;
		}
	}
		
	public UI_SpecialPackage_Popup SpecialPackage_Popup
	{
		get
		{
			if(mSpecialPackage_Popup == null)
			{
				mSpecialPackage_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/Popup_SpecialPackage").GetComponent<UI_SpecialPackage_Popup>();
			}

			return mSpecialPackage_Popup;
		}
	}

	#endregion

	#region Method

	/// <summary>
	/// DontDestroyOnLoad keeps the manager and its MSGBOX component alive across scene loads.
	/// Popups under Popup_List depend on where that container sits in the scene.
	/// </summary>
	protected override void Awake ()
	{
		base.Awake ();
		DontDestroyOnLoad(this);
		if(trans_This == null)
		{
			trans_This = base.transform;
		}
	}

	void Start ()
	{
	}

	/// <summary>
	/// Dropping the references and clearing the stack means no popup is reached through this
	/// manager after it is destroyed.
	/// </summary>
	protected override void OnDestroy()
	{
		trans_This = null;

		mMSGBOX						= null;
		mPopupUseDia				= null;
		mPopup_MatchUser			= null;
		mPopup_GetCard				= null;
		mPopup_LevelUp				= null;
		mPopup_CharInfo				= null;
		mPopup_ItemInfo				= null;
		mPopup_StageInfo			= null;
		mPopup_ClearTicketResult	= null;
		mPopup_HiddenMarket			= null;
		mPopup_RewardInfo			= null;
		mPopup_RewardInfo_SummonTrainingSpecial = null;
		mPopup_ItemEnhance			= null;
		mPopup_Setting				= null;
		mNotice_Rolling				= null;
		mAdviceTooltip_Popup		= null;
		mRealTimeMission_Popup		= null;
		mRefund_Popup				= null;
		mQuestCheck_Popup			= null;
		mQuest_Popup				= null;
		mGameQuit_Popup				= null;
		mServerClosed_Popupp		= null;
		mReview_Popup				= null;
		mHelp_Popup					= null;
		mBMLvPackage_Popup			= null;
		mRecvBattleBonusPoint_Popup = null;
		trPopup_List				= null;

		lstCallStack.Clear();

		base.OnDestroy ();
	}

    /// <summary>
    /// Callers get the shared container, created first if it does not exist yet.
    /// </summary>
    public Transform GetPopupParent()
    {
        CreatePopupParent();
        return trPopup_List;
    }

	public void ClearPopupStack()
	{
		Util.ListDeleteAll(lstCallStack);
	}

	/// <summary>
	/// Call stack를 push하고 제일 상위에 데이터를 저장한다.
	/// </summary>
	/// <param name="_object"></param>
	public void PushCallStack(PopupBase _object)
	{
		if (lstCallStack.Contains(_object))
		{
			lstCallStack.Remove(_object);		
		}

		lstCallStack.Add(_object);
	}

	/// <summary>
	/// 팝업을 종료시킨다.
	/// </summary>
	public void PopCallStack()
	{
		// An empty list does nothing, so a back action with no popups open is harmless.
		if (lstCallStack != null && lstCallStack.Count > 0)
		{
			PopupBase _base = lstCallStack[lstCallStack.Count - 1];

			// A null top entry clears the whole stack instead of popping only that entry.
			if(_base == null)
			{
				lstCallStack.Clear();
				return;
			}

			// An inactive top popup is dropped, and the method calls itself to try the next one.
			// For example, with [A active, B inactive], B is removed and then A.ClosePopup runs.
			// The recursion goes no deeper than the number of entries, because each step removes
			// one.
			if(_base.CheckActive() == false)
			{
				lstCallStack.Remove(_base);
				//중복 제거.
				PopCallStack();
			}
			else
			{
				// Only an active popup is closed here; this method does not remove it from the
				// list itself.
				_base.ClosePopup();
			}
		}
	}

	/// <summary>
	/// Closes every popup in the call stack except exceptPopup. It walks a copy of the stack taken
	/// at the start, so each popup closes once even as ClosePopup changes lstCallStack.
	/// </summary>
	public void CloseAllPopup(PopupBase exceptPopup = null)
	{
		int idx = 0;
		List<PopupBase> lstClose = new List<PopupBase>(lstCallStack);
		// The two loops differ only in the reference comparison that skips exceptPopup. The
		// purchase helpers pass MSGBOX so that the message box survives.
		if(exceptPopup == null)
		{
			while(idx < lstClose.Count)
			{
				lstClose[idx].ClosePopup();
				idx++;
			}
		}
		else
		{
			while(idx < lstClose.Count)
			{
				if(exceptPopup != lstClose[idx])
				{
					lstClose[idx].ClosePopup();
				}
				idx++;
			}
		}
	}

	/// <summary>
	/// 해당 팝업이 콜스텍에 저장이 되어있는지 확인하고 저장되어있으면 지운다.
	/// </summary>
	/// <param name="_base"></param>
	/// <returns></returns>
	public bool RemoveCallStack(PopupBase _base)
	{
		// Returns false when the popup is absent or the stack is empty, and otherwise returns the
		// result of List.Remove.
		if (ContainCallStack(_base))
		{
			return lstCallStack.Remove(_base);
		}

		return false;
	}

	/// <summary>
	/// 콜 스텍에 해당 팝업 객체가 저장되어 있는지 확인한다.
	/// </summary>
	/// <param name="_base"></param>
	/// <returns></returns>
	public bool ContainCallStack(PopupBase _base)
	{
		// This treats an empty list as "not contained" without searching it.
		if (lstCallStack != null && lstCallStack.Count > 0)
		{
			return lstCallStack.Contains(_base);
		}

		return false;
	}

	/// <summary>
	/// 콜스텍에 저장되어있는 팝업이 있는지 체크한다.
	/// </summary>
	/// <returns></returns>
	public bool CheckCallStack()
	{
		if (lstCallStack != null && lstCallStack.Count > 0)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The container is built only while trPopup_List compares equal to null. Because of Unity's
	/// overloaded null comparison, this includes the case where the container object has been
	/// destroyed, so a fresh one is built under whichever UIAnchor FindObjectOfType returns.
	/// </summary>
	void CreatePopupParent()
	{
		if(trPopup_List == null)
		{
			UIAnchor mAnchor = Transform.FindObjectOfType<UIAnchor>();

			// This requires a UIAnchor in the loaded scene; without one, mAnchor is null and this
			// line throws.
			Transform trAnchor = mAnchor.transform;

			GameObject Popup = new GameObject("Popup_List");
			
			trPopup_List = Popup.transform;
			// Zero local position and unit scale place the container exactly at the anchor,
			// whatever the anchor's own transform is.
			trPopup_List.parent = trAnchor;
			trPopup_List.localPosition = Vector3.zero;
			trPopup_List.localScale = Vector3.one;
		}
	}

    /// <summary>
    /// The prefab is loaded, cloned and renamed without "(Clone)". It is left inactive so that it
    /// shows only when the popup opens itself.
    /// </summary>
    GameObject SetPopupObject(string prefabPath)
    {
        CreatePopupParent();

        GameObject _tmp = Instantiate(SR_Global.Resource_Load_Prefab(prefabPath, true, false)) as GameObject;
        _tmp.name = _tmp.name.Replace("(Clone)", string.Empty);
        _tmp.SetActive(false);

        Transform _tmp_trans = _tmp.transform;
        _tmp_trans.parent           = trPopup_List;
        _tmp_trans.localScale       = Vector3.one;
        _tmp_trans.localPosition    = Vector3.zero;

        // check InGame
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME))
        {
            // In the in-game scene the popup gets a sorting order of 10 applied to its UI, which
            // is not done in other scenes.
            SortingOrderUtil.SetUiOrder(_tmp_trans, 10);
        }

        return _tmp;
    }

	/// <summary>
	/// 단일 버튼 박스 메세지 메소드
	/// </summary>
	/// <param name="keyContent"></param>
	/// <param name="funcMsgEvent"></param>
	public void OpenSimpleBoxMsg(string keyContent, UI_MsgBoxManager.MSGBOX_EVENT funcMsgEvent = null)
	{
		MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, keyContent, funcMsgEvent);
	}

	/// <summary>
	/// 이중 버튼 박스 메세지 메소드
	/// </summary>
	/// <param name="keyContent"></param>
	/// <param name="funcR"></param>
	/// <param name="funcL"></param>
	public void OpenBoxMsg(string keyContent, UI_MsgBoxManager.MSGBOX_EVENT funcR, UI_MsgBoxManager.MSGBOX_EVENT funcL = null)
    {
        MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, keyContent, funcR, funcL);
    }

	/// <summary>
	/// 네트워크 오류 처리 팝업
	/// </summary>
	/// <param name="keyContent"></param>
	public void OpenNetErrorMsgBox(string keyContent)
	{
		// Outside the in-game scene, or when no ResultManager instance exists, the box closes with
		// no callback.
		UI_MsgBoxManager.MSGBOX_EVENT mEvent = null;
		if( MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game &&
		    MonoSingleton<ResultManager>.instance != null)
		{
			// In the in-game scene, closing the error box runs StageManager's in-game error
			// handler.
			mEvent = new UI_MsgBoxManager.MSGBOX_EVENT(MonoSingleton<StageManager>.instance.Recv_InGameError);
		}

		MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, keyContent, mEvent);
	}

	/// <summary>
	/// 스테미나 구매
	/// </summary>
	public void OpenBuyStamina()
	{
		// The message key is passed to the message box as is; on confirm, the diamond popup opens
		// in stamina-buying mode.
		MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, "Toast58+\n+Toast40", () =>
		{
            PopupUseDia.OpenPopup(Info_VIP.EVIP_TYPE.BUY_STAMINA);
        });		
	}

	/// <summary>
	/// 골드 구매 안내 - 일반
	/// 엽전이 모잘라용~
	/// </summary>
	public void OpenBuyGold(UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
	{
		// This first overload fixes the box type to OK_CANCEL, the second fixes the message key,
		// and the third builds the box, so all three end in the same confirm handler.
		OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, refreshMethod);
	}

	/// <summary>
	/// 골드 구매 안내 - 공화당
	/// </summary>
	public void OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE eBoxType, UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
	{
		OpenBuyGold(eBoxType, "Toast52+\n+Toast40", refreshMethod);
	}

	/// <summary>
	/// 골드 구매 안내 - 데이터 시트 문자열키 타입
	/// </summary>
	public void OpenBuyGold( UI_MsgBoxManager.EBOX_TYPE eBoxType, 
	                         string msgStringKey,
	                         UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null )
	{
		MSGBOX.OpenBoxMsg(eBoxType, msgStringKey, () =>
		{
			// refreshMethod runs before the shop opens, so callers can refresh or close their own
			// window first.
			if( refreshMethod != null )
			{
				refreshMethod();
			}
			
			UI_BMShop.OpenBMShop(ESHOP_TYPE.GOLD);
			// Every other popup on the stack is closed, and the message box is kept, after the
			// gold shop is opened.
			CloseAllPopup(MSGBOX);
        });
	}

	/// <summary>
	/// 다이아 구매 안내 - 일반
	/// </summary>
	/// <param name="refreshMethod"> 1) 창 닫기 2) 갱신 </param>
	public void OpenBuyDia( UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null ) 
	{
		OpenBuyDia( UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, refreshMethod );
	}

	/// <summary>
	/// 다이아 구매 안내 - 공화당
	/// </summary>
	/// <param name="eBoxType"></param>
	/// <param name="refreshMethod"> 1) 창 닫기 2) 갱신 </param>
	public void OpenBuyDia( UI_MsgBoxManager.EBOX_TYPE eBoxType, 
	                        UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
	{
		MSGBOX.OpenBoxMsg(eBoxType, "Toast64+\n+Toast40", () => {
			// A user with bIsCBT set gets a toast and leaves early, so neither refreshMethod nor
			// the shop runs.
			if( MonoSingleton<Info_Manager>.instance.User.bIsCBT == true )
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast90", 0.5f); // 구매(충전)할 수 없습니다.
				return;
			}

			if( refreshMethod != null )
			{
				refreshMethod();
			}
			
			UI_BMShop.OpenBMShop(ESHOP_TYPE.DIA);
			CloseAllPopup(MSGBOX);
        });
	}

    /// <summary>
    /// 다이아 사용 하여 퀘스트 지급 안내 팝업
    /// </summary>
    /// <param name="iDia"></param>
    /// <param name="func"></param>
    public void OpenQuestMsgBoxUseDiaContents(int iDia, UI_MsgBoxManager.MSGBOX_EVENT func)
    {
        // The "Popup104" string is used as a format whose placeholder receives the converted
        // diamond count.
        string _strBase = MonoSingleton<Info_Manager>.instance.String.GetString("Popup104");
        string _strCount = Util.ConvNumberToStringWithComma(iDia);

        string _calcStr = string.Format(_strBase, _strCount);

        MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, _calcStr, func);
    }

	/// <summary>
	/// 다이아추가구매 안내
	/// </summary>
	public void OpenNeedVIPGrade(int iNeedVIP, UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
	{
		// An argument of -1 skips the YES_NO prompt and shows the "Toast8" toast for 1 second
		// instead.
		if(iNeedVIP != -1) 
		{
			// For example, with iNeedVIP = 3, the "Toast85" text is formatted with 3 and followed
			// by a blank line and the "Toast80" text.
			string _vipLvStr = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString ("Toast85"), iNeedVIP);
			string _msg = _vipLvStr + "\n" + "\n" + MonoSingleton<Info_Manager>.instance.String.GetString("Toast80");

			MSGBOX.OpenBoxMsgTextContent( UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, 
			                               _msg, 
			                               () =>
			                               {
				// Here refreshMethod runs before the CBT check, so it still runs when the purchase
				// is refused; OpenBuyDia checks first.
				if( refreshMethod != null )
				{
					refreshMethod();
				}

				if( MonoSingleton<Info_Manager>.instance.User.bIsCBT == true )
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast90", 0.5f); // 구매(충전)할 수 없습니다.
					return;
				}
				
				UI_BMShop.OpenBMShop(ESHOP_TYPE.DIA);
				CloseAllPopup(MSGBOX);
            }, false, 0.5f);
		}
		else
		{
			MSGBOX.OpenToastMsg( MonoSingleton<Info_Manager>.instance.String.GetString("Toast8"),
			                     1.0f );
		}
	}

	/// <summary>
	/// 해금 조건 확인 & 토스트 팝업 열기 ( 매개변수 : Def.ECONTENTS_NEEDLEVEL , 해금 조건 divide = 0 일 경우 ) 
	/// </summary>
	/// <returns><c>true</c> if the content is locked; otherwise, <c>false</c>.</returns>
	/// <param name="eNeedLevel">E need level.</param>
	public bool CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL eNeedLevel)
	{
		// The enum value is cast to int and passed to the int overload.
		return CheckLevelLimitAndOpenToastMsg((int)eNeedLevel);
	}

	/// <summary>
	/// 해금 조건 확인 & 토스트 팝업 열기 ( 매개변수 : 해금 조건 divide = 0 일 경우 ) 
	/// </summary>
	/// <param name="Needlevel">Needlevel.</param>
	public bool CheckLevelLimitAndOpenToastMsg(int Needlevel)
	{
		int LevelLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(Needlevel);
		bool bIsLock = false;
		// Only a limit type of 0 counts as locked, and only then is the toast shown; any other
		// value returns false with no message.
		if(LevelLimitType == 0)
		{
			OpenLevelLimitToastMsg(Needlevel);
			
			bIsLock = true;
		}
		
		return bIsLock;
	}

    /// <summary>
    /// 컨텐츠 제한 토스트 팝업
    /// </summary>
    /// <param name="iLimitLevel"></param>
    public void OpenLevelLimitToastMsg(int iLimitLevel)
    {
        string strBase = "Popup45";
        float fTipTime = 1.0f;

        StringBuilder _message = new StringBuilder();
        // The "Popup45" string is formatted with the required level, and the result shows as a
        // toast for 1 second.
        _message.AppendFormat(MonoSingleton<Info_Manager>.instance.String.GetString(strBase), iLimitLevel);

        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(_message.ToString(), fTipTime);
    }

    /// <summary>
    /// 팝업 활성화되기전 세팅 데이터 넣기 
    /// </summary>
    /// <param name="lst">Lst.</param>
    public void OpenRealTimeMission(List<int> lst)
    {
		// Reading the property instantiates the popup if it is missing, so this check fails only
		// when the prefab lacks the component.
		if( RealTimeMission_Popup != null )
		{
			List<Info_Mission.Master_Mission> lstMissionData = new List<Info_Mission.Master_Mission>();
			
			foreach(var item in lst)
			{
				Info_Mission.Master_Mission _missionMaster = null;
				// Mission IDs with no master data are skipped, so the popup may get fewer entries
				// than the input, or an empty list.
				if( MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(item, out _missionMaster) )
				{
					lstMissionData.Add(_missionMaster);
				}
			}
			
			RealTimeMission_Popup.OpenRealTimeMissionList(lstMissionData);
		}
    }

    /// <summary>
    /// 퀘스트 체크
    /// </summary>
    /// <param name="_eNowPanel"></param>
    /// <param name="bReturn"></param>
    public void CheckQuestPopup(PanelManager.EPANEL _eNowPanel, bool bReturn)
    {
        // The panel type is looked up first, because both branches below depend on it.
        PanelBase.EPANEL_TYPE _tmpType = MonoSingleton<PanelManager>.instance.GetPanelType(_eNowPanel);

        // As with other lazy properties, this read creates Quest_Popup if needed, so the check is
        // false only when the component is missing.
        if (MonoSingleton<UI_PopupManager>.instance.Quest_Popup != null)
        {
            // The quest popup opens only on the HOME panel of HOME type, when it is not already
            // showing and the quest state is not ECOMPLETEALL.
            if (_eNowPanel == PanelManager.EPANEL.HOME && _tmpType == PanelBase.EPANEL_TYPE.HOME  )
            {
                if (!Quest_Popup.CheckActive() && MonoSingleton<Info_Manager>.instance.Quest.GetQuestState() != Info_Quest.EQUESTCLEAR_STATE.ECOMPLETEALL)
                    Quest_Popup.OpenQuestPopup();
            }
            else if (_tmpType == PanelBase.EPANEL_TYPE.HOME && Quest_Popup.CheckActive())
            {
                // Any other panel of HOME type closes the quest popup if it is showing; panels of
                // other types leave it unchanged.
                Quest_Popup.ClosePopup();
            }
        }
    }
	#endregion
}
