/*
 * Keeps event master data loaded from the event table, grouped by event type, plus the need-value
 * UI text records. It also keeps the live event list and attendance month taken from the latest
 * Rpy_Event_List reply. Queries scan that live list for running alarm events or an unclaimed
 * reward on the 7-day login event. Master lookups match an event type together with two
 * subtype/value pairs. Master_EventData fetches its UI text lazily through
 * Info_Manager.instance.Event.
 */
using UnityEngine;
using SRNet;
using System.Collections.Generic;

public class Info_Event : InfoType
{
    private const string c_Event_Table = "Event_Table";
    private const string c_Event_ValueText_Table = "Event_NeedValue_UIText";

    /// <summary>
    /// The 7-day login event is recognised only when a live event matches all five of these values.
    /// </summary>
    public const EEVENT_TYPE e7DayEvent_Type = EEVENT_TYPE.LOGIN_EVENT;
    public const EEVENT_SUBTYPE_ENUM e7DayEvent_SubType_1 = EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_LOGIN_;
    public const EEVENT_SUBTYPE_LOGIN e7DayEvent_SubType_1_Value = EEVENT_SUBTYPE_LOGIN.ELOGIN_ONLY_ONE;
    public const EEVENT_SUBTYPE_ENUM e7DayEvent_SubType_2 = EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_LOGIN2_;
    public const EEVENT_SUBTYPE_LOGIN e7DayEvent_SubType_2_Value = EEVENT_SUBTYPE_LOGIN.ELOGIN_DAILY;

    /// <summary>
    /// Start empty and are replaced by the loaded tables in Data_Init.
    /// </summary>
    private Dictionary<EEVENT_TYPE, List<Master_EventData>> dicEventData = new Dictionary<EEVENT_TYPE, List<Master_EventData>>();
    private Dictionary<int, Event_NeedValue_Text> dicEventValueText = new Dictionary<int, Event_NeedValue_Text>();

    /// <summary>
    /// Empty until the first Rpy_Event_List arrives; each reply swaps in its own list reference
    /// instead of merging.
    /// </summary>
    private List<SEvent> lstEventNetData = new List<SEvent>();

    private int iCurMonth_Char_AttendanceReward;
    public int m_CurMonth_AttendanceReward {
        get { return iCurMonth_Char_AttendanceReward; }
        set { iCurMonth_Char_AttendanceReward = value; }
    }

    /// <summary>
    /// True when any live event has this alarm type, is in EVENT_PROGRESSING state and has
    /// remaining time above zero; an empty list gives false, and the loop keeps scanning after a
    /// hit without changing the result.
    /// </summary>
    public bool TryGetEventAlarmType(EEVENT_ALARM eAlarmType)
    {
        bool bReturn = false;

        for (int i = 0; i < lstEventNetData.Count; ++i)
        {
            if (lstEventNetData[i].byAlarmType == (byte)eAlarmType)
            {
                if(lstEventNetData[i].byState == (byte)EEVENT_STATE.EVENT_PROGRESSING) // state check
                {
                    if (lstEventNetData[i].lEventRemainTime > 0)   // 시간 check
                    {
                        bReturn = true;
                    }
                }
            }
        }

        return bReturn;
    }

    /// <summary>
    /// Private, yet reachable from the nested Master_EventData because a nested class may use its
    /// outer class's private members.
    /// </summary>
    bool TryGetEventValueText(int textPID, out Event_NeedValue_Text data)
    {
        if (dicEventValueText.ContainsKey(textPID))
        {
            data = dicEventValueText[textPID];
            return true;
        }
        data = null;
        return false;
    }

    public override void Data_Init()
    {
        dicEventData = LoadFile<Dictionary<EEVENT_TYPE, List<Master_EventData>>>(c_Event_Table);
        dicEventValueText = LoadFile<Dictionary<int, Event_NeedValue_Text>>(c_Event_ValueText_Table);
    }

    public override void Data_Release()
    {
    }

