/*
 * Attaches the analytics, session and LiveOps components to this object when it wakes, and wraps
 * them for the rest of the game. Most of the code schedules and cancels local push notifications:
 * each category has an enable flag, a Send method that works out a delay in seconds from game
 * state, and a numeric id from LocalPushIntendedUse that LiveOps uses to replace or cancel it.
 * Every scheduling call passes through SendLocalPush, which drops pushes landing between 21:00 and
 * 08:00 when night push is off. It also records in PlayerPrefs whether each category's push falls
 * at night, so SetNightPushEnable(false) can cancel those later. The InAppActivity methods turn
 * stage results and event rewards into key and parameter strings for adbrixBase. Awake must run
 * before any other member, since they all use the components it creates.
 */
using UnityEngine;

public class IGAW_Manager : MonoSingleton<IGAW_Manager>
{
	// PlayerPrefsKey

	// 야간 미접속 체크 유무
	private const string PlayerPrefsKey_NightPush_Stamina = "NightLocaPushStamina";
	private const string PlayerPrefsKey_NightPush_ClearTicket = "NightLocaPushClearTicket";
	private const string PlayerPrefsKey_NightPush_SkillPoint = "NightLocaPushSkillPoint";
	private const string PlayerPrefsKey_NightPush_Explore = "NightLocaPushExplore";
	private const string PlayerPrefsKey_NightPush_DailyStamina = "NightLocaPushDailyStamina";
	private const string PlayerPrefsKey_NightPush_ArenaReward = "NightLocaPushArenaReward";
	private const string PlayerPrefsKey_NightPush_ArenaCount = "NightLocaPushArenaCount";
	private const string PlayerPrefsKey_NightPush_FreeSummonCreature = "NightLocaPushFreeSummonCreature";
	private const string PlayerPrefsKey_RouletteTimeBonusMax = "NightLocaPushRouletteTimeBonusMax";

	/// <summary>
	/// The values are the notification ids handed to liveOpsBase, so a new push of the same id is
	/// the same slot. CancelExplorePush and CancelDailyStaminaPush loop over ids 4 to 8 and 9 to
	/// 11, so those members must stay consecutive.
	/// </summary>
	private enum LocalPushIntendedUse
	{
		STAMINA = 1,             // 스태미나 1
		CLEAR_TICKET = 2,       // 청소권 2
		SKILL_POINT = 3,         // 스킬 포인트 3
		EXPLORE_FARM_1 = 4,     // 탐색 농장 4
		EXPLORE_FARM_2,         // 탐색 농장 5
		EXPLORE_FARM_3,         // 탐색 농장 6
		EXPLORE_FARM_4,         // 탐색 농장 7
		EXPLORE_FARM_5,         // 탐색 농장 8
		DAILY_STAMINA_1,        // 매일 접속 12시, 18시, 21시 9
		DAILY_STAMINA_2,        // 이하 동일 10
		DAILY_STAMINA_3,        // 이하 동일 11
		ARENA_REWARD = 12,      // 전장 보상 12
		ARENA_COUNT = 13,       // 전장 입장 횟수 확인 13
		FREE_SUMMON_CREATURE = 14,		// 생명체 소환 무료 소환 14
		ROULETTE_TIMEBOUNS_FULL = 15,   // 돌림판 시간 보너스 충전 Full 15
		LOCAL_PUSH_MAX,         // Max Count
	}

	public IGAW_Key igaworksKey;

	private IGAW_Android_Common igawCommon;
	[HideInInspector]
	public IGAW_Adbrix_Base adbrixBase;
	[HideInInspector]
	public IGAW_LiveOps_Base liveOpsBase;

	/// <summary>
	/// Set to true only by ShowNoticePopup.
	/// </summary>
	public bool bFirstInLobby = false;

	/// <summary>
	/// All flags start true and stay true until EnablePushInit or the setters below change them.
	/// EnablePushInit leaves the explore and arena reward flags as they are.
	/// </summary>
	private bool bNightPushEnable_KoreaOnly = true;
	private bool bStaminaPushEnable = true;
	private bool bClearTicketPushEnable = true;
	private bool bSkillPointPushEnable = true;
	private bool bExplorePushEnable = true;
	private bool bDailyStaminaEnable = true;
	private bool bArenaReardPushEnable = true;
	private bool bArenaCountPushEnable = true;
	private bool bFreeSummonCreaturePushEnable = true;
	public bool bRouletteTimeBonusMaxPushEnable = true;

	/// <summary>
	/// Components are added in order, and common Init runs before the Adbrix and LiveOps Init
	/// calls. The concrete Adbrix and LiveOps types added here are the UnityEditor variants.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		DontDestroyOnLoad(this);

		igaworksKey = new IGAW_Key();

