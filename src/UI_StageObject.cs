using UnityEngine;
using System.Collections.Generic;

using SRNet;


/// <summary>
/// Tile for one campaign stage; it decides the stage's clear state from stored clear info and hands
/// display data to its own stage icon.
/// </summary>
public class UI_StageObject : cUIScrollListBase
{
	//------------------------------------------------------------------------
	public enum ESTAGE_STATE : byte
	{
		NONECLEAR = 0,			//	스테이지 클리어가 안된 상태.
		CLEAR,					//	클리어....
		NOWSTAGE,				//	진행 중인 스테이지.
		NEED_NORMAL_CLEAR,		//	(영웅모드에서 사용, 노멀모드를 클리어해야 함)
	};

	//----------------------------------------------------------------------------
	[SerializeField]	MLButtonTag _naviTag;				// Tutorial


	//	재사용 멤버 변수.
	Transform	trans_This;			//	이 Object 에 트랜스폼.
	UI_StageIcon _uiStageIcon;


	//	인스턴스가 가지고 있는 단일 멤비 변수들.
	Def.EGAME_MODE_TYPE	_eGameMode;
	int					StagePID;
	int					iStageNum;				//	현재 몇번째 스테이지 연출상 몇번째에 위치해 있는지 나타냄.

	/// <summary>
	/// Reset to NONECLEAR on every SetStageIcon call, because tiles are reused across chapters and
	/// modes.
	/// </summary>
	ESTAGE_STATE	eThisStageStage = ESTAGE_STATE.NONECLEAR;


	void OnDestroy()
	{
		_naviTag = null;

		trans_This = null;
		_uiStageIcon = null;
	}

	/// <summary>
	/// Must run before SetStageIcon, SetState or SetCurrentStageEfx, since all of them use the icon
	/// created here.
	/// </summary>
	public void	InitObjects( int stageNum, GameObject prefabStageIcon )
	{
		iStageNum = stageNum;


		//	이 인스턴스에 재사용할 멤버 초기화.
		trans_This = base.transform;
		GameObject stageIcon = GameObject.Instantiate(prefabStageIcon) as GameObject;
		stageIcon.name = prefabStageIcon.name;
		
		_uiStageIcon = stageIcon.GetComponent<UI_StageIcon>();
		// The icon is given this tile's transform and the tutorial tag, so icon clicks and
		// tutorial notifications route back through this tile.
		_uiStageIcon.InitObject(trans_This, _naviTag);
	}

