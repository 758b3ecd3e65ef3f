/*
 * Holds the quest table and the player's current quest progress, and decides when quest UI should
 * react. The table is loaded from the "Quest_Table" file into a dictionary keyed by quest PID, and
 * lookups hand out deep copies. A server reply flows through Recv_Rpy_Quest_Info into
 * CQuest_NowInfo.SetNowQuest, which shifts the current quest into the previous slot, writes the
 * mission counts, and works out which missions were newly completed. That result either calls the
 * registered observer at once or holds it back until SetObserver is next called with a method; the
 * reply handler then opens, refreshes or closes the quest popup depending on the request type
 * remembered by Send_Req_Quest_Info.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using SRNet;
using UnityEngine;

public class Info_Quest : InfoType
{
	public enum EQUEST_MISSION_LOCATION : byte
	{
		ADVENTURE_NORMAL,
		ADVENTURE_HERO,
		UNIT,
		MARKET,
		ARENA,
		DAILY_DUNGEON,
		FRIEND,
		SUMMONERS_BATTLE,
		CHEST,
		MISSION,
		INVENTORY,
		SPELL,
		ADVENTURE_HERO_1_10,
		ADVENTURE_NORMAL_1_6,
		END
	}

	public enum EQUESTCLEAR_STATE : byte
	{
		EPROGRESSING,
		ECOMPLETEALL
	}

	public enum ESEND_REQ_QUEST_TYPE : byte
	{
		ENET_TO_CLIENT,
		ECLIENT_TO_NET,
		EAUTO_OPEN
	}

	[Serializable]
	public struct SQuest_Reward
	{
		public int iPID;

		public int iQty;
	}

	[Serializable]
	public class CQuestData
	{
		public int iQuestPID;

		public int iNextQuestPID;

		public int iNeedLevel;

		public string strQuestName;

		public List<CQuest_Mission> lstQuestMission;

		public List<SQuest_Reward> lstReward;

		public CQuestData()
		{
		}

		/// <summary>
		/// Deep copy: each mission is cloned, and the reward list is rebuilt from value-type
		/// entries. A null source leaves every field at its default, so callers get an empty object
		/// rather than null.
		/// </summary>
		public CQuestData(CQuestData _quest)
		{
			if (_quest != null)
			{
				iQuestPID = _quest.iQuestPID;
				iNextQuestPID = _quest.iNextQuestPID;
				iNeedLevel = _quest.iNeedLevel;
				strQuestName = _quest.strQuestName;
				lstQuestMission = new List<CQuest_Mission>();
				using (List<CQuest_Mission>.Enumerator enumerator = _quest.lstQuestMission.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						CQuest_Mission current = enumerator.Current;
						lstQuestMission.Add(new CQuest_Mission(current));
					}
				}
				lstReward = new List<SQuest_Reward>(_quest.lstReward);
			}
		}

		public bool IsLastQuest()
		{
			return iNextQuestPID == 0;
		}

		/// <summary>
		/// FindLast scans from the end, so the last reward with a positive PID wins; if none has
		/// one, the default struct (PID 0, quantity 0) is returned.
		/// </summary>
		public SQuest_Reward GetSpeicalReward()
		{
			return lstReward.FindLast((SQuest_Reward item) => item.iPID > 0);
		}
	}

	[Serializable]
	public class CQuest_Mission
	{
		public byte byMissionType;

		public byte byMissionLocation;

		public int iQuestMissionPID;

		public int iNeedValue;

		public string strDescription;

		public int iCount;

		public CQuest_Mission()
		{
		}

		public CQuest_Mission(CQuest_Mission _quest)
		{
			byMissionType = _quest.byMissionType;
			iQuestMissionPID = _quest.iQuestMissionPID;
			iCount = _quest.iCount;
			iNeedValue = _quest.iNeedValue;
			strDescription = _quest.strDescription;
			byMissionLocation = _quest.byMissionLocation;
		}

		/// <summary>
		/// iCount is not set here and so starts at 0; progress is written later by SetNowQuest.
		/// </summary>
		public CQuest_Mission(int _iPID, int _iNeedValue, string _strDes, byte _byType, byte _byLoaction)
		{
			byMissionType = _byType;
			iQuestMissionPID = _iPID;
			iNeedValue = _iNeedValue;
			strDescription = _strDes.ToString();
			byMissionLocation = _byLoaction;
		}
	}

	public class CQuest_NowInfo
	{
		public delegate void QuestObserver();

		private CQuestData cNowQuest;

		private CQuestData cPrevQuest;

		private QuestObserver observer;

		private bool bIsWaitPopup;

		public CQuest_NowInfo()
		{
		}

		/// <summary>
		/// The current quest is copied into cPrevQuest before being replaced, so the new and old
		/// mission counts can be compared in CheckComplete. The three values map to missions by
		/// list position; a quest with more than three missions logs an error and returns before
		/// CheckComplete runs.
		/// </summary>
		public void SetNowQuest(CQuestData _data, int iQuest_Value_1, int iQuest_Value_2, int iQuest_Value_3)
		{
			cPrevQuest = null;
			cPrevQuest = new CQuestData(cNowQuest);
			cNowQuest = _data;
			if (cNowQuest == null)
			{
				Debug.LogWarning("error : Info_Quest CQuest_NowInfo class SetNowQuest method is failed. corrupted cNowQuest");
				return;
			}
			if (cPrevQuest != null)
			{
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.Quest(cPrevQuest.iQuestPID));
			}
			List<int> list = new List<int>();
			list.Add(iQuest_Value_1);
			list.Add(iQuest_Value_2);
			list.Add(iQuest_Value_3);
			int num = 0;
			using (List<CQuest_Mission>.Enumerator enumerator = cNowQuest.lstQuestMission.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CQuest_Mission current = enumerator.Current;
					if (list.Count <= num)
					{
						Debug.LogError("error : Info_Quest InitNowQuest method is failed. lstQuestValue is overflow");
						return;
					}
					current.iCount = list[num];
					num++;
				}
			}
			CheckComplete();
		}

		public CQuestData GetNowQuest()
		{
			return new CQuestData(cNowQuest);
		}

		public CQuestData GetPrevQuest()
		{
			if (cPrevQuest == null)
			{
				Debug.Log("Info_Quest CQuest_NowInfo class cPrevQuest is empty");
			}
			// When cPrevQuest is null the copy constructor yields an empty CQuestData, not null.
			return new CQuestData(cPrevQuest);
		}

		/// <summary>
		/// A mission counts as newly completed when its count now meets its need but did not at the
		/// same index in the previous quest. Example: need 5, previous count 4, current count 5 is
		/// included; a previous count of 5 excludes it. An index past the end of the previous list
		/// is included whenever it is met.
		/// </summary>
		public List<CQuest_Mission> GetNowCompleteQuestMissions()
		{
			if (cPrevQuest == null || cNowQuest == null || cPrevQuest.lstQuestMission == null || cPrevQuest.lstReward == null)
			{
				return null;
			}
			List<CQuest_Mission> list = new List<CQuest_Mission>();
			for (int i = 0; i < cNowQuest.lstQuestMission.Count; i++)
			{
				if (cNowQuest.lstQuestMission[i].iNeedValue <= cNowQuest.lstQuestMission[i].iCount && (i >= cPrevQuest.lstQuestMission.Count || cPrevQuest.lstQuestMission[i].iNeedValue > cPrevQuest.lstQuestMission[i].iCount))
				{
					list.Add(new CQuest_Mission(cNowQuest.lstQuestMission[i]));
				}
			}
			return list;
		}

		/// <summary>
		/// If a notification was held back by CheckComplete, setting a non-null observer fires it
		/// once and clears the waiting flag; passing null keeps the flag set.
		/// </summary>
		public void SetObserver(QuestObserver _method)
		{
			observer = _method;
			if (bIsWaitPopup && _method != null)
			{
				bIsWaitPopup = false;
				observer();
			}
		}

		public void DelObserver()
		{
			observer = null;
		}

		public int GetNowQuestPID()
		{
			if (cNowQuest != null)
			{
				return cNowQuest.iQuestPID;
			}
			Debug.LogError("error : Info_Quest GetNowQuestPID method is failed. NowQuest do not initialized");
			// -1 marks that no quest has been set yet.
			return -1;
		}

		/// <summary>
		/// Notification is held back when a newly completed mission belongs to the arena, daily
		/// dungeon or summoners battle locations. Otherwise the observer fires if any mission was
		/// newly completed or the quest PID changed.
		/// </summary>
		private void CheckComplete()
		{
			List<CQuest_Mission> nowComplete = GetNowCompleteQuestMissions();
			bIsWaitPopup = CheckChangeSceneType(ref nowComplete);
			if (!bIsWaitPopup && nowComplete != null && observer != null && (nowComplete.Count > 0 || cNowQuest.iQuestPID != cPrevQuest.iQuestPID))
			{
				observer();
			}
		}

		public bool IsQuestClear()
		{
			return cNowQuest.iQuestPID != cPrevQuest.iQuestPID;
		}

		/// <summary>
		/// Returns true on the first mission whose location is ARENA, DAILY_DUNGEON or
		/// SUMMONERS_BATTLE; the list itself is left unchanged.
		/// </summary>
		private bool CheckChangeSceneType(ref List<CQuest_Mission> lstNowCompleteData)
		{
			if (lstNowCompleteData == null)
			{
				return false;
			}
			using (List<CQuest_Mission>.Enumerator enumerator = lstNowCompleteData.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					switch ((EQUEST_MISSION_LOCATION)enumerator.Current.byMissionLocation)
					{
					case EQUEST_MISSION_LOCATION.ARENA:
					case EQUEST_MISSION_LOCATION.DAILY_DUNGEON:
					case EQUEST_MISSION_LOCATION.SUMMONERS_BATTLE:
						return true;
					}
				}
			}
			return false;
		}
	}

	public CQuest_NowInfo cNowQuestInfo;

	/// <summary>
	/// Master table of quests keyed by quest PID; entries are only exposed as copies through
	/// GetQuestMasterData.
	/// </summary>
	private Dictionary<int, CQuestData> dicQuestMasterData = new Dictionary<int, CQuestData>();

	private byte byQuestClearState;

	private ESEND_REQ_QUEST_TYPE eSendReqQuestType;

	/// <summary>
	/// The table is loaded before the progress holder is created, so lookups made for SetNowQuest
	/// can succeed.
	/// </summary>
	public override void Data_Init()
	{
		Load_Quest_Table();
		cNowQuestInfo = new CQuest_NowInfo();
	}

	public override void Data_Release()
	{
		Util.DicDeleteAll(ref dicQuestMasterData);
		cNowQuestInfo = null;
	}

	private void Load_Quest_Table()
	{
		string fileName = "Quest_Table";
		dicQuestMasterData = LoadFile<Dictionary<int, CQuestData>>(fileName);
	}

	/// <summary>
	/// Passing null keeps any waiting notification pending until a real observer is registered.
	/// </summary>
	public void NotifyQuestCheckPopupDestory()
	{
		if (cNowQuestInfo != null)
		{
			cNowQuestInfo.SetObserver(null);
		}
	}

	public CQuestData GetQuestMasterData(int iPID)
	{
		if (dicQuestMasterData.ContainsKey(iPID))
		{
			return new CQuestData(dicQuestMasterData[iPID]);
		}
		Debug.LogWarning(string.Format("error : Info_Quest GetQuestMasterData method is failed. corrupted PID({0})", iPID));
		return null;
	}

	/// <summary>
	/// Returns the first table entry with no next quest, in dictionary enumeration order; unlike
	/// GetQuestMasterData, this hands out the stored instance, not a copy.
	/// </summary>
	public bool TryGetLastQuestData(out CQuestData data)
	{
		data = null;
		using (Dictionary<int, CQuestData>.Enumerator enumerator = dicQuestMasterData.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Value.IsLastQuest())
				{
					data = enumerator.Current.Value;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Byte values follow EQUEST_MISSION_LOCATION order, for example 4 is ARENA and 8 is CHEST. The
	/// values 12 and 13 fall to ETC here, although GetMoveLoacation_NeedLevel maps them to the
	/// heroic and normal campaign.
	/// </summary>
	public UI_HomeButton.eHOMEBUTTON GetMoveLoacation_ButtonType(byte _byMoveLoacation)
	{
		switch (_byMoveLoacation)
		{
		case 0:
		case 1:
			return UI_HomeButton.eHOMEBUTTON.ADVENTURE_ENTER;
		case 4:
			return UI_HomeButton.eHOMEBUTTON.ARENA;
		case 8:
			return UI_HomeButton.eHOMEBUTTON.BM_SHOP;
		case 5:
			return UI_HomeButton.eHOMEBUTTON.DAILY_DUNGEON;
		case 6:
			return UI_HomeButton.eHOMEBUTTON.FRIEND;
		case 10:
			return UI_HomeButton.eHOMEBUTTON.INVENTORY;
		case 3:
			return UI_HomeButton.eHOMEBUTTON.MARKET_NORMAL;
		case 9:
			return UI_HomeButton.eHOMEBUTTON.MISSION;
		case 7:
			return UI_HomeButton.eHOMEBUTTON.SUMMONTRAINING;
		case 2:
			return UI_HomeButton.eHOMEBUTTON.UNIT;
		case 11:
			return UI_HomeButton.eHOMEBUTTON.SPELLBOOK;
		default:
			return UI_HomeButton.eHOMEBUTTON.ETC;
		}
	}

	public Def.ECONTENTS_NEEDLEVEL GetMoveLoacation_NeedLevel(byte _byMoveLoacation)
	{
		switch (_byMoveLoacation)
		{
		case 0:
		case 13:
			return Def.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_NORMAL;
		case 1:
		case 12:
			return Def.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_HEROIC;
		case 4:
			return Def.ECONTENTS_NEEDLEVEL.MODE_ARENA;
		case 8:
			return Def.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_NORMAL;
		case 5:
			return Def.ECONTENTS_NEEDLEVEL.DAILY_DUNGEON;
		case 10:
			return Def.ECONTENTS_NEEDLEVEL.MARKET_NORMAL;
		case 3:
			return Def.ECONTENTS_NEEDLEVEL.MARKET_NORMAL;
		case 9:
			return Def.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_NORMAL;
		case 7:
			return Def.ECONTENTS_NEEDLEVEL.MODE_SUMMONTRAINING;
		case 2:
			return Def.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_NORMAL;
		case 11:
			return Def.ECONTENTS_NEEDLEVEL.MAGIC_BOOK;
		default:
			return Def.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_NORMAL;
		}
	}

	/// <summary>
	/// The type is stored before sending, so the reply handler knows whether the request came from
	/// the client, the server or an automatic open.
	/// </summary>
	public void Send_Req_Quest_Info(ESEND_REQ_QUEST_TYPE _type)
	{
		eSendReqQuestType = _type;
		Singleton<NetManager_GS>.instance.Send_Req_Quest_Info();
	}

	public void Recv_Rpy_Quest_Info(Rpy_Quest_Info rpy, bool m_bSceneChange)
	{
		byQuestClearState = rpy.byQuestAllComplete;
		// Only the first mission count comes from the reply; the second and third slots are passed
		// as 0.
		cNowQuestInfo.SetNowQuest(GetQuestMasterData(rpy.iQuestPID), rpy.iRequireCnt1, 0, 0);
		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY) && MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.HOME))
		{
			// A clear state of 1 or a quest PID of 0 means there is no quest left to show. Unless
			// the request was an automatic open, a toast is shown and the popup is closed. This
			// early return leaves the stored request type unchanged.
			if (byQuestClearState == 1 || rpy.iQuestPID == 0)
			{
				if (eSendReqQuestType != ESEND_REQ_QUEST_TYPE.EAUTO_OPEN)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast87", 1f, null);
					MonoSingleton<UI_PopupManager>.instance.Quest_Popup.ClosePopup();
				}
				return;
			}
			if (eSendReqQuestType == ESEND_REQ_QUEST_TYPE.ECLIENT_TO_NET || eSendReqQuestType == ESEND_REQ_QUEST_TYPE.EAUTO_OPEN)
			{
				MonoSingleton<UI_PopupManager>.instance.Quest_Popup.OpenQuestPopup();
			}
			if (eSendReqQuestType == ESEND_REQ_QUEST_TYPE.ENET_TO_CLIENT && MonoSingleton<UI_PopupManager>.instance.Quest_Popup.CheckActive())
			{
				MonoSingleton<UI_PopupManager>.instance.Quest_Popup.Refresh();
			}
		}
		// Every other path resets the type to ENET_TO_CLIENT, so a later reply with no matching
		// request is treated as server-initiated.
		eSendReqQuestType = ESEND_REQ_QUEST_TYPE.ENET_TO_CLIENT;
	}

	/// <summary>
	/// A stored value of 1 maps to ECOMPLETEALL and 0 to EPROGRESSING.
	/// </summary>
	public EQUESTCLEAR_STATE GetQuestState()
	{
		return (EQUESTCLEAR_STATE)byQuestClearState;
	}
}