		igawCommon = gameObject.AddComponent<IGAW_Android_Common>();
		igawCommon.Init();

		adbrixBase = gameObject.AddComponent<IGAW_Adbrix_UnityEditor>();
		liveOpsBase = gameObject.AddComponent<IGAW_LiveOps_UnityEditor>();

		adbrixBase.Init();
		liveOpsBase.Init();
	}

	public void IgawCommonEndSession()
	{
		igawCommon.EndSession();
	}

	/// <summary>
	/// Releases the key object first, then drops the component references; any later call into this
	/// instance would dereference null.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();

		if (igaworksKey != null)
		{
			igaworksKey.OnDestroy();
			igaworksKey = null;
		}

		igawCommon = null;
		adbrixBase = null;
		liveOpsBase = null;
	}

	public void ShowNoticePopup()
	{
		liveOpsBase.ShowPopup("popup");
		bFirstInLobby = true;
	}

	/// <summary>
	/// Copies the saved option set into the flags and turns push on or off through LiveOps as a
	/// whole. The night setting goes to LiveOps as targeting data in the form "True" or "False".
	/// </summary>
	public void EnablePushInit( Info_Option infoOption)
	{
		liveOpsBase.PushOnOff(infoOption.UI_enablePush);
		bNightPushEnable_KoreaOnly = infoOption.isEnableNightPushOnlyKorea;
		bStaminaPushEnable = infoOption.isEnableStaminaMaxPush;
		bClearTicketPushEnable = infoOption.isEnableClearTicketPush;
		bSkillPointPushEnable = infoOption.isEnableSkillPointPush;
		bDailyStaminaEnable = infoOption.isEnableDailyStaminaPush;
		bArenaCountPushEnable = infoOption.isEnableArenaCountPush;
		bFreeSummonCreaturePushEnable = infoOption.isEnableFreeSummonCreasture;
		bRouletteTimeBonusMaxPushEnable = infoOption.isEnableRouletteTimeBonusMaxPush;
		liveOpsBase.SetTargetingData("NightPushEnabled", bNightPushEnable_KoreaOnly.ToString());
	}

	public void PushEnable(bool enable)
	{
		liveOpsBase.PushOnOff(enable);
	}

	/// <summary>
	/// Unlike the other setters, this one does not skip when the value is unchanged, so turning
	/// night push off twice reruns the cancel pass.
	/// </summary>
	public void SetNightPushEnable(bool enable)
	{
		bNightPushEnable_KoreaOnly = enable;
		liveOpsBase.SetTargetingData("NightPushEnabled", bNightPushEnable_KoreaOnly.ToString());
		Debug.Log("local push 야간푸시 : " + bNightPushEnable_KoreaOnly.ToString());
		// 해당 설정으로 세팅하고 설정을 끄면 로컬 푸시를 다 날린다.
		if (!bNightPushEnable_KoreaOnly)
		{
			// Only categories whose last scheduled push was flagged as night are cancelled;
			// daytime pushes stay queued.
			int isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_NightPush_Stamina, 0);
			if (isNighttime == 1)
			{
				CancelLocalPush(LocalPushIntendedUse.STAMINA);
			}

			isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_NightPush_SkillPoint, 0);
			if (isNighttime == 1)
			{
				CancelLocalPush(LocalPushIntendedUse.SKILL_POINT);
			}

			isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_NightPush_ClearTicket, 0);
			if (isNighttime == 1)
			{
				CancelLocalPush(LocalPushIntendedUse.CLEAR_TICKET);
			}

			isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_NightPush_ArenaReward, 0);
			if (isNighttime == 1)
			{
				CancelLocalPush(LocalPushIntendedUse.ARENA_REWARD);
			}

			isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_NightPush_ArenaCount, 0);
			if (isNighttime == 1)
			{
				CancelLocalPush(LocalPushIntendedUse.ARENA_COUNT);
			}

			isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_NightPush_FreeSummonCreature, 0);
			if (isNighttime == 1)
			{
				CancelLocalPush(LocalPushIntendedUse.FREE_SUMMON_CREATURE);
			}

			isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_RouletteTimeBonusMax, 0);
			if (isNighttime == 1)
			{
				CancelLocalPush(LocalPushIntendedUse.ROULETTE_TIMEBOUNS_FULL);
			}

			// The explore flag is shared by all five farm slots, so a single night flag cancels
			// all five ids.
			isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_NightPush_Explore, 0);
			if (isNighttime == 1)
			{
				CancelExplorePush();
			}

			isNighttime = PlayerPrefs.GetInt(PlayerPrefsKey_NightPush_DailyStamina, 0);
			if (isNighttime == 1)
			{
				CancelDailyStaminaPush();
			}
		}
	}

	/// <summary>
	/// Each of these setters does nothing when the value is unchanged and cancels the queued push
	/// only on a change to false. Turning a category back on schedules nothing; the next Send call
	/// does that.
	/// </summary>
	public void SetStaminaLocalPushEnable(bool enable)
	{
		if (bStaminaPushEnable == enable) return;

		bStaminaPushEnable = enable;
		Debug.Log("OptionTest igaw bStaminaPushEnable : " + bStaminaPushEnable.ToString());

		if (!bStaminaPushEnable)
		{
			liveOpsBase.CancelLocalPush((int)LocalPushIntendedUse.STAMINA);
		}
	}

	public void SetClearTicketLocalPushEnable(bool enable)
	{
		if (bClearTicketPushEnable == enable) return;

		bClearTicketPushEnable = enable;
		Debug.Log("OptionTest igaw bClearTicketPushEnable : " + bClearTicketPushEnable.ToString());

		if (!bClearTicketPushEnable)
		{
			liveOpsBase.CancelLocalPush((int)LocalPushIntendedUse.CLEAR_TICKET);
		}
	}

	public void SetSkillPointLocalPushEnable(bool enable)
	{
		if (bSkillPointPushEnable == enable) return;

		bSkillPointPushEnable = enable;
		Debug.Log("OptionTest igaw bSkillPointPushEnable : " + bSkillPointPushEnable.ToString());

		if (!bSkillPointPushEnable)
		{
			liveOpsBase.CancelLocalPush((int)LocalPushIntendedUse.SKILL_POINT);
		}
	}

	public void SetExplorePushEnable(bool enable)
	{
		if (bExplorePushEnable == enable) return;

		bExplorePushEnable = enable;

		if (!bExplorePushEnable)
		{
			CancelExplorePush();
		}
	}

	public void SetDailyStaminaPushEnable(bool enable)
	{
		if (bDailyStaminaEnable == enable) return;

		bDailyStaminaEnable = enable;
		Debug.Log("OptionTest igaw bDailyStaminaEnable : " + bDailyStaminaEnable.ToString());

		if (!bDailyStaminaEnable)
		{
			CancelDailyStaminaPush();
		}
	}

	public void SetArenaRewardPushEnable(bool enable)
	{
		if (bArenaReardPushEnable == enable) return;

		bArenaReardPushEnable = enable;

		if (!bArenaReardPushEnable)
		{
			liveOpsBase.CancelLocalPush((int)LocalPushIntendedUse.ARENA_REWARD);
		}
	}

	public void SetArenaCountPushEnable(bool enable)
	{
		if (bArenaCountPushEnable == enable) return;

		bArenaCountPushEnable = enable;

		if (!bArenaCountPushEnable)
		{
			liveOpsBase.CancelLocalPush((int)LocalPushIntendedUse.ARENA_COUNT);
		}
	}

	public void SetFreeSummonCreaturePushEnable(bool enable)
	{
		if (bFreeSummonCreaturePushEnable == enable) return;

		bFreeSummonCreaturePushEnable = enable;

		if(!bFreeSummonCreaturePushEnable)
		{
			liveOpsBase.CancelLocalPush( (int)LocalPushIntendedUse.FREE_SUMMON_CREATURE );
		}
	}

	/// <summary>
	/// 돌림판 시간 보너스 충전 Full 푸쉬 설정.
	/// </summary>
	/// <param name="enable"></param>
	public void SetRouletteTimeBonusMaxPushEnable(bool enable)
	{
		// 변경 없으면 처리 X.
		if (bRouletteTimeBonusMaxPushEnable == enable) return;

		bRouletteTimeBonusMaxPushEnable = enable;

		if(false == bRouletteTimeBonusMaxPushEnable)
		{
			liveOpsBase.CancelLocalPush((int)LocalPushIntendedUse.ROULETTE_TIMEBOUNS_FULL);
		}
	}

	/// <summary>
	/// Maps a push id to its PlayerPrefs key and saves at once. Push ids with no matching case
	/// write nothing, though Save still runs.
	/// </summary>
	private void SetNightPushPlayerPrefs( LocalPushIntendedUse pushType, bool isNighttime )
	{
		int isNight = isNighttime == true ? 1 : 0;
		switch( pushType )
		{
		case LocalPushIntendedUse.STAMINA:
			PlayerPrefs.SetInt(PlayerPrefsKey_NightPush_Stamina, isNight);
			break;
		case LocalPushIntendedUse.CLEAR_TICKET:
			PlayerPrefs.SetInt(PlayerPrefsKey_NightPush_ClearTicket, isNight);
			break;
		case LocalPushIntendedUse.SKILL_POINT:
			PlayerPrefs.SetInt(PlayerPrefsKey_NightPush_SkillPoint, isNight);
			break;
		case LocalPushIntendedUse.EXPLORE_FARM_1:
		case LocalPushIntendedUse.EXPLORE_FARM_2:
		case LocalPushIntendedUse.EXPLORE_FARM_3:
		case LocalPushIntendedUse.EXPLORE_FARM_4:
		case LocalPushIntendedUse.EXPLORE_FARM_5:
			// The five explore slots share one key, and so do the three daily stamina ids, so the
			// last write wins. For example, with night push on, DAILY_STAMINA_3 at 21:00:10 is
			// written last and leaves the daily key at 1.
			PlayerPrefs.SetInt(PlayerPrefsKey_NightPush_Explore, isNight);
			break;
		case LocalPushIntendedUse.DAILY_STAMINA_1:
		case LocalPushIntendedUse.DAILY_STAMINA_2:
		case LocalPushIntendedUse.DAILY_STAMINA_3:
			PlayerPrefs.SetInt(PlayerPrefsKey_NightPush_DailyStamina, isNight);
			break;
		case LocalPushIntendedUse.ARENA_REWARD:
			PlayerPrefs.SetInt(PlayerPrefsKey_NightPush_ArenaReward, isNight);
			break;
		case LocalPushIntendedUse.ARENA_COUNT:
			PlayerPrefs.SetInt(PlayerPrefsKey_NightPush_ArenaCount, isNight);
			break;
		case LocalPushIntendedUse.FREE_SUMMON_CREATURE:
			PlayerPrefs.SetInt(PlayerPrefsKey_NightPush_FreeSummonCreature, isNight);
			break;
		case LocalPushIntendedUse.ROULETTE_TIMEBOUNS_FULL:
			PlayerPrefs.SetInt(PlayerPrefsKey_RouletteTimeBonusMax, isNight);
			break;
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Uses the device clock plus the delay. For example, at 20:30 with a delay of 3600 the push
	/// lands at 21:30, so this returns true; any hour from 8 to 20 gives false.
	/// </summary>
	private bool CalculateNightTime(int delaySecond)
	{
		System.DateTime time = System.DateTime.Now.AddSeconds(delaySecond);
		if (time.Hour >= 21 || time.Hour < 8)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Single entry point for scheduling; _text is a string table key resolved here.
	/// </summary>
	private void SendLocalPush(string _text, int delaySecond, LocalPushIntendedUse id)
	{
		Debug.Log("local push pushType : " + id.ToString() + " delaySecond : " + delaySecond.ToString());
		// A delay of zero or less schedules nothing and leaves both the night flag and any queued
		// push with this id untouched.
		if(delaySecond > 0)
		{
			// 야간시간 체크 21시 이후 또는 오전 8시 전인가?
			bool isNighttime = CalculateNightTime(delaySecond);
			// With night push off, a night push is dropped before its PlayerPrefs flag is written,
			// so the flag keeps its previous value.
			if (!bNightPushEnable_KoreaOnly && isNighttime)
			{
				return;
			}

			if (bNightPushEnable_KoreaOnly && isNighttime)
			{
				SetNightPushPlayerPrefs( id, true );			
			}
			else
			{
				SetNightPushPlayerPrefs(id, false);
			}
			
			// The id doubles as the LiveOps notification id, so scheduling again for the same
			// category replaces the earlier push.
			string strText = Info_Manager.instance.String.GetString(_text);
			liveOpsBase.SendLocalPush( delaySecond, strText, (int)id, false);
		}
	}

	private void CancelLocalPush(LocalPushIntendedUse id)
	{
		liveOpsBase.CancelLocalPush((int)id);
	}

	/// <summary>
	/// Formats now plus the delay as a local timestamp. For example, a delay of 90 at 10:00:00
	/// gives a string ending in 100130.
	/// </summary>
	private string CalDelaySecondToDate(int delaySecond)
	{
		System.DateTime nowTime = System.DateTime.Now;
		string sendTime = nowTime.AddSeconds(delaySecond).ToString("yyyyMMddHHmmss");
		return sendTime;
	}

	/// <summary>
	/// Only runs for a logged-in user, meaning a non-zero user number. It covers six categories;
	/// explore, arena reward and free summon pushes are scheduled elsewhere.
	/// </summary>
	public void SendAllLocalPush()
	{
		if(Info_Manager.instance.User.sUser.lUserNo != 0)
		{
			Debug.Log("Send All Local Push");

			SendStaminaLocaPush();
			SendClearTicketLocaPush();
			SendSkillPointLocalPush();
			SendDailyStaminaLocalPush();
			SendArenaCountLocalPush();
			SendRouletteTimeBonusMaxLocalPush();
		}
	}

	/// <summary>
	/// Schedules the push for when stamina reaches its cap, or cancels it if stamina is already at
	/// or above the cap.
	/// </summary>
	private void SendStaminaLocaPush()
	{
		if (bStaminaPushEnable == false)
		{
			return;
		}

		Info_User.SUser userInfo = Info_Manager.instance.User.sUser;
		int level = Info_Manager.instance.User.GetLevel();
		int addedStamina = 0;
		// The cap is 60 at level 1 and level plus 60 otherwise. For example, level 10 with 50
		// stamina gives 20 points still to regain.
		if (level == 1)			// 초기 스테미나는 60 고정이므로
			addedStamina = 60 - userInfo.Stamina;		// 임시처리
		else
			addedStamina = level + 60 - userInfo.Stamina; // 최초 스테미나 지급량은 레벨 만큼 지급

		if (addedStamina <= 0)
		{
			CancelLocalPush(LocalPushIntendedUse.STAMINA);
			return;
		}

		System.TimeSpan remainTime = TimeManager.instance.GetTime(TimeWork.ETIME_KEY.STAMINA);
		// The stamina timer covers the next point, and each later point takes 240 seconds. For
		// example, 20 missing points with 100 s left gives 100 + 19 * 240 = 4660 s.
		int remainTickIncreseByStamina = (addedStamina - 1) * 240;
		int remainTickIncreseByRemainTime = (int)remainTime.TotalSeconds + remainTickIncreseByStamina;
		SendLocalPush("Local_Push1", remainTickIncreseByRemainTime, LocalPushIntendedUse.STAMINA);
	}

	/// <summary>
	/// Same pattern as stamina, with the cap and refill interval read from the user's clear ticket
	/// data.
	/// </summary>
	private void SendClearTicketLocaPush()
	{
		if (bClearTicketPushEnable == false)
		{
			return;
		}

		Info_VIP.Master_VIP vipInfo = Info_Manager.instance.VIP.GetVIPInfo();
		// Unlimited VIP use returns without cancelling any push queued earlier.
		if (vipInfo.bTF_Use_Clearticket_Unlimited)
		{
			return;
		}

		int maxClearTicket = Info_Manager.instance.User.sClearTicket.m_iMaxClearTicket;
		int currentTicket = Info_Manager.instance.User.sClearTicket.m_iClearTicket;
		long clearTickRefreshDelay = Info_Manager.instance.User.sClearTicket.m_lClearTicketRefreshDelay;

		int addedTicket = maxClearTicket - currentTicket;
		if (addedTicket <= 0)
		{
			CancelLocalPush(LocalPushIntendedUse.CLEAR_TICKET);
			return;
		}

		System.TimeSpan remainTime = TimeManager.instance.GetTime(TimeWork.ETIME_KEY.CLEARTICKET);
		// The refill delay is a long cast to int. For example, 3 missing tickets, a 600 s delay
		// and 50 s left give 50 + 2 * 600 = 1250 s.
		int remainTickIncreseByTicket = (addedTicket - 1) * (int)clearTickRefreshDelay;
		int remainTickIncreseByRemainTime = (int)remainTime.TotalSeconds + remainTickIncreseByTicket;
		SendLocalPush("Local_Push2", remainTickIncreseByRemainTime, LocalPushIntendedUse.CLEAR_TICKET);
	}

	/// <summary>
	/// The cap comes from the VIP table, and each point after the current timer takes 300 seconds.
	/// </summary>
	private void SendSkillPointLocalPush()
	{
		if (bSkillPointPushEnable == false)
		{
			return;
		}

		// 레벨 7 미만 유저는 스킬 포인트 기능을 사용할 수 없으므로 처리 중단
		if (Info_Manager.instance.User.GetLevel() < 7)
		{
			return;
		}

		// 스킬 포인트 정보
		int VIP_MaxSkillPoint = Info_Manager.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT);
		int UserSkillPoint = Info_Manager.instance.User.sUser.SkillPoint;
		int addedSkillPoint = VIP_MaxSkillPoint - UserSkillPoint;

		if (addedSkillPoint <= 0)
		{
			CancelLocalPush(LocalPushIntendedUse.SKILL_POINT);
			return;
		}

		System.TimeSpan remainTime = TimeManager.instance.GetTime(TimeWork.ETIME_KEY.SKILLPOINT);
		// For example, a cap of 20 with 17 points and 30 s left gives 30 + 2 * 300 = 630 s.
		int remainTickIncreseBySkillPoint = (addedSkillPoint - 1) * 300;
		int remainTickIncreseByRemainTime = (int)remainTime.TotalSeconds + remainTickIncreseBySkillPoint;
		SendLocalPush("Local_Push3", remainTickIncreseByRemainTime, LocalPushIntendedUse.SKILL_POINT);
	}

	/// <summary>
	/// 룰렛 시간보너스가 MAX까지 도달할 때의 남은 시간 로컬 푸쉬.
	/// </summary>
	public void SendRouletteTimeBonusMaxLocalPush()
	{
		// 로컬 푸쉬 비활성 상황이면 처리 X.
		if( false == bRouletteTimeBonusMaxPushEnable ) return;


		// The cap is 2 time bonuses. For example, a count of 0 leaves 2 to fill: the timer's
		// remaining seconds plus 1 * 18000.
		int leftTimeBonusCount = ( 2 - MonoSingleton<Info_Manager>.instance.User.sUser.iRoulette_TimeBonusCount );

		// 이미 다 채웠으면 처리 X, 이미 다 채웠는데 로컬 푸쉬가 존재할 일이 없으므로.
		if (0 >= leftTimeBonusCount)
		{
			CancelLocalPush(LocalPushIntendedUse.ROULETTE_TIMEBOUNS_FULL);
			return;
		}
		System.TimeSpan remainTime = TimeManager.instance.GetTime(TimeWork.ETIME_KEY.ROULETTE_TIMEBONUS);
		int remainTickIncreseByTimeBonus = (leftTimeBonusCount - 1) * 18000;
		int sendRemainTickIncreaseByRemainTime = (int)remainTime.TotalSeconds + remainTickIncreseByTimeBonus;
		SendLocalPush("Local_Push9", sendRemainTickIncreaseByRemainTime, LocalPushIntendedUse.ROULETTE_TIMEBOUNS_FULL);
	}

	/// <summary>
	/// Slots 0 to 4 map to the five farm ids; any other slot number schedules nothing.
	/// </summary>
	private void SendExploreLocalPush(int exploreSlotNum, int delayHour)
	{
		if (bExplorePushEnable == false)
		{
			return;
		}

		LocalPushIntendedUse intendedUse = 0;
		switch (exploreSlotNum)
		{
		case 0:
			intendedUse = LocalPushIntendedUse.EXPLORE_FARM_1;
			break;
		case 1:
			intendedUse = LocalPushIntendedUse.EXPLORE_FARM_2;
			break;
		case 2:
			intendedUse = LocalPushIntendedUse.EXPLORE_FARM_3;
			break;
		case 3:
			intendedUse = LocalPushIntendedUse.EXPLORE_FARM_4;
			break;
		case 4:
			intendedUse = LocalPushIntendedUse.EXPLORE_FARM_5;
			break;
		default:
			return;
		}

		// Whole hours to seconds, so 2 becomes 7200.
		int remainDelayTime = (delayHour * 60) * 60;
		SendLocalPush("Local_Push4", remainDelayTime, intendedUse);
	}

	/// <summary>
	/// Keeps three daily pushes queued at 12:00, 18:00 and 21:00:10. Each target is today if it is
	/// still ahead and tomorrow otherwise, so every delay is positive.
	/// </summary>
	private void SendDailyStaminaLocalPush()
	{
		if (bDailyStaminaEnable == false)
		{
			return;
		}

		System.DateTime currentTime = System.DateTime.Now;
		System.DateTime nextDayTime = currentTime.AddDays(1);

		int delayTime = 0;
		// For example, at 15:00 the second branch gives 12:00 tomorrow (75600 s), 18:00 today
		// (10800 s) and 21:00:10 today (21610 s).
		if (currentTime.Hour < 12)
		{
			System.DateTime targetTime = new System.DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 12, 0, 0);
			System.TimeSpan local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_1);

			targetTime = new System.DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 18, 0, 0);
			local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_2);

			// The hour here is 21, so CalculateNightTime always sees it as night. With night push
			// off, this third push is never scheduled.
			targetTime = new System.DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 21, 0, 10);
			local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_3);
		}
		else if (currentTime.Hour < 18)
		{
			// Building the date from AddDays(1) carries month and year rollover, for example from
			// the last day of a month to the 1st.
			System.DateTime targetTime = new System.DateTime(nextDayTime.Year, nextDayTime.Month, nextDayTime.Day, 12, 0, 0);
			System.TimeSpan local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_1);

			targetTime = new System.DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 18, 0, 0);
			local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_2);

			targetTime = new System.DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 21, 0, 10);
			local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_3);
		}
		else if (currentTime.Hour < 21)
		{
			System.DateTime targetTime = new System.DateTime(nextDayTime.Year, nextDayTime.Month, nextDayTime.Day, 12, 0, 0);
			System.TimeSpan local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_1);

			targetTime = new System.DateTime(nextDayTime.Year, nextDayTime.Month, nextDayTime.Day, 18, 0, 0);
			local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_2);

			targetTime = new System.DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 21, 0, 10);
			local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_3);
		}
		else
		{
			System.DateTime targetTime = new System.DateTime(nextDayTime.Year, nextDayTime.Month, nextDayTime.Day, 12, 0, 0);
			System.TimeSpan local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_1);

			targetTime = new System.DateTime(nextDayTime.Year, nextDayTime.Month, nextDayTime.Day, 18, 0, 0);
			local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_2);

			targetTime = new System.DateTime(nextDayTime.Year, nextDayTime.Month, nextDayTime.Day, 21, 0, 10);
			local = targetTime - currentTime;
			delayTime = (int)local.TotalSeconds;									// 커맨드에 delayTime을 설정
			SendLocalPush("Local_Push5", delayTime, LocalPushIntendedUse.DAILY_STAMINA_3);
		}

	}

	/// <summary>
	/// Only for level 10 and above. It targets 21:00:10 today, or tomorrow once the hour is 21 or
	/// later.
	/// </summary>
	private void SendArenaRewardLocalPush()
	{
		if (bArenaReardPushEnable == false)
		{
			return;
		}

		if (Info_Manager.instance.User.GetLevel() < 10)
		{
			return;
		}

		System.DateTime currentTime = System.DateTime.Now;
		System.DateTime nextDayTime = currentTime.AddDays(1);
		int delayTime = 0;
		// That target always falls in the night window, so with night push off SendLocalPush drops
		// it.
		if (currentTime.Hour < 21)
		{
			System.DateTime targetTime = new System.DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 21, 0, 10);
			System.TimeSpan rTime = targetTime - currentTime;
			delayTime = (int)rTime.TotalSeconds;					// 커맨드에 delayTime을 설정
		}
		else
		{
			System.DateTime targetTime = new System.DateTime(nextDayTime.Year, nextDayTime.Month, nextDayTime.Day, 21, 0, 10);
			System.TimeSpan rTime = targetTime - currentTime;
			delayTime = (int)rTime.TotalSeconds;					// 커맨드에 delayTime을 설정
		}

		SendLocalPush("Local_Push6", delayTime, LocalPushIntendedUse.ARENA_REWARD);
	}

	/// <summary>
	/// Schedules for when the arena count is back to 5. At 5 or more, nothing is scheduled or
	/// cancelled.
	/// </summary>
	public void SendArenaCountLocalPush()
	{
		if (bArenaCountPushEnable == false)
		{
			return;
		}

		Info_Arena pInfo_Arena = Info_Manager.instance.Arena;
		if (5 > pInfo_Arena.ArenaCount)
		{
			// The refill time covers the next entry, and each later one takes 1200 s. For example,
			// a count of 2 gives 2 * 1200 plus the seconds until refill.
			int leftArenaCount = (5 - pInfo_Arena.ArenaCount) - 1;
			int remainDelayTime = (leftArenaCount * 1200);

			System.DateTime refillTime = TimeManager.UNIXtoDateTime(pInfo_Arena.ArenaRefillTime);
			// Measured against server time, while the night check in SendLocalPush uses the device
			// clock.
			System.TimeSpan local = refillTime - TimeManager.instance.dtServerTime;
			remainDelayTime += ( int )local.TotalSeconds;

			SendLocalPush("Local_Push7", remainDelayTime, LocalPushIntendedUse.ARENA_COUNT);
		}
	}

	/// <summary>
	/// 생명체 소환 잔여 무료 소환 Time 에 맞춰서 로컬 푸쉬 보내기.
	/// </summary>
	/// <param name="remainTimeSec"></param>
	public void SendFreeSummonCreatureLocalPush( double remainTimeSec )
	{
		if( false == bFreeSummonCreaturePushEnable ) return;

		// remainTimeSec < 0 이면 무조건 1회는 사용 가능하다.
		if( 0 < remainTimeSec )
		{
			// Truncates the fraction, so 0.5 becomes 0 and SendLocalPush then skips it.
			int remainDelayTime = ( int )remainTimeSec;
			SendLocalPush("Local_Push8", remainDelayTime, LocalPushIntendedUse.FREE_SUMMON_CREATURE);
		}
	}

	/// <summary>
	/// Cancels ids 4 to 8 inclusive, whether or not each slot had a push queued.
	/// </summary>
	private void CancelExplorePush()
	{
		int startExploreId = (int)LocalPushIntendedUse.EXPLORE_FARM_1;
		int endExploreId = (int)LocalPushIntendedUse.EXPLORE_FARM_5;
		for (int index = startExploreId; index <= endExploreId; ++index)
		{
			liveOpsBase.CancelLocalPush(index);
		}
	}

	private void CancelDailyStaminaPush()
	{
		int startId = (int)LocalPushIntendedUse.DAILY_STAMINA_1;
		int endId = (int)LocalPushIntendedUse.DAILY_STAMINA_3;
		for (int index = startId; index <= endId; ++index)
		{
			liveOpsBase.CancelLocalPush(index);
		}
	}

	/// <summary>
	/// The key is the game mode's enum name, and the default parameter is the stage id. Some modes
	/// report only on a clear, and modes not listed report nothing.
	/// </summary>
	public void InAppActivity_GameMode(Info_Map.Master_Stage currentStageInfo, bool bGameClear)
	{
		string keyString = currentStageInfo.GameMode.ToString();
		string sCurrentGameProgress = currentStageInfo.iPID.ToString();

		if (!string.IsNullOrEmpty(keyString))
		{
			switch (currentStageInfo.GameMode)
			{
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
				{
					// The indexes are zero-based, so chapter index 2 with stage index 4 is
					// reported as "3-5".
					int chapter = currentStageInfo.iChapterIndex + 1;
					int stage = currentStageInfo.iStageIndex + 1;
					sCurrentGameProgress = chapter.ToString() + "-" + stage.ToString();
				}
				break;
			case Def.EGAME_MODE_TYPE.CHAOS_TOWER:
			case Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND:
				break;
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			case Def.EGAME_MODE_TYPE.HERO_TEST1:
			case Def.EGAME_MODE_TYPE.HERO_TEST2:
			case Def.EGAME_MODE_TYPE.HERO_TEST3:
				{
					if (!bGameClear)
					{
						return;
					}

					// 속성 및 테스트 단계
					sCurrentGameProgress = keyString.Substring(keyString.Length - 1) + "-" + currentStageInfo.iChapterIndex.ToString();
					keyString = keyString.Substring(0, keyString.Length - 1);
				}
				break;
			case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
				{
					if (!bGameClear)
					{
						return;
					}
				}
				break;
			case Def.EGAME_MODE_TYPE.ARENA:
				{
					if (bGameClear)
					{
						sCurrentGameProgress = "Win";
					}
					else
					{
						sCurrentGameProgress = "Lose";
					}
				}
				break;
			case Def.EGAME_MODE_TYPE.RAID:
				{
					// Raid reports a fixed key without a parameter, whatever the result.
					adbrixBase.InAppActivity(igaworksKey.inAppActivityKeys.AkaTraining);
					return;
				}
			default:
				{
					return;
				}
			}

			Debug.Log("Adbrix Test   Key : " + keyString + "   param : " + sCurrentGameProgress);
			adbrixBase.InAppActivity(keyString, sCurrentGameProgress);
		}
	}

	/// <summary>
	/// seq is the 1-based reward step; in the reward-list branches it must be between 1 and the
	/// list size, or the List indexer throws.
	/// </summary>
	public void InAppActivity_Event(UI_Event_Panel.EventData eventData, int seq)
	{
		switch (eventData._masterData.eEventType)
		{
		case SRNet.EEVENT_TYPE.LOGIN_EVENT:
			{
				byte subType_1_Value = (byte)eventData._masterData.SubType_1_Value;
				byte subType_2_Value = (byte)eventData._masterData.SubType_2_Value;

				// 7일 출석이면
				if (subType_1_Value == 2 && subType_2_Value == 1)
				{
					adbrixBase.InAppActivity(igaworksKey.inAppActivityKeys.Event7DaysAttendance(seq));
				}
			}
			break;
		case SRNet.EEVENT_TYPE.ACCURE_PLAY_TIME_EVENT:
			{
				// 초 단위로 처리
				var charges = new System.Collections.Generic.List<SRNet.SEvent_Reward>();
				eventData.GetRewardList(out charges);

				// The accrued time is in seconds and is floored to whole minutes, so 3600 reports
				// 60 and 119 reports 1.
				var charge = charges[seq - 1];
				// iAchiveStatValue는 초 단위이므로 60으로 나눈다.
				int times = (int)(charge.iAchiveStatValue / 60);

				adbrixBase.InAppActivity(igaworksKey.inAppActivityKeys.EventLoginTimeMin(times));
			}
			break;
		case SRNet.EEVENT_TYPE.DIA_ACCURE_SPENT_COUNT_EVENT:
			{
				var charges = new System.Collections.Generic.List<SRNet.SEvent_Reward>();
				eventData.GetRewardList(out charges);

				var charge = charges[seq - 1];
				int count = charge.iAchiveStatValue;

				adbrixBase.InAppActivity(igaworksKey.inAppActivityKeys.EventUseDiamond(count));
			}
			break;
		case SRNet.EEVENT_TYPE.CONTENTS_USE_COUNT_EVNET:
			{
				// Only content type 7 is reported; other content-use events send nothing.
				if ((byte)eventData._masterData.SubType_1_Value == 7)
				{
					// Contents_enum 탐색 확인
					var charges = new System.Collections.Generic.List<SRNet.SEvent_Reward>();
					eventData.GetRewardList(out charges);

					var charge = charges[seq - 1];
					int times = charge.iAchiveStatValue;

					adbrixBase.InAppActivity(igaworksKey.inAppActivityKeys.EventExplorationTimes(times));
				}
			}
			break;

		default:
			break;
		}
	}
}
