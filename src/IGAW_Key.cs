/*
 * Holds the string event keys for the attribution backend, grouped into a session-progress set and
 * an in-app activity set, each reached through a field of IGAW_Key. Most keys are fixed strings
 * equal to their field names. The builder methods compose numbered keys and return an empty string
 * for values outside their accepted set; the attribution event methods ignore such a key, since
 * they return early on empty input. OnDestroy clears both groups, so lookups through those fields
 * afterward throw.
 */
using UnityEngine;

/** 
	* @file     IGAW_Key_Manager.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW Key.
	* @date     2017-05-30
	*/
public class IGAW_Key 
{
	#region NewUserSessionKey

	/// <summary>
	/// 버전 체크 첫 클리어.
	/// </summary>
	public NewUserSessionKeys newUserSessionKeys = new NewUserSessionKeys();
	
	/// <summary>
	/// Keys for first-time progress milestones, from version check through login.
	/// </summary>
	public class NewUserSessionKeys
	{
		public string VersionCheck = "VersionCheck";
		public string ServerListRecv = "ServerListRecv";
		public string ServerSelect = "ServerSelect";
		
		public string MemberCheck = "MemberCheck";
		
		public string NickCreate = "NickCreate";
		
		public string PrologueComplete = "PrologueComplete";
		public string TutorialComplete = "TutorialComplete";
		
		public string LoginReq = "LoginReq";
		public string LoginOK = "LoginOK";
		
		/// <summary>
		/// Any integer is accepted: Quest(3) gives "Quest3" and Quest(-1) gives "Quest-1".
		/// </summary>
		public string Quest(int num)
		{
			return "Quest" + num.ToString();
		}
	}
	#endregion NewUserSessionKey

	#region InAppActivityKeys

	/// <summary>
	/// 구매.
	/// </summary>
	public InAppActivityKeys inAppActivityKeys = new InAppActivityKeys();

	/// <summary>
	/// Keys for screen visits, popups and diamond spending; the fields are public and not readonly,
	/// so each instance can carry its own values.
	/// </summary>
	public class InAppActivityKeys
	{
		public string SceneLobby = "SceneLobby";
		public string PopupMail = "PopupMail";
		public string PopupMyIcon = "PopupMyIcon";
		public string PopupMyIcon_ChangeChar = "PopupMyIcon_ChangeChar";		
		public string PopupMyIcon_ChangeFrame = "PopupMyIcon_ChangeFrame";		
		
		public string MoveMainQuest = "MoveMainQuest";

		public string SceneNormalMode = "SceneNormalMode";
		public string SceneHeroMode = "SceneHeroMode";
		public string RewardChapterClear = "RewardChapterClear";
		
		public string SceneArena = "SceneArena";
		public string SetDefenceDeckArena = "SetDefenceDeckArena";
		
		public string SceneCharacter = "SceneCharacter";
		
		public string PopupInventory = "PopupInventory";
		public string PopupDailyMission = "PopupDailyMission";
		public string PopupMission = "PopupMission";
		
		public string SceneMine = "SceneMine";
		public string SceneNormalMarket = "SceneNormalMarket";
		public string SceneWeekDayDungeon = "SceneWeekDayDungeon";
		public string SceneSpell = "SceneSpell";
		public string SceneMainShop = "SceneMainShop";
		public string SceneGuild = "SceneGuild";
		
		public string SceneSummonerBattle = "SceneSummonerBattle";
		public string SceneHiddenMarket = "SceneHiddenMarket";
		public string SceneDarkMarket = "SceneDarkMarket";
		public string SceneTestTower = "SceneTestTower";
		
		public string LinkMoreGame = "LinkMoreGame";
		
		public string PluginLeaderBoard = "PluginLeaderBoard";
		public string PopupChat = "PopupChat";
		public string PopupCashMarket = "PopupCashMarket";
		public string AkaTraining = "AkaTraining";		
		public string Exploration = "Exploration";
		
		public string DiaUseStamina = "DiaUseStamina";
		public string DiaUseGold = "DiaUseGold";
		public string DiaUseHiddenMarket = "DiaUseHiddenMarket";
		public string DiaUseVipMarket = "DiaUseVipMarket";
		public string DiaUseSummon1 = "DiaUseSummon1";
		public string DiaUseSummon10 = "DiaUseSummon10";
		public string DiaUseAka = "DiaUseAka";
		public string DiaUseSkillpoint = "DiaUseSkillpoint";
		
		public string DiaArena = "DiaArena";
		public string DiaQuickClear = "DiaQuickClear";
		
		public string DiaSpellSkill = "DiaSpellSkill";

		/// <summary>
		/// 7 days attendance event. 7일 출석 이벤트.
		/// </summary>
		/// <returns>일차(1~7).</returns>
		/// <param name="seq">Sequence.</param>
		public string Event7DaysAttendance(int seq)
		{
			// Only days 1 to 7 map to a key: 3 gives "Event7DaysAttendance3", while 0 or 8 give an
			// empty string.
			if(seq < 1 || seq > 7)
			{				
				return string.Empty;
			}
			return "Event7DaysAttendance" + seq;
		}

		/// <summary>
		/// Event_Exploration accumulated number. 탐색 누적 수행 횟수.	
		/// </summary>
		/// <returns>count times.</returns>
		/// <param name="count">회.</param>
		public string EventExplorationTimes(int count)
		{
			// Only the listed counts produce a key: 15 gives "EventExploration15Times", while 25
			// falls to default and gives an empty string.
			switch(count)
			{
				case 5:
				case 10:
				case 15:
				case 20:
				case 30:
					return "EventExploration" + count + "Times";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Event_Livetime time. 접속 유지 시간(하루에 60분만 증가. 이후 로그인을 또 한다고 해도 증가 X).
		/// </summary>
		/// <returns>분.</returns>
		/// <param name="min">Minimum.</param>
		public string EventLoginTimeMin(int min)
		{
			// Only minute marks 5, 15, 30, 40 and 60 map to keys: 30 gives "EventLoginTime30Min",
			// while 45 gives an empty string.
			switch(min)
			{
				case 5:
				case 15:
				case 30:
				case 40:
				case 60:
					return "EventLoginTime" + min + "Min";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 하루 다이아 누적 사용량( 말 변경 강화에 사용한 다이아는 제외).
		/// </summary>
		/// <param name="value"> 개 </param>
		public string EventUseDiamond(int value)
		{
			// Only these thresholds produce keys: 3000 gives "EventUseDiamond3000", while 2000
			// gives an empty string.
			switch(value)
			{
			
				case 500:
				case 1000:
				case 3000:
				case 5000:
				case 15000:
					return "EventUseDiamond" + value;
				default:
					return string.Empty;
			}
		}

	}

	#endregion InAppActivityKeys


	/// <summary>
	/// Afterward both group fields are null, so any key lookup through this instance throws
	/// NullReferenceException.
	/// </summary>
	public void OnDestroy()
	{
		newUserSessionKeys = null;
		inAppActivityKeys = null;
	}
}