    /// <summary>
    /// True only while server time lies in [start, end) and at least one reward is still NOT_YET;
    /// with end at 200 and server time at 200 the event is already over. A null reward list inside
    /// that window logs a warning and counts as false.
    /// </summary>
    public bool CheckAtEventReward(SEvent _sEvent)
    {
        System.DateTime startDT = TimeManager.UNIXtoDateTime(_sEvent.lEventStartDate);
        System.DateTime EndDT = TimeManager.UNIXtoDateTime(_sEvent.lEventEndDate);

        if (startDT <= MonoSingleton<TimeManager>.instance.dtServerTime &&
            EndDT > MonoSingleton<TimeManager>.instance.dtServerTime)
        {
            if (_sEvent.lstEventReward == null)
            {
                Debug.LogWarning("CheckAtEventReward(evetPID: " + _sEvent.lUID + ") is NOT exist in Info_Event!!!");
                return false;
            }

            foreach (SEvent_Reward reward in _sEvent.lstEventReward)
            {
                if (reward.byIsReward == (byte)EEVENT_REWARD_TYPE.NOT_YET)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool TryGetEventMasterData(EEVENT_TYPE type, EEVENT_SUBTYPE_ENUM sub1, int sub1Value, EEVENT_SUBTYPE_ENUM sub2, int sub2Value, out Master_EventData data)
    {
        data = null;
        if (dicEventData.ContainsKey(type))
        {
            // Takes the first entry of that type whose two subtype enums and two subtype values
            // all match; a missing type or no match returns false with data null.
            int findIdx = dicEventData[type].FindIndex(item => item.eSubType_1 == sub1 && item.eSubType_2 == sub2 && item.SubType_1_Value == sub1Value && item.SubType_2_Value == sub2Value);
            if (findIdx == -1) return false;
            
            data = dicEventData[type][findIdx];
            return true;
        }

        return false;
    }

    public bool TryGetEventMasterData(byte type, byte sub1, int sub1Value, byte sub2, int sub2Value, out Master_EventData data)
    {
        // Byte overload casts without range checks and delegates to the enum version.
        return TryGetEventMasterData((EEVENT_TYPE)type, (EEVENT_SUBTYPE_ENUM)sub1, sub1Value, (EEVENT_SUBTYPE_ENUM)sub2, sub2Value, out data);
    }

    public bool TryGetEventMasterData(ref SEvent eventDt, out Master_EventData data)
    {
        return TryGetEventMasterData((EEVENT_TYPE)eventDt.byEventType,
                                     (EEVENT_SUBTYPE_ENUM)eventDt.byEventSubTypeEnum1, eventDt.iEventSubType1,
                                     (EEVENT_SUBTYPE_ENUM)eventDt.byEventSubTypeEnum2, eventDt.iEventSubType2,
                                     out data);
    }

    public bool IsOn_7DayEventReward()
    {
        // Matches on the event's type and both subtype pairs, taking the first live event that
        // fits; no start or end date is checked here, unlike CheckAtEventReward.
        int findIdx = lstEventNetData.FindIndex(item => item.byEventType == (byte)e7DayEvent_Type &&
                                                        item.byEventSubTypeEnum1 == (byte)e7DayEvent_SubType_1 &&
                                                        item.iEventSubType1 == (int)e7DayEvent_SubType_1_Value &&
                                                        item.byEventSubTypeEnum2 == (byte)e7DayEvent_SubType_2 &&
                                                        item.iEventSubType2 == (int)e7DayEvent_SubType_2_Value);
        if (findIdx == -1) return false;       

        // True when any reward of that event is still NOT_YET.
        return lstEventNetData[findIdx].lstEventReward.FindIndex(item => item.byIsReward == (byte)EEVENT_REWARD_TYPE.NOT_YET) == -1 ? false : true;
    }

    public static string GetEventBannerTextruePath(byte eventType)
    {
        // For example, event type 3 yields "Icon/Event/image_event_3".
        return string.Format("Icon/Event/image_event_{0}", eventType);
    }

    public void Recv_Rpy_Event_List(Rpy_Event_List rpy)
    {
        m_CurMonth_AttendanceReward = rpy.iCurMonth_Char_AttendanceReward;
        // Keeps the reply's list reference itself rather than a copy.
        lstEventNetData = rpy.lstEvent;
    }

    [System.Serializable]
    public class Master_EventData
    {
        public readonly EEVENT_TYPE eEventType;

        public readonly EEVENT_SUBTYPE_ENUM eSubType_1;
        public readonly int SubType_1_Value;

        public readonly EEVENT_SUBTYPE_ENUM eSubType_2;
        public readonly int SubType_2_Value;

        public readonly EEVENT_CONTENTS_TYPE eEventContents;
        public readonly string strEventIcon;
        public readonly int iValueTextPID;

        Event_NeedValue_Text valueText = null;
        public Event_NeedValue_Text mValueText
        {
            // Fetched on first read and cached; if the text PID is absent it stays null and the
            // lookup runs again on each read.
            get
            {
                if (valueText == null)
                    Info_Manager.instance.Event.TryGetEventValueText(iValueTextPID, out valueText);
                return valueText;
            }
        }
    }

    [System.Serializable]
    public class Event_NeedValue_Text
    {
        public readonly int textPID;

        readonly int iMyValueText;
        readonly int iNeedValueText;

        public string MyValueText
        {
            // Both texts come from the event string table on every read.
            get { return Info_Manager.instance.String.GetEventString(iMyValueText); }
        }
        public string NeedValueText
        {
            get { return Info_Manager.instance.String.GetEventString(iNeedValueText); }
        }
    }

    [System.Serializable]
    public enum EEVENT_CONTENTS_TYPE : byte
    {
        /// <summary>
        /// Byte values match the table data: NONE 0, NOTICE 1, REWARD 2.
        /// </summary>
        NONE = 0,
        NOTICE = 1,   //공지
        REWARD = 2,   //보상
    }
}
