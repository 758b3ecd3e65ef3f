/*
 * Holds the mission master table and the player's mission progress, and turns server mission
 * replies into lists the UI reads. Load_Mission_Table reads a table grouped by category and
 * flattens it into one dictionary keyed by PID, which every PID lookup here uses. A server mission
 * list passes through SetUserMissionList, which filters it into lstMission_User_Net.
 * SetUserMissionData then sorts that list into achievement, daily and chapter lists by each master
 * mission's type. AddUserMission and CompleteMissionDeleteFromPID update those lists between full
 * refreshes, and Master_Mission turns one table row into reward amounts, a formatted description
 * and a reward-window check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Table data and per-user lists live in instance fields, so Data_Init must run before any lookup.
/// Data_Release empties them again.
/// </summary>
public class Info_Mission : InfoType
{
    // Define
    private const string c_MissionTable = "Mission_Table";
    private const string c_Taiwan = "Taiwan";
    private const string c_MissionTable_tw = "Mission_Table_Taiwan";

    /// <summary>
    /// This PID gets special handling. SetUserMissionList keeps it whatever its state, and
    /// completing it only resets its state instead of removing it.
    /// </summary>
    public const int iMONTH_MISSION_PID = 17;

    /// <summary>
    /// The byte values are compared against Master_Mission.byMissionType. The dictionary of
    /// categories is keyed by this enum.
    /// </summary>
    public enum EMISSION_TYPE : byte
    {
        NONE = 0,
        ACHIEVE_MISSION = 1, //업적
        DAY_MISSION = 2,    //일일
        SPELLBOOK_MISSION = 3,  //정예화
        NAVI_MISSION = 4,   //네비게이션

        //메인 스토리
        QUEST = 100,
        CLEAR_CHAPTER = 200,

        MISSION_TYPE_ALL = 201,
        MAX,
    }

    public enum ECHALLENGE_TYPE
    {
        Mode_Normal_Perfect = 0,    // 노말 퍼펙트
        Mode_Heroic_Perfect,        // 하드는 3성 == 퍼펙트
        Arena_Try,                  // 개인전 시도
        Arena_Win,                  // 개인전 승리
        Arena_Deffense_Win,         // 개인전 방어 승리
        Explore_Atk,                // 개척 점령
        Tower,                      // 혼돈의 세계
        Guild_War_Try,              // 총력전 시도
        Guild_War_Win,              // 총력전 승리
        Guild_Boss_Try,             // 총력전 Try
        Guild_Mercenary,            // 총력전 용병 고용
        Summoners_War_Win,          // 서머너즈 워 승리
        Summoner_League_Try,        // 서머너즈 리그 시도
        Summoner_League_Win,        // 서머너즈 리그 승리
        Skill_Levelup,              // 스킬 레벨업 횟수
        Equip_Enhance,              // 장비 강화
        Artifact_Enhance,           // 아티팩트 강화
        Unit_Enhance,              // 유닛 강화 횟수
        User_Level,                 // 유저 레벨업
        Char_Awaken,                // 캐릭터 각성
        Buy_Gold,                   // 골드 구매
        Buy_Chest,                  // 보물상자 
        Buy_Dia,                    // 다이아 구매 횟수
    }

    public enum ECOLLECT_TYPE
    {
        Gold = 0,                       // 골드 소모 (기본 재화)
        Guild,                          // 길드 선물 수
        Summoner,                       // 소환사 우정
        Unit,                           // 영웅 교류
        Item,                           // 물품 생산
        Explore_Akt_Gold,               // 기초 골드 수집
        Explore_Akt_CHAR_EXP,           // 기초 경험치 수집
        Explore_Farm_Gold,              // 비옥한 토지 골드 수집
        Explore_Farm_CHAR_EXP,          // 비옥한 토지 경험치 수집
        Guild_Star,                     // 총력전 별사탕
    }

    /// <summary>
    /// The values are compared against Master_Mission.byResetType. TIME makes IsOnRewardMission
    /// read iRequire_X and iRequire_N as an hour window instead of a count target.
    /// </summary>
    public enum EMISSION_RESET_TYPE
    {
        NORMAL,     //초기화 없음
        DAILY,      //일일마다 초기화
        TIME,       // 특정 범위 시간엔 Max
    }

    // The same reset kinds under their older name.
    public enum EMISSION_RESET : byte
    {
        /// <summary>
        /// Each member takes its byte value from EMISSION_RESET_TYPE, so the two enums stay equal
        /// member for member.
        /// </summary>
        NORMAL = (byte)EMISSION_RESET_TYPE.NORMAL,
        DAILY = (byte)EMISSION_RESET_TYPE.DAILY,
        TIME = (byte)EMISSION_RESET_TYPE.TIME,
    }

    /// <summary>
    /// NORMAL's value of 3 matches the iRequireType that FindChapterMissionPID treats as a
    /// normal-mode chapter mission. Any other value counts there as heroic.
    /// </summary>
    public enum EMISSION_CHAPTER_MODE
    {
        NORMAL = 3,
        HERO = 4,
    }

    /// <summary>
    /// One row of the mission table. Its fields are readonly, so only the constructors or the
    /// deserializer behind LoadFile can set them.
    /// </summary>
    [Serializable]
    public class Master_Mission
    {
        public readonly int iPID;
        public readonly string strName = string.Empty;
        public readonly byte byMissionType;
        public readonly int iRequireType;
        /// <summary>
        /// The meaning of iRequire_X and iRequire_N depends on the row. With TIME reset they are
        /// the start hour and the end hour. Otherwise iRequire_N is the count to reach, and
        /// iRequire_X is a stage PID or a chapter number used by GetMissionDesc and
        /// FindChapterMissionPID.
        /// </summary>
        public readonly int iRequire_X;
        public readonly int iRequire_N;
        public readonly byte byResetType;
        public readonly byte byRequire_User_Level;
        public readonly int iChar_PID;
        public readonly int iChar_Level;
        public readonly int Prev_Mission_PID;
        public readonly int Next_Mission1_PID;
        public readonly int Next_Mission2_PID;
        /// <summary>
        /// This is the fraction of the user's needed level-up amount paid for reward PID 6 below
        /// level 20. A value of -1 turns the scaling off, and the table quantity is paid instead.
        /// </summary>
        public readonly float fRewardExp_20lvLessPer;
        public readonly List<Info.SReward_Item> lstReward_Item;
        /// <summary>
        /// This reward is paid instead of PID 6 once the user is level 80 or higher.
        /// </summary>
        public readonly Info.SReward_Item ReplaceReward;
        private readonly string strDesc = string.Empty;

        public Master_Mission()
        {

        }

        /// <summary>
        /// Copies every field. The reward list gets a new List with the same elements, so adding to
        /// or removing from the copy's list leaves the source's list unchanged. The source's
        /// lstReward_Item and strDesc must be non-null, because the List constructor and
        /// ToCharArray are called on them.
        /// </summary>
        public Master_Mission(Master_Mission _cMission)
        {
            iPID = _cMission.iPID;
            strName = _cMission.strName;
            byMissionType = _cMission.byMissionType;
            iRequireType = _cMission.iRequireType;
            iRequire_X = _cMission.iRequire_X;
            iRequire_N = _cMission.iRequire_N;
            byResetType = _cMission.byResetType;
            byRequire_User_Level = _cMission.byRequire_User_Level;
            iChar_PID = _cMission.iChar_PID;
            iChar_Level = _cMission.iChar_Level;
            Prev_Mission_PID = _cMission.Prev_Mission_PID;
            Next_Mission1_PID = _cMission.Next_Mission1_PID;
            Next_Mission2_PID = _cMission.Next_Mission2_PID;
            ReplaceReward = _cMission.ReplaceReward;
            fRewardExp_20lvLessPer = _cMission.fRewardExp_20lvLessPer;
            lstReward_Item = new List<Info.SReward_Item>(_cMission.lstReward_Item);
            strDesc = new string(_cMission.strDesc.ToCharArray());
        }

        /// <summary>
        /// The GameObject is shown first and then hidden again for empty PIDs, so the caller gets
        /// both the visibility and the quantity from one call. A return of false means there is
        /// nothing to display.
        /// </summary>
        public bool GetRewardValue(Info.SReward_Item itemReward, GameObject goRewardItem, out Info.SReward_Item resultReward)
        {
            goRewardItem.SetActive(true);
            resultReward = new Info.SReward_Item();
            resultReward.iItem_PID = itemReward.iItem_PID;

            switch (itemReward.iItem_PID)
            {
                // PIDs -1 and 0 mean "no reward". resultReward keeps that PID with a default
                // quantity.
                case -1:
                case 0:
                    goRewardItem.SetActive(false);
                    return false;
                // Example: at level 15 with GetNeedExp() of 1000 and a factor of 0.05, the result
                // is Math.Round(50.0), so 50. Math.Round rounds halves to even, so 2.5 gives 2. At
                // level 20 to 79 the table quantity is used. At 80 and above the whole reward is
                // replaced by ReplaceReward, with ReplaceReward's PID.
                case 6:
                    Info_User infoUser = MonoSingleton<Info_Manager>.instance.User;
                    if (MonoSingleton<Info_Manager>.instance.User.GetLevel() < 80)
                    {
                        if (infoUser.GetLevel() >= 20 || fRewardExp_20lvLessPer == -1)
                            resultReward.iQty = itemReward.iQty;
                        else
                            resultReward.iQty = (int)Math.Round((double)(infoUser.GetNeedExp() * fRewardExp_20lvLessPer));
                    }
                    else
                        resultReward = new Info.SReward_Item(ReplaceReward.iItem_PID, ReplaceReward.iQty);
                    break;
                default:
                    resultReward.iQty = itemReward.iQty;
                    break;
            }

            return true;
        }

        private bool tryGetStageInfo(Def.EGAME_MODE_TYPE gameMode, int iStagePID, out Info_Map.Master_Stage stage)
        {
            return MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(gameMode, iStagePID, out stage);
        }
        /// <summary>
        /// strDesc is a string key, not display text. GetString resolves it to a format string, and
        /// the placeholders are then filled according to iRequireType. An empty or null key gives
        /// an empty result.
        /// </summary>
        public string GetMissionDesc()
        {
            string strMissionDesc = string.Empty;
            if (string.IsNullOrEmpty(strDesc) == false)
            {
                string strName = MonoSingleton<Info_Manager>.instance.String.GetString(strDesc);
                strMissionDesc = strName;

                switch (iRequireType)
                {
                    // Chapter and stage indexes are zero-based in the stage data and shown
                    // one-based. For example, iChapterIndex 2 and iStageIndex 4 fill the
                    // placeholders with 3 and 5. If the stage is not found, the unformatted text
                    // is returned.
                    case 201:
                    case 250:
                        Info_Map.Master_Stage normal;
                        if (iRequire_X > 0 && tryGetStageInfo(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iRequire_X, out normal))
                            strMissionDesc = string.Format(strName, normal.iChapterIndex + 1, normal.iStageIndex + 1);
                        break;
                    case 202:
                    case 251:
                        Info_Map.Master_Stage heroic;
                        if (iRequire_X > 0 && tryGetStageInfo(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, iRequire_X, out heroic))
                            strMissionDesc = string.Format(strName, heroic.iChapterIndex + 1, heroic.iStageIndex + 1);
                        break;
                    // The stage lookup only gates the formatting. The values inserted are
                    // iRequire_X and iRequire_N themselves, not fields of the stage.
                    case 106:
                        Info_Map.Master_Stage stage;
                        if (iRequire_X > 0 && tryGetStageInfo(Def.EGAME_MODE_TYPE.CHAOS_TOWER, iRequire_X, out stage))
                            strMissionDesc = string.Format(strName, iRequire_X, iRequire_N);
                        break;
                    case 801:
                    case 802:
                    case 803:
                    case 804:
                    case 805:
                    case 806:
                    case 807:
                    case 808:
                    case 809:
                    case 203:
                    case 205:
                    case 719:
                    case 720:
                    case 301:
                    case 401:
                    case 701:
                    case 709:
                        // These types insert only the required count, passed through
                        // Util.ConvNumberToStringWithComma.
                        strMissionDesc = string.Format(strName, Util.ConvNumberToStringWithComma(iRequire_N));
                        break;
                    default:
                        strMissionDesc = strName;
                        break;
                }
            }

            return strMissionDesc;
        }

        /// <summary>
        /// A TIME mission reads the device clock, not the server clock. The window is half-open, so
        /// X=12 and N=14 gives true from 12:00 through 13:59. If N is not above X, it never returns
        /// true. Other missions compare the user's count with the target. For example, a count of 5
        /// against iRequire_N 5 is true.
        /// </summary>
        public bool IsOnRewardMission(ref SMission_User data)
        {
            if (byResetType == (byte)EMISSION_RESET_TYPE.TIME)
            {
                int _curHour = DateTime.Now.Hour;
                return (_curHour >= iRequire_X) && (_curHour < iRequire_N);
            }
            else
                return data.iCurCount >= iRequire_N;

        }
    }

    /// <summary>
    /// A per-user progress entry from the server. It is a struct, so entries read from a list are
    /// copies, and an edited copy must be written back by index.
    /// </summary>
    public struct SMission_User
    {
        public int iPID;
        public int iCurCount;
        public int iRequire;
        public byte byState;

    }

    /// <summary>
    /// A flat PID index over all categories, rebuilt in Load_Mission_Table. It holds the same
    /// Master_Mission objects as dicCategoryTableData.
    /// </summary>
    private Dictionary<int, Master_Mission> dicMissionTableData = new Dictionary<int, Master_Mission>();

    //EMISSION_TYPE BY DICTIONARY
    private Dictionary<EMISSION_TYPE, Dictionary<int, Master_Mission>> dicCategoryTableData
        = new Dictionary<EMISSION_TYPE, Dictionary<int, Master_Mission>>();

    /// <summary>
    /// The TIME-reset master missions. CheckOnTimeMission fills this the first time it finds it
    /// empty.
    /// </summary>
    private List<Master_Mission> lstTimeMission = new List<Master_Mission>();
    private List<SMission_User> lstMission_User_Net = new List<SMission_User>();    //서버로 부터 받은 미션 PID List
    private List<SMission_User> lstMission_Achieve = new List<SMission_User>();    //업적 : 모드 구분
    private List<SMission_User> lstMission_Day = new List<SMission_User>();    //일일 : 모드 구분
    /// <summary>
    /// The user entries whose master type is CLEAR_CHAPTER. FindChapterMissionPID searches them.
    /// </summary>
    private List<SMission_User> lstMission_Chapter = new List<SMission_User>(); //37, 2, 3mode

    public Info_Mission()
    { 
    }

    /// <summary>
    /// Returns a copy of the list. Because the elements are structs, changes the caller makes do
    /// not reach lstMission_Achieve.
    /// </summary>
    public List<SMission_User> GetActiveMissionList()
    {
        return new List<SMission_User>(lstMission_Achieve);
    }

    public List<SMission_User> GetActiveDayMissionList()
    {
        return new List<SMission_User>(lstMission_Day);
    }

    //==============================================================================
    // 기본 동작 함수 ( 로딩 )
    //==============================================================================

    public override void Data_Init()
    {
        Load_Mission_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicMissionTableData);
        Util.DicDeleteAll(ref dicCategoryTableData);
        Util.ListDeleteAll(lstMission_User_Net);
        Util.ListDeleteAll(lstMission_Achieve); //모드 구분
        Util.ListDeleteAll(lstMission_Day); //모드 구분
        Util.ListDeleteAll(lstMission_Chapter);  //37, 2, 3mode

    }

    //==============================================================================
    // 테이블 데이터 로딩
    //==============================================================================

    private void Load_Mission_Table()
    {
        // Builds the path "Taiwan/Mission_Table". The result is deserialized straight into the
        // category-keyed dictionary.
        string _total_missioncategory_filepath = string.Format("{0}/{1}", c_Taiwan, c_MissionTable);

        //load file
        dicCategoryTableData = LoadFile<Dictionary<EMISSION_TYPE, Dictionary<int, Master_Mission>>>(_total_missioncategory_filepath);

        dicMissionTableData = new Dictionary<int, Master_Mission>();
        var itr = dicCategoryTableData.GetEnumerator();

        while (itr.MoveNext())
        {
            var itr2 = itr.Current.Value.GetEnumerator();

            while (itr2.MoveNext())
            {
                // Dictionary.Add throws if the same PID appears in two categories. Mission PIDs
                // must therefore be unique across the whole table.
                dicMissionTableData.Add(itr2.Current.Key, itr2.Current.Value);
            }
        }
    }

    //==============================================================================
    // Send & Recv & Get 함수 종류
    //==============================================================================

    public void SetUserMissionList(List<SMission_User> _missionlist)
    {
        // Each call replaces the whole net list. Entries with byState 1 are kept, and the month
        // mission is kept in any state. For example, {PID 5 state 0, PID 17 state 0, PID 8 state
        // 1} keeps 17 and 8.
        lstMission_User_Net.Clear();

        for (int i = 0; i < _missionlist.Count; ++i)
        {
            if (_missionlist[i].byState == 1)
            {
                lstMission_User_Net.Add(_missionlist[i]);
            }
            else if (_missionlist[i].iPID == iMONTH_MISSION_PID)
            {
                lstMission_User_Net.Add(_missionlist[i]);
            }
        }
    }

    /// <summary>
    /// The entry goes into the net list before the master lookup. An unknown PID therefore stays in
    /// lstMission_User_Net but reaches no category list. Types other than 1 and 2, including
    /// chapter missions, only reach their lists at the next SetUserMissionData. No duplicate check
    /// is made, and a PID of 0 or less is ignored.
    /// </summary>
    public void AddUserMission(SMission_User user_mission)
    {
        if (user_mission.iPID > 0)
        {
            lstMission_User_Net.Add(user_mission);

            Master_Mission _mastermission = null;
            if (TryGetMissionDataFromPID(user_mission.iPID, out _mastermission) == false)
            {
                Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", user_mission.iPID));
                return;
            }

            //type에 따라 리스트에 add
            if (_mastermission.byMissionType == 1)
                lstMission_Achieve.Add(user_mission);
            else if (_mastermission.byMissionType == 2)
                lstMission_Day.Add(user_mission);

            Debug.Log("AddUserMission_PID: " + user_mission.iPID);
        }
    }

    /// <summary>
    /// The achievement, day and chapter lists are cleared and rebuilt from the net list.
    /// </summary>
    public void SetUserMissionData()
    {
        lstMission_Achieve.Clear(); //모드 구분
        lstMission_Day.Clear(); //모드 구분
        lstMission_Chapter.Clear();  //37, 2, 3mode


        // PIDs with no master row are skipped here, and the lookup logs an error for each. Entries
        // of other mission types stay only in the net list.
        for (int i = 0; i < lstMission_User_Net.Count; ++i)
        {
            Master_Mission _target_data = null;
            if (TryGetMissionDataFromPID(lstMission_User_Net[i].iPID, out _target_data) == false)
            {
                continue;
            }

            switch ((EMISSION_TYPE)_target_data.byMissionType)
            {
                //상세 업적 조건
                case EMISSION_TYPE.ACHIEVE_MISSION:     //모드 구분
                    lstMission_Achieve.Add(lstMission_User_Net[i]); //모드 구분
                    break;
                case EMISSION_TYPE.DAY_MISSION:     //모드 구분
                    lstMission_Day.Add(lstMission_User_Net[i]); //모드 구분
                    break;
                case EMISSION_TYPE.CLEAR_CHAPTER:       //37, 2, 3mode
                    lstMission_Chapter.Add(lstMission_User_Net[i]);
                    break;
            }
        }
    }

    /// <summary>
    /// Looks only inside the given category, so a PID from another category fails. Both failure
    /// paths log the same error and leave data null.
    /// </summary>
    public bool TryGetMissionData(EMISSION_TYPE type, int mission_PID, out Master_Mission data)
    {
        if (dicCategoryTableData.ContainsKey(type))
        {
            bool result = dicCategoryTableData[type].TryGetValue(mission_PID, out data);
            if (result == false)
            {
                Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", mission_PID));
            }

            return result;
        }
        else
        {
            data = null;
            Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", mission_PID));
            return false;
        }
    }

    /// <summary>
    /// MissionTable에서 PID로 검색
    /// </summary>
    public bool TryGetMissionDataFromPID(int iMissionPID, out Master_Mission data)
    {
        if (dicMissionTableData.TryGetValue(iMissionPID, out data) == false)
        {
            Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", iMissionPID));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Find returns default(SMission_User) when nothing matches. Callers can tell that case apart
    /// by its iPID of 0.
    /// </summary>
    public SMission_User GetMission_UserFromPID(int mission_PID)
    {
        return lstMission_User_Net.Find(item => item.iPID == mission_PID);
    }

    /// <summary>
    /// Returns -1 when the PID is not in the net list.
    /// </summary>
    public int FindMissionIndex_UserFromPID(int mission_PID)
    {
        return lstMission_User_Net.FindIndex(item => item.iPID == mission_PID);
    }

    /// <summary>
    /// 미션 완료 후 남은 user mission 리스트에서 제거 ( PID 찾기 )
    /// </summary>
    /// <param name="mission_PID"></param>
    /// <returns></returns>
    public bool CompleteMissionDeleteFromPID(int mission_PID)
    {
        // Removes the entry from its category list only. The entry stays in lstMission_User_Net,
        // so it comes back at the next SetUserMissionData unless the server list has changed.
        // Types other than achievement, daily and chapter return false.
        bool _return = false;

        Master_Mission _master_mission_data = null;
        if (TryGetMissionDataFromPID(mission_PID, out _master_mission_data) == false)
        {
            return _return;
        }

        switch ((EMISSION_TYPE)_master_mission_data.byMissionType)
        {
            case EMISSION_TYPE.ACHIEVE_MISSION:     //모드 구분
                int _iListIndex_achieve = lstMission_Achieve.FindIndex(item => item.iPID == mission_PID);   //모드 구분
                if (_iListIndex_achieve == -1)
                {
                    _return = false;
                }
                else
                {
                    _return = lstMission_Achieve.Remove(lstMission_Achieve[_iListIndex_achieve]); //모드 구분
                }
                break;
            case EMISSION_TYPE.DAY_MISSION:     //모드 구분
                // A daily mission other than the month mission is removed from the daily list. The
                // month mission is kept, and its state is set to 0.
                if (_master_mission_data.iPID != iMONTH_MISSION_PID)
                {
                    int _iListIndex_day = lstMission_Day.FindIndex(item => item.iPID == mission_PID);   //모드 구분
                    if (_iListIndex_day == -1)
                    {
                        _return = false;
                    }
                    else
                    {
                        _return = lstMission_Day.Remove(lstMission_Day[_iListIndex_day]); //모드 구분
                    }
                }
                else
                {
                    // The struct copy is edited and written back at its net-list index. The month
                    // mission must be in lstMission_User_Net here, or the index would be -1.
                    SMission_User _UsermissionData = GetMission_UserFromPID(mission_PID);
                    _UsermissionData.byState = (byte)0;
                    lstMission_User_Net[FindMissionIndex_UserFromPID(mission_PID)] = _UsermissionData;
                    _return = true;
                }
                break;
            case EMISSION_TYPE.CLEAR_CHAPTER:       //37, 2, 3mode
                int _iListIndex_chapter = lstMission_Chapter.FindIndex(item => item.iPID == mission_PID);
                if (_iListIndex_chapter == -1)
                {
                    _return = false;
                }
                else
                {
                    _return = lstMission_Chapter.Remove(lstMission_Chapter[_iListIndex_chapter]);
                }
                break;
        }

        return _return;
    }

    public void SetMissionIcon(UITexture Tex_Mission, int _PID)
    {

        Master_Mission _data = null;

        if (TryGetMissionDataFromPID(_PID, out _data) == false)
        {
            return;
        }

        // TIME missions share one fixed icon. Others load a texture named by their PID, so PID 42
        // loads "Icon/DailyMission/42".
        if ((EMISSION_RESET_TYPE)_data.byResetType == EMISSION_RESET_TYPE.TIME)
        {
            Tex_Mission.mainTexture = SR_Global.Resource_Load_Texture2D("Icon/DailyMission/stamina");
        }
        else
        {
            Tex_Mission.mainTexture = SR_Global.Resource_Load_Texture2D("Icon/DailyMission/" + _PID);
        }

    }

    /// <summary>
    /// Returns true for any mission without TIME reset. For a TIME mission it returns true only
    /// before today's window, judged by server hour. For example, with X=12 and N=14: hour 10 gives
    /// true, hour 13 gives false, and hour 15 gives false. The window check inside
    /// IsOnRewardMission still uses the device clock.
    /// </summary>
    public bool IsTimeMissionNoneClear(Master_Mission _SrcMission)
    {
        DateTime _dtCur = MonoSingleton<TimeManager>.instance.dtServerTime;

        if (_SrcMission.byResetType == (byte)EMISSION_RESET_TYPE.TIME)
        {
            // With TIME reset, IsOnRewardMission ignores the count, so a blank entry is enough.
            SMission_User _tempMission = new SMission_User();
            if (_SrcMission.IsOnRewardMission(ref _tempMission) == false
                && _dtCur.Hour < _SrcMission.iRequire_N)
            {
                return true;
            }

            return false;
        }

        return true;
    }

    public bool CheckOnTimeMission()
    {
        // The cache is built lazily from the flat table. If the table has no TIME missions, the
        // list stays empty and the table is scanned again on every call.
        if (lstTimeMission == null || lstTimeMission.Count == 0)
        {
            var itr = dicMissionTableData.GetEnumerator();
            while (itr.MoveNext())
            {
                if ((EMISSION_RESET_TYPE)itr.Current.Value.byResetType == EMISSION_RESET_TYPE.TIME)
                    lstTimeMission.Add(itr.Current.Value);
            }
        }

        var itr_time = lstTimeMission.GetEnumerator();
        while (itr_time.MoveNext())
        {
            int infoDayMissionIndex = lstMission_Day.FindIndex(item => item.iPID == itr_time.Current.iPID);

            // A time mission the user does not hold gets a default entry with iPID 0. The check
            // below then skips it. The method returns true as soon as any held time mission is
            // inside its hour window.
            SMission_User infoUserMission = (infoDayMissionIndex != -1) ? (lstMission_Day[infoDayMissionIndex]) : (new SMission_User());
            if (infoUserMission.iPID > 0 && itr_time.Current.IsOnRewardMission(ref infoUserMission))
                return true;
        }

        return false;
    }

    public List<Master_Mission> FindChapterMissionPID(Def.EGAME_MODE_TYPE mode, int iChapter)
    {
        List<Master_Mission> _missionList = new List<Master_Mission>();
        var itr = lstMission_Chapter.GetEnumerator();

        while (itr.MoveNext())
        {
            Master_Mission temp = null;
            if (TryGetMissionDataFromPID(itr.Current.iPID, out temp) == false)
            {
                continue;
            }

            // An iRequireType of 3 counts as normal mode, and every other value counts as heroic.
            // A mission matches when its iRequire_X equals the chapter asked for.
            Def.EGAME_MODE_TYPE _missionMode = (temp.iRequireType == 3) ? Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL : Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
            if (_missionMode == mode && temp.iRequire_X == iChapter)
            {
                _missionList.Add(temp);
            }
        }

        return _missionList;
    }

    public bool IsChapterMission(int iMissionPID)
    {
        // The indexer throws KeyNotFoundException if the loaded table has no CLEAR_CHAPTER
        // category.
        return dicCategoryTableData[EMISSION_TYPE.CLEAR_CHAPTER].ContainsKey(iMissionPID);
    }
    public void Recv_Rpy_MissionList(SRNet.Rpy_MissionList rpy)
    {
        // The filtering must run before the rebuild, because SetUserMissionData reads only
        // lstMission_User_Net.
        SetUserMissionList(rpy.lstMissionList);
        SetUserMissionData();
    }

    public void Recv_Ntf_Mission_Complete_Popup(List<int> lstCompletePID)
    {
        MonoSingleton<UI_PopupManager>.instance.OpenRealTimeMission(lstCompletePID);
    }

    public void Recv_Rpy_Mission_Complete_Chapter(SRNet.Rpy_MissionComplete rpy)
    {
        List<UI_RewardInfo_Popup.SRewardInfo> lstReward = new List<UI_RewardInfo_Popup.SRewardInfo>();
        List<Info_Item.Master_Item> lstMasterItem = new List<Info_Item.Master_Item>();

        for (int i = 0; i < rpy.lst_Reward.Count; ++i)
        {
            UI_RewardInfo_Popup.SRewardInfo _reward = new UI_RewardInfo_Popup.SRewardInfo();
            _reward.iPID = rpy.lst_Reward[i].iPID;
            _reward.iQty = rpy.lst_Reward[i].iQty;

            // Rewards that are not items are added to the user's data, except PIDs 6 and 7, which
            // are skipped here. Item rewards go to the inventory, and the quantity shown becomes
            // the value that SetHaveItem returns.
            if (Def.Util.IsSortOfNoneItemPID(_reward.iPID))
            {
                if (_reward.iPID != 7
                    && _reward.iPID != 6)
                {
                    MonoSingleton<Info_Manager>.instance.User.AddNoneItemData((Def.ENONE_ITEM_PID)_reward.iPID, _reward.iQty);
                }
            }
            else
            {
                _reward.iQty = MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(rpy.lst_Reward[i]);
            }
            lstReward.Add(_reward);

            Info_Item.Master_Item item = null;
            MonoSingleton<Info_Manager>.instance.Item.TryGetItem(_reward.iPID, out item);
            lstMasterItem.Add(item);
        }

        MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.OpenRewardPopup(lstReward, null);

        // Chapter navigation is advanced only after the reward popup has been opened.
        LobbyNaviSystem.current.ChapterRewaedNavigation();
    }

    public void Recv_Rpy_Mission_Complete(SRNet.Rpy_MissionComplete rpy)
    {
        List<Info.SReward_Item> lstRewardItem = new List<Info.SReward_Item>();

        for (int i = 0; i < rpy.lst_Reward.Count; ++i)
        {
            Info.SReward_Item _RewardItem = new Info.SReward_Item();
            _RewardItem.iItem_PID = rpy.lst_Reward[i].iPID;
            _RewardItem.iQty = rpy.lst_Reward[i].iQty;

            // Handles reward PIDs the same way as the chapter reply: rewards that are not items,
            // other than PIDs 6 and 7, go to the user's data, and items show the quantity that
            // SetHaveItem returns.
            if (Def.Util.IsSortOfNoneItemPID(_RewardItem.iItem_PID))
            {
                if (_RewardItem.iItem_PID != 7
                    && _RewardItem.iItem_PID != 6)
                {
                    MonoSingleton<Info_Manager>.instance.User.AddNoneItemData((Def.ENONE_ITEM_PID)_RewardItem.iItem_PID, _RewardItem.iQty);
                }
            }
            else
            {
                _RewardItem.iQty = MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(rpy.lst_Reward[i]);
            }
            lstRewardItem.Add(_RewardItem);

        }

        // 다음 미션 리스트 추가 작업
        for (int i = 0, max = rpy.lstNextMission.Count; i < max; ++i)
        {
            // Follow-up missions go through AddUserMission, so they reach the achievement or daily
            // list straight away. Chapter missions wait for the next full rebuild.
            AddUserMission(rpy.lstNextMission[i]);
        }

        // The panel is told about the completed PID and the rewards after the inventory and
        // mission lists have been updated.
        UI_Mission_Panel panel = MonoSingleton<PanelManager>.instance.Mission;
        panel.Recv_Rpy_MissionComplete_Succ(rpy.iPid, lstRewardItem);
    }

}