	//--------------------------------------------------------------------------------------------------
	//	모드와 상관없이 스테이지 이미지, 스테이지 별, 소환석 여부는 설정함.
	//	별 개수는 나타내는 기준은 Stage PID.
	//--------------------------------------------------------------------------------------------------
	public void SetStageIcon(Def.EGAME_MODE_TYPE gameMode, int chapterNum, ref Info_Map.Master_Stage stageInfo, bool hiddenStage)
	{
		//	타일 재사용.
		//	stageInfo.iPID 가지고 있는 값을 기준으로 스테이지의 스프라이트 결정.
		//	현재 진행 중인 모드의 정보를 가지고 별 갯수까지 설정.

		//	상태 지정 및 소환석 문제는 진행상태에 따른 다름. 
		//	일반 모드일 때 마지막 PID 까지 클리어를 했을 때 다음 스테이지는 현재 진행 중인 것으로 간주.
		//	영웅 모드에서 마지막 PID 까지 클리어를 했을 때 현재 진행 중인 챕터의 영웅 모드는 이미 클리어 된것.


		//	현재 진행 중인 스테이지.
		_eGameMode = gameMode;
		StagePID = stageInfo.iPID;

		// A record with iStage_PID 0 means no clear info exists for this stage in this mode.
		SStageState stageClearState = MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(StagePID, gameMode);
		byte stageStarCount = 0;				//	Stage 별 개수.
		// -1 is kept for normal mode; heroic mode overwrites it with 3 for the current stage or
		// with the stored clear count.
		int stageEnterCount = -1;				//	Stage 입장카운트 영웅모드에서만 초기화.
		eThisStageStage = ESTAGE_STATE.NONECLEAR;


		//	스테이지 클리어 정보가 없는 경우.
		if (stageClearState.iStage_PID == 0)
		{
			// In normal mode only the stage right after the last cleared PID becomes NOWSTAGE;
			// every other uncleared stage stays NONECLEAR.
			if (gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
			{
				//	마지막으로 클리어한 스테이지.
				int lastClearStagePID = MonoSingleton<Info_Manager>.instance.Map.GetLastClearStagePID(gameMode);
				int currentStagePid = MonoSingleton<Info_Manager>.instance.Map.GetNextStagePID(gameMode, lastClearStagePID);
				if (StagePID == currentStagePid)
				{
					//	진행 중인 스테이지로 간주.
					eThisStageStage = ESTAGE_STATE.NOWSTAGE;
				}
			}
			else if(gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
			{
				//	영웅모드를 진행 중인 상황이라면 적어도 이 스테이지 전에 노멀 모드는 클리어 한 상태.
				SStageState prevStageState = MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(StagePID, Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
				// Heroic mode opens a stage only once its normal version is cleared, and otherwise
				// marks it NEED_NORMAL_CLEAR.
				if (prevStageState.iStage_PID != 0)
				{
					//	영웅모드에서 이전 스테이지 확인 하는 구문 추가함. RTT : 1226
					bool prevStageCleared = true;
					int preStagePID = MonoSingleton<Info_Manager>.instance.Map.GetPrevStagePID(StagePID, gameMode);
					// A previous PID of 0 is treated as the first stage, so nothing earlier has to
					// be cleared.
					if (preStagePID != 0)
					{
						SStageState preStageState = MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(preStagePID, gameMode);
						if (preStageState.iStage_PID == 0)
						{
							prevStageCleared = false;
						}
					}

					if (prevStageCleared)
					{
						eThisStageStage = ESTAGE_STATE.NOWSTAGE;
						stageEnterCount = 3;							//	입장카운트는 3회 될 것임.
					}

				}
				else
				{
					eThisStageStage = ESTAGE_STATE.NEED_NORMAL_CLEAR;
				}
			}
		}
		else
		{
			//	진행 중인 챕터 클리어 처리 영웅 모드일 때 별 하트 클리어 갯수를 카운트까지.
			if (gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
				stageEnterCount = stageClearState.byClear_Count;

			// Star and entry counts come only from an existing clear record.
			stageStarCount = stageClearState.byStar_Count;
			eThisStageStage = ESTAGE_STATE.CLEAR;
		}
		
		//	모드에 따른 세팅 정보를 스테이지와 스타일에 모두 적용한다.
		_uiStageIcon.SetStageData(gameMode, chapterNum, iStageNum, stageStarCount, stageEnterCount, hiddenStage, OnClickStage);

		_uiStageIcon.SetState( eThisStageStage );

		// Only the first summon-stone item in the reward list is shown; if there is none, Find
		// returns the type's default value.
		List<Info_Item.Master_Item> reward = stageInfo.Reward.Get_RewardItemData(false);
        
        Info_Item.Master_Item stone = reward.Find((Info_Item.Master_Item item) => {
            return item.ItemType == Info_Item.EITEM_TYPE.SUMMON_STONE;
        });

		_uiStageIcon.SetStoneData(ref stone);
	}

	void FindSummonStone(ref List<int> rewardItem)
	{
	}


	/// <summary>
	/// 스테이지 상태를 설정 합니다.
	/// </summary>
	/// <param name="state">상태.</param>
	public void	SetState(ESTAGE_STATE state)
	{
		_uiStageIcon.SetState(state);
	}

	/// <summary>
	/// 현재 스테이지에 이펙트를 온 오프 합니다.
	/// </summary>
	/// <param name="bOn">On 시작.</param>
	public void	SetCurrentStageEfx(bool bOn)
	{
		_uiStageIcon.SetCurrentStageEfx(bOn);
	}

	/// <summary>
	/// 다음 요청하는 스테이지에 필요한 Stage PID 스테이지 패킷을 위해서.
	/// </summary>
	/// <returns>The stage timeid.</returns>
	public int GetStagePID()
	{
		return StagePID;
	}

	/// <summary>
	/// Clicking the tile and clicking the icon both go through OnClickStage; the tutorial tag is
	/// notified only after that.
	/// </summary>
	void OnClick()
	{
		OnClickStage();

		if (_uiStageIcon != null)
		{
			_uiStageIcon.NotifyNaviTabClicked();
		}
	}


	//클릭해서 스테이지 정보 팝업창으로 이동.
	void OnClickStage()
	{
		// The test flag bStage_All_Open skips every lock check, so any stage can be opened.
		if (MonoSingleton<Info_Manager>.instance.Test.bStage_All_Open == false)
		{
			//	열리지 않은 스테이지 클릭시.
			if (eThisStageStage == ESTAGE_STATE.NONECLEAR)
			{
				//	열리지 않은 스테이지 클릭 클릭시.
				if (_eGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
				{
					SStageState prevStageState = MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(StagePID, Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
					if (prevStageState.iStage_PID == 0)
					{
						MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg37", 0.5f);
					}
				}
				// A NONECLEAR stage never opens; a toast shows only when the heroic stage also
				// lacks its normal clear.
				return;
			}
			else if(eThisStageStage == ESTAGE_STATE.NEED_NORMAL_CLEAR)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg37", 0.5f);
				return;
			}
		}
		// The chapter index is saved before the popup opens so the adventure screen can come back
		// to the same chapter.
		UI_Adventure_Manager.SaveCurrentChapterIndex();
		MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.OpenStageInfoPopup( StagePID, _eGameMode);
        
	}
}
