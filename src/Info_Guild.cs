/*
 * Keeps the client-side guild state: Data_Init loads four master tables from the Guild folder, and
 * the class then holds the player's guild record, member lists, logs, activity and buff levels,
 * updating them from server replies. Recv_ handlers copy reply fields into sMyGuildInfo and into
 * the member and buff dictionaries. Every Send_ management method goes through
 * send_Req_Guild_Manage to NetManager_GS, using the guild number stored in sMyGuildInfo. Buff
 * levels live in PlayerGuildBuff objects keyed by buff PID, and each level multiplies the master
 * table's per-level value. An empty buff list or a non-positive buff PID counts as having no guild
 * and resets the personal guild data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using SRNet;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Info_Guild : InfoType
{
    #region 길드 컨스턴트
    public const int GUILD_NAME_MAX = 14;

    private const string c_GuildFolder = @"Guild/";
    private const string c_Guild_Level_Table = @"Guild_Level_Table";
    private const string c_Guild_GoldDonate_Table = @"Guild_GoldDonate_Table";
    private const string c_GuildBuff_Point_Table = @"GuildBuff_Point_Table";
    private const string c_Guild_Buff_Table = @"Guild_Buff_Table";

    public enum EGUILD_CREATECOST
    {
        EDIA = 200,
        EGOLD = 100000,
    };
    #endregion

    #region 마스터 데이터
    /// <summary>
    /// Loaded rows of the guild level table. No constructor here sets the readonly fields, so an
    /// instance made with new, as GetGuildInfo_Level returns for an unknown level, holds only
    /// zeros.
    /// </summary>
    [System.Serializable]
    public class Master_GuildLevel
    {
        public readonly int iLevel;
        public readonly int iNeedPoint;
        public readonly int iMaxMember;
        public readonly int iNeedSkillBuildPoint;
        public readonly int iNeedShopBuildPoint;
        public readonly float fDiscount;
    };

    [System.Serializable]
    public class Master_GuildDonation
    {
        public readonly byte byNum;
        public readonly int iDonationGold;
        public readonly int iGivePoint;
    };

    [System.Serializable]
    public class Master_GuildBuff
    {
        /// <summary>
        /// iPID is the key used in _dicMasterGuildBuff and the value the server sends as
        /// SGuild_Buff.iBuffPID.
        /// </summary>
        public readonly int iPID;
        public readonly string BuffName;
        public readonly string BuffDesc;
        public readonly string BuffIconName;
        public readonly EGUILD_BUFF_TYPE BuffType;
        /// <summary>
        /// What BuffTypeSub means depends on BuffType. For ATTR_ENHANCE it holds a Def.E_ATTRIBUTE
        /// value; for ETC it holds an EGUILD_BUFF_TYPE_ETC_SUB value. The helper methods below
        /// compare it as a byte.
        /// </summary>
        public readonly byte BuffTypeSub;
        public readonly int iMaxLevel;
        public readonly float fAddValPerLevel;

        public string GetBuffName()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(BuffName);
        }

        public string GetBuffDescFormat()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(BuffDesc);
        }

        public bool IsAttributeEnhanceBuff()
        {
            return this.BuffType == EGUILD_BUFF_TYPE.ATTR_ENHANCE;
        }

        public bool IsAttributeEnhanceBuff(Def.E_ATTRIBUTE attr)
        {
            return IsAttributeEnhanceBuff() && this.BuffTypeSub == (byte)attr;
        }

        /// <summary>
        /// 속성강화버프가 아니면 Def.E_ATTRIBUTE.NONE(0)을 반환.
        /// </summary>
        public Def.E_ATTRIBUTE GetAttributeBuffType()
        {
            // BuffTypeSub is only read as an attribute when BuffType is ATTR_ENHANCE. For an ETC
            // buff with sub-type 1, this returns NONE rather than attribute 1.
            return (Def.E_ATTRIBUTE)(IsAttributeEnhanceBuff() ? BuffTypeSub : (int)(Def.E_ATTRIBUTE.NONE));
        }

        public bool IsEtcBuff()
        {
            return this.BuffType == EGUILD_BUFF_TYPE.ETC;
        }

        public bool IsEtcBuff(EGUILD_BUFF_TYPE_ETC_SUB etcSubType)
        {
            return IsEtcBuff() && this.BuffTypeSub == (byte)etcSubType;
        }
    };
    #endregion


    #region 길드버프 수치에 대한 버프/디버프 열거체 정의
    /// <summary>
    /// Master_GuildBuff.BuffType
    /// </summary>
    public enum EGUILD_BUFF_TYPE
    {
        /// <summary>
        /// 속성강화 버프 타입 - 길드 버프 테이블 상에는 1
        /// </summary>
        ATTR_ENHANCE = 1,

        /// <summary>
        /// 기타 타입 - 소환수 특성, 길드 탐험보상 증가
        /// </summary>
        ETC = 10,
    };

    public enum EGUILD_BUFF_TYPE_ETC_SUB
    {
        EXPLORE = 0,    // 길드 탐험 보상 증가
        SUMMONERS_BATTLE = 1,   // 소환사대전 보상 증가
    }
    #endregion

    #region 길드 마스터 데이터
    /// <summary>
    /// Keyed by guild level. GetGuildMaxLevel finds the top level by looking for the first row,
    /// other than level 1, whose iNeedPoint is 0.
    /// </summary>
    private Dictionary<int, Master_GuildLevel> _dicMasterGuildLevel = new Dictionary<int, Master_GuildLevel>();
    private Dictionary<int, Master_GuildDonation> _dicMasterGuildDonation = new Dictionary<int, Master_GuildDonation>();
    /// <summary>
    /// Maps the ordinal number of a buff point (starting at 1) to the donation it costs. The cost
    /// queries look up iBuffSkillPoint_Used + 1 for the next point and keep counting upward from
    /// there.
    /// </summary>
    private Dictionary<int, int> _dicMasterGuildBuffPointCost = new Dictionary<int, int>();
    private Dictionary<int, Master_GuildBuff> _dicMasterGuildBuff = new Dictionary<int, Master_GuildBuff>();
    #endregion
    
    #region 길드 데이터

    public const int GUILD_BUFF_POINT_MAX = 300;

    /// <summary>
    /// 수신한 길드 리스트. int-페이지인덱스, list-해당 페이지에서 수신한 길드 목록
    /// </summary>
    private Dictionary<int, List<SGuild>> _dicRecvGuildList = new Dictionary<int, List<SGuild>>();

    private long lGuildNo = 0;
    private long lMyGuildCoin = 0;      // 길드원들이 기부한 재화
    /// <summary>
    /// Set from lEnd_Time in the guild list reply and from lQuitTime in manage replies.
    /// </summary>
    private long lGuild_WaitTime = 0;   // 남은 퇴출 대기 시간. 0 이면 즉시 가입 가능

    /// <summary>
    /// Runtime state of one guild buff: the level the server reports, plus fValue derived from the
    /// master row. masterBuff may be null when the PID is missing from the master table, so every
    /// query method checks it before use.
    /// </summary>
    public class PlayerGuildBuff
    {
        public readonly int iPID;
        public readonly Master_GuildBuff masterBuff;
        public int iLevel { get; private set; }
        public int iMaxLevel { get { return this.masterBuff == null ? 0 : this.masterBuff.iMaxLevel; } }
        public float fValue { get; private set; }

        /// <summary>
        /// Used while seeding level-0 entries from the master table. The master object must not be
        /// null, because iPID is read from it.
        /// </summary>
        public PlayerGuildBuff(Master_GuildBuff master)
        {
            this.iPID = master.iPID;
            this.masterBuff = master;
            this.fValue = 0f;
            this.iLevel = 0;
        }

        public PlayerGuildBuff(Info_Guild infoGuild, SGuild_Buff buff)
        {
            this.iPID = buff.iBuffPID;
            // When the PID is not in the master table, TryGetValue leaves masterBuff null. The
            // buff is still stored, and its value and name fall back to 0 and empty.
            infoGuild.TryGetGuildBuff(this.iPID, out this.masterBuff);
            this.fValue = 0f;
            this.SetLevel(buff.iLevel);
        }

        /// <summary>
        /// The level is stored even when masterBuff is null, but fValue only follows it while a
        /// master row exists and the level is positive. Example: level 3 with fAddValPerLevel 1.5
        /// gives fValue 4.5. Level 0 or below gives 0.
        /// </summary>
        public void SetLevel(int level)
        {
            this.iLevel = level;
            if (this.masterBuff != null && this.iLevel > 0)
            {
                this.fValue = this.iLevel * this.masterBuff.fAddValPerLevel;
            }
            else
            {
                this.fValue = 0f;
            }
        }

        /// <summary>
        /// 수련초기화 시 반환해줄 버프포인트를 구한다.
        /// 버프 레벨을 2로 나누어 버림함.
        /// ex) 레벨이 3(==버프포인트 3) => 1 반환
        /// </summary>
        public int CalcReturnBuffPointIfLevelReset()
        {
            // A right shift by one equals halving with the remainder dropped for non-negative
            // levels, so level 0 and level 1 both return 0.
            return this.iLevel >> 1;
        }

        public bool IsAttributeEnhanceBuff()
        {
            return this.masterBuff == null ? false : this.masterBuff.IsAttributeEnhanceBuff();
        }

        public bool IsAttributeEnhanceBuff(Def.E_ATTRIBUTE attr)
        {
            return this.masterBuff == null ? false : this.masterBuff.IsAttributeEnhanceBuff(attr);
        }

        public Def.E_ATTRIBUTE GetAttributeBuffType()
        {
            return (Def.E_ATTRIBUTE)(this.masterBuff == null ? 0 : (int)this.masterBuff.GetAttributeBuffType());
        }

        public bool IsEtcBuff()
        {
            return this.masterBuff == null ? false : this.masterBuff.IsEtcBuff();
        }

        public bool IsEtcBuff(EGUILD_BUFF_TYPE_ETC_SUB etcSubType)
        {
            return this.masterBuff == null ? false : this.masterBuff.IsEtcBuff(etcSubType);
        }

        public string GetName()
        {
            return this.masterBuff == null ? string.Empty : this.masterBuff.GetBuffName();
        }

        /// <summary>
        /// iPrefixForInGameTooltip > 0 일 경우 인게임 툴팁용 스타일로 매개변수에 해당하는 숫자 값을 앞에 붙임.
        /// b-길드 구성원의 경우 숫자값 + '합계값'으로 표시, false-길드미가입자의 경우 '합계값'만 표시.
        /// </summary>
        public string GetDesc(int iPrefixForInGameTooltip = 0, bool bGuildUserForInGameTooltip = true)
        {
            // Returns an empty string when there is no master row. Otherwise the colour-tagged
            // value text becomes argument {0} of the localized description format.
            string strDesc = string.Empty;

            if (this.masterBuff != null)
            {
                StringBuilder sb = new StringBuilder();
                bool bAddPlusCharBeforeValue = true;

                if (iPrefixForInGameTooltip > 0)
                {
                    // Example: prefix 10 for a guild member with fValue 4.5 builds "[A0A0A0]10[-]
                    // + [FFFF24]4.5[-]". For a non-member, only "[A0A0A0]10[-]" is built, because
                    // the value part is skipped.
                    sb.AppendFormat("[A0A0A0]{0}[-]", iPrefixForInGameTooltip);
                    if (bGuildUserForInGameTooltip)
                        sb.AppendFormat(" + ");
                    else bAddPlusCharBeforeValue = false;
                }

                if (bAddPlusCharBeforeValue)
                {
                    // The format 0.## prints at most two decimals and no trailing zeros: 4.5
                    // prints "4.5", 3.333 prints "3.33" and 4 prints "4".
                    sb.AppendFormat("[FFFF24]{0:0.##}[-]", this.fValue);
                }

                string fmt = this.masterBuff.GetBuffDescFormat();
                strDesc = string.Format(fmt, sb.ToString());
            }
            
            return strDesc;
        }
    };

    /// <summary>
    /// (key: 버프PID, PlayerGuildBuff: 값을 가진 길드 버프)
    /// </summary>
    private Dictionary<int, PlayerGuildBuff> _dicMyGuildBuff = new Dictionary<int, PlayerGuildBuff>();

    /// <summary>
    /// 수신한 길드멤버 목록. int-리스트 타입(0:자신, 1:길드마스터, 2:길드부마스터, 3:길드원)
    /// </summary>
    private Dictionary<int, List<SGuildMember>> _dicMyGuildMember = new Dictionary<int, List<SGuildMember>>();

    /// <summary>
    /// 수신한 길드로그 목록. List 하나가 한날짜, List 내부 원소(log) 1개가 글 한개.
    /// </summary>
    private List<List<SGuildLog>> _lstMyGuildLog = new List<List<SGuildLog>>();

    /// <summary>
    /// 수신한 길드원 활동 현황 목록
    /// </summary>
    private List<SMemberActivity> _lstMyGuildMemberActivity = new List<SMemberActivity>();

    /// <summary>
    /// 내 길드 정보
    /// </summary>
    private SMyGuild sMyGuildInfo = new SMyGuild();
    #endregion

    public Info_Guild()
    {
    }
   
    /// <summary>
    /// Order matters for callers. Init_Guild_Buff replaces _dicMyGuildBuff with fresh level-0
    /// entries, so running Data_Init after guild replies have been received would discard the buff
    /// levels they set.
    /// </summary>
    public override void Data_Init()
    {
        Init_Guild_Level();
        Init_Guild_Donation();
        Init_GuildBuff_Cost();
        Init_Guild_Buff();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll<int, Master_GuildLevel>(ref _dicMasterGuildLevel);
        Util.DicDeleteAll<int, Master_GuildDonation>(ref _dicMasterGuildDonation);
        Util.DicDeleteAll<int, int>(ref _dicMasterGuildBuffPointCost);
        Util.DicDeleteAll<int, Master_GuildBuff>(ref _dicMasterGuildBuff);

        // Received guild list pages are dropped together with the master tables.
        Util.DicDeleteAllToKeyIntList(_dicRecvGuildList, true);
        // ClearMyGuildData runs before _dicMyGuildBuff is passed to DicDeleteAll, so its
        // buff-level reset still works on the existing dictionary.
        ClearMyGuildData();

        Util.DicDeleteAll<int, PlayerGuildBuff>(ref _dicMyGuildBuff);
    }

    /// <summary>
    /// An unknown level gives a new, all-zero row rather than null, so callers cannot tell
    /// "missing" apart by a null check.
    /// </summary>
    public Master_GuildLevel GetGuildInfo_Level(int _iLevel)
    {
        if (_dicMasterGuildLevel.ContainsKey(_iLevel))
            return _dicMasterGuildLevel[_iLevel];
        else
            return new Master_GuildLevel();
    }

    public int GetGuildMaxLevel()
    {
        // Example: rows 1 to 11 where only row 11, and possibly row 1, have iNeedPoint 0 give 11 -
        // 1 = 10. With no such row, Find returns a default pair whose key is 0, and the result is
        // -1. When several rows match, the dictionary's enumeration order decides which one is
        // used.
        int maxlevel = _dicMasterGuildLevel.ToList().Find(item => item.Value.iNeedPoint == 0 && item.Key != 1).Key - 1;
        return maxlevel;
    }

    /// <summary>
    /// Returns the donation cost of the single next buff point, and reports through bEnoughDonate
    /// whether the guild's donation total covers it.
    /// </summary>
    public int GetNeedDonateForBuyBuffPoint(out bool bEnoughDonate)
    {
        int iNeedAmount = 0;
        bEnoughDonate = false;
        // At the cap of GUILD_BUFF_POINT_MAX used points, or when the cost table has no row for
        // the next point, the result is 0 and bEnoughDonate stays false.
        if (this.sMyGuildInfo.iBuffSkillPoint_Used < GUILD_BUFF_POINT_MAX)
        {
            int iNextBuffPoint = this.sMyGuildInfo.iBuffSkillPoint_Used + 1;
            if (_dicMasterGuildBuffPointCost.TryGetValue(iNextBuffPoint, out iNeedAmount))
            {
                bEnoughDonate = iNeedAmount <= this.sMyGuildInfo.lGuildDonate;
            }
        }

        return iNeedAmount;
    }

    /// <summary>
    /// Sums the cost of the next iBuyPoint buff points. Example: with 5 points used and iBuyPoint
    /// 3, it adds the costs of points 6, 7 and 8.
    /// </summary>
    public int GetNeedDonateForBuyBuffPoint(int iBuyPoint)
    {
        int iNeedAmount = 0;

        if (this.sMyGuildInfo.iBuffSkillPoint_Used < GUILD_BUFF_POINT_MAX)
        {
            // The cap is checked only once, before the loop. After that, the sum stops only when
            // iBuyPoint runs out or the cost table has no row for the next point. In the second
            // case, the partial sum is returned.
            int iNextBuffPoint = this.sMyGuildInfo.iBuffSkillPoint_Used + 1;
            while (iBuyPoint > 0)
            {
                int iAmount = 0;
                if (_dicMasterGuildBuffPointCost.TryGetValue(iNextBuffPoint, out iAmount))
                {
                    iNeedAmount += iAmount;
                    ++iNextBuffPoint;
                    --iBuyPoint;
                }
                else
                {
                    break;
                }
            }
        }

        return iNeedAmount;
    }

    /// <summary>
    /// Counts how many further points the guild donation total can buy, one at a time. Example: a
    /// total of 250 and costs of 100 for each next point gives 2, with 50 left over.
    /// </summary>
    public int GetBuyAbleMaxPoint()
    {
        long lUserDonate = this.sMyGuildInfo.lGuildDonate;
        // 버프 포인트 = 길드 버프 숫자 = 포인트 비용 하트 숫자
        int iMaxAbleBuffPoint = 0;
        int iCurBuffPoint = this.sMyGuildInfo.iBuffSkillPoint_Used;

        while(lUserDonate > 0)
        {
            int iNeedDonate = 0;
            int iNextBuffPoint = iCurBuffPoint + 1;
            if (_dicMasterGuildBuffPointCost.TryGetValue(iNextBuffPoint, out iNeedDonate))
            {
                // The loop stops at the first point that cannot be afforded, so a cheaper point
                // later in the table is never counted.
                if (iNeedDonate > lUserDonate)
                    break;

                lUserDonate -= iNeedDonate;
                ++iMaxAbleBuffPoint;
                ++iCurBuffPoint;
            }
            else
                break;
        }

        return iMaxAbleBuffPoint;
    }

    /// <summary>
    /// 길드 버프의 총 갯수를 반환.
    /// </summary>
    public int GetGuildBuffCount()
    {
        return this._dicMasterGuildBuff.Count;
    }

    /// <summary>
    /// The out value is null when the PID is unknown. PlayerGuildBuff's constructor relies on this
    /// to leave masterBuff null.
    /// </summary>
    public bool TryGetGuildBuff(int iPID, out Master_GuildBuff info)
    {
        return this._dicMasterGuildBuff.TryGetValue(iPID, out info);
    }

    public string GetGuildBuffName(int iPID)
    {
        string strName = string.Empty;
        Master_GuildBuff info;
        if (TryGetGuildBuff(iPID, out info))
        {
            strName = MonoSingleton<Info_Manager>.instance.String.GetString(info.BuffName);
        }

        return strName;
    }

    /// <summary>
    /// Stores a page, overwriting any page already received under the same index.
    /// </summary>
    public void AddGuildList(int iPage, List<SGuild> lstGuild)
    {
        if (this._dicRecvGuildList.ContainsKey(iPage))
            _dicRecvGuildList[iPage] = lstGuild;
        else
            _dicRecvGuildList.Add(iPage, lstGuild);
    }

    /// <summary>
    /// Returns null for pages that were never received. Recv_Rpy_Guild_List stores only non-empty
    /// pages.
    /// </summary>
    public List<SGuild> GetGuildList(int iPage)
    {
        if (this._dicRecvGuildList.ContainsKey(iPage))
            return this._dicRecvGuildList[iPage];
        else
            return null;
    }

    public void AddGuildMemberList(int iPage, List<SGuildMember> lstMemeber)
    {
        if (_dicMyGuildMember.ContainsKey(iPage))
            _dicMyGuildMember[iPage] = lstMemeber;
        else
            _dicMyGuildMember.Add(iPage, lstMemeber);
    }

    /// <summary>
    /// Only key 0 is read. Once the dictionary holds any entry, key 0 must be present, or the
    /// indexer throws.
    /// </summary>
    public List<SGuildMember> GetGuildMemberList(byte membertype)
    {
        if (this._dicMyGuildMember.Count != 0)
            return _dicMyGuildMember[0].FindAll(item => item.byMemberType == membertype);
        else
            return null;
    }

    public List<SGuildMember> GetGuildMemberListAll()
    {
        // Leaves out the player's own SELF entry and any pending REQUEST entries, so the list
        // covers only the actual roster.
        if (this._dicMyGuildMember.Count != 0)
            return _dicMyGuildMember[0].FindAll(item => item.byMemberType != (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_SELF &&
                item.byMemberType != (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_REQUEST);
        else
            return null;
    }

    public bool IsAddSubMasterEnable()
    {
        var list = this.GetGuildMemberListAll();
        if (list != null)
            list = list.FindAll(item => item.byMemberType == (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_SUBMASTER);
        // True while the roster has fewer than two sub-masters. Without a received member list,
        // the result is false.
        return list != null && list.Count < 2;
    }

    public int GetAllGuildMemberCount()
    {
        var list = this.GetGuildMemberListAll();
        return list == null ? 0 : list.Count;
    }

    /// <summary>
    /// Searches every list in the member dictionary. A member whose lUserNo is 0 is the "not found"
    /// result, and it is also what comes back when the dictionary is empty.
    /// </summary>
    public SGuildMember GetGuildMember(long lUserNo)
    {
        SGuildMember member = new SGuildMember();
        foreach (var item in this._dicMyGuildMember)
        {
            member = item.Value.Find(item_ => item_.lUserNo == lUserNo);
            // Find gives an empty member when nothing matches, so lUserNo 0 is what marks a miss
            // here.
            if (member.lUserNo != 0)
            {
                return member;
            }
        }

        return member;
    }

    public SGuildMember GetGuildMember(string _strName)
    {
        SGuildMember member = new SGuildMember();
        foreach (var item in this._dicMyGuildMember)
        {
            member = item.Value.Find(item_ => item_.strUserName == _strName);
            if (member.lUserNo != 0)
            {
                return member;
            }
        }

        return member;
    }

    /// <summary>
    /// Replaces in place the member that has the same lUserNo in whichever list holds it. If no
    /// list has that member, the entry is appended to list 0, which must already exist.
    /// </summary>
    void AddGuildMember(SGuildMember _sInfo)
    {
        foreach (var item in this._dicMyGuildMember)
        {
            int _iIndex = item.Value.FindIndex(item_ => item_.lUserNo == _sInfo.lUserNo);
            if (_iIndex != -1)
            {
                // A matching entry whose lUserNo is 0 is removed instead of replaced.
                if (_sInfo.lUserNo == 0)
                    this._dicMyGuildMember[item.Key].RemoveAt(_iIndex);
                else
                    this._dicMyGuildMember[item.Key][_iIndex] = _sInfo;
                return;
            }
        }

        this._dicMyGuildMember[0].Add(_sInfo);
    }

    /// <summary>
    /// Removes only the first match found across the lists. An unknown user number changes nothing.
    /// </summary>
    void RemoveGuildMember(long _lUserNo)
    {
        foreach (var item in this._dicMyGuildMember)
        {
            int _iIndex = item.Value.FindIndex(item_ => item_.lUserNo == _lUserNo);
            if (_iIndex != -1)
            {
                this._dicMyGuildMember[item.Key].RemoveAt(_iIndex);
                return;
            }
        }
    }

    /// <summary>
    /// Replaces the whole record and then rebuilds the buff levels from its buff list. If that list
    /// is empty, refreshMyGuildBuff clears all guild data, including the record just stored.
    /// </summary>
    public void SetMyGuildInfo(ref SMyGuild info)
    {
        sMyGuildInfo = info;

        refreshMyGuildBuff();
    }

    public SMyGuild GetMyGuildInfo()
    {
        return sMyGuildInfo;
    }

    public bool IsGuildJoined()
    {
        // True only for master, sub-master or ordinary member. Any other member type, such as
        // EGUILD_MEMEBER_REQUEST, counts as not joined even when a guild number is set.
        return this.lGuildNo > 0 && (this.IsGuildManagePermission() || this.sMyGuildInfo.byMemberType == (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_GUILD);
    }

    public bool IsGuildMaster()
    {
        return this.lGuildNo > 0 && this.sMyGuildInfo.byMemberType == (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_MASTER;
    }

    public bool IsGuildSubMaster()
    {
        return this.lGuildNo > 0 && this.sMyGuildInfo.byMemberType == (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_SUBMASTER;
    }

    /// <summary>
    /// Also requires a positive guild number, so a stale member type left after leaving the guild
    /// grants nothing while lGuildNo is 0.
    /// </summary>
    public bool IsGuildManagePermission()
    {
        return this.lGuildNo > 0 && (this.sMyGuildInfo.byMemberType == (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_MASTER || this.sMyGuildInfo.byMemberType == (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_SUBMASTER);
    }

    public void SetGuildNo(long guildNo)
    {
        lGuildNo = guildNo;
    }

    public long GetGuildNo()
    {
        return lGuildNo;
    }

    public string GetMyGuildNotice()
    {
        return this.sMyGuildInfo.sGuild.strGuildNotice;
    }

    public void SetGuildWaitTime(long waitTime)
    {
        lGuild_WaitTime = waitTime;
    }

    public long GetGuildWaitTime()
    {
        return lGuild_WaitTime;
    }

    public void SetMyGuildCoin(long guildCoin)
    {
        lMyGuildCoin = guildCoin;
    }

    public long GetMyGuildCoin()
    {
        return lMyGuildCoin;
    }

    public long GetMyGuildDonate()
    {
        return this.sMyGuildInfo.lGuildDonate;
    }

    public int GetMyGuildUsableGuildBuffPoint()
    {
        return this.sMyGuildInfo.iBuffSkillPoint;
    }

    // 길드탈퇴 , 길드해체 시 초기화
    void ClearMyGuildData()
    {
        // Resets the guild number, the record, the member lists, the logs and the activity, and
        // sets buff levels to 0. The received guild list pages, lMyGuildCoin and lGuild_WaitTime
        // are left as they are.
        this.SetGuildNo(0);
        this.sMyGuildInfo = new SMyGuild();
        this._dicMyGuildMember.Clear();
        this._lstMyGuildLog.Clear();
        this._lstMyGuildMemberActivity.Clear();
        this.clearMyGuildBuffData();
    }

    /// <summary>
    /// The list is stored in the record first because refreshMyGuildBuff reads the buffs back from
    /// sMyGuildInfo rather than from the parameter.
    /// </summary>
    public void SetMyGuildBuffList(List<SGuild_Buff> lstGuildBuff)
    {
        this.sMyGuildInfo.sGuild.lst_GuildBuff = lstGuildBuff;
        this.refreshMyGuildBuff();
    }

    /// <summary>
    /// Updates one buff by PID. An existing entry gets its new level, and an unknown PID gets a new
    /// entry. The dictionary therefore only ever grows outside Data_Init.
    /// </summary>
    void setMyGuildBuff(ref SGuild_Buff buff)
    {
        // A PID of 0 or less is taken to mean the player has no guild, so all personal guild data
        // is cleared instead of updating a buff.
        if (0 < buff.iBuffPID)
        {
            PlayerGuildBuff player;
            if (this._dicMyGuildBuff.TryGetValue(buff.iBuffPID, out player))
            {
                player.SetLevel(buff.iLevel);
            }
            else
            {
                this._dicMyGuildBuff.Add(buff.iBuffPID, new PlayerGuildBuff(this, buff));
            }
        }
        else
        {
            this.ClearMyGuildData();
        }
    }

    /// <summary>
    /// Applies every buff in the stored list. Buffs missing from the list keep their previous
    /// level, because nothing here zeroes them first.
    /// </summary>
    void refreshMyGuildBuff()
    {
        if (this.sMyGuildInfo.sGuild.lst_GuildBuff.Count > 0)
        {
            foreach (var item in this.sMyGuildInfo.sGuild.lst_GuildBuff)
            {
                SGuild_Buff buff = item;
                this.setMyGuildBuff(ref buff);
            }
        }
        else
        {
            // An empty buff list is treated as having no guild. ClearMyGuildData resets the guild
            // number and the whole sMyGuildInfo.
            this.ClearMyGuildData();
        }
    }

    void clearMyGuildBuffData()
    {
        if (this._dicMyGuildBuff == null)
            return;

        // 길드버프 개체의 수가 정해져 있으므로 new로 새로 생성하지 않고 레벨과 수치만 0으로 초기화해서 사용함.
        var e = this._dicMyGuildBuff.GetEnumerator();
        while (e.MoveNext())
        {
            e.Current.Value.SetLevel(0);
        }
    }

    public List<PlayerGuildBuff> GetMyGuildBuffList()
    {
        return this._dicMyGuildBuff.Values.ToList();
    }

    /// <summary>
    /// Builds a new map from attribute to bonus on every call, using only attribute-enhance buffs.
    /// Buffs at level 0 are included, with a value of 0.
    /// </summary>
    public Dictionary<Def.E_ATTRIBUTE, float> GetMyGuildAttributeEnhanceBuffList()
    {
        Dictionary<Def.E_ATTRIBUTE, float> dic = new Dictionary<Def.E_ATTRIBUTE, float>();

        var e = this._dicMyGuildBuff.GetEnumerator();
        while (e.MoveNext())
        {
            this.addToDicIfAttrBuff(dic, e.Current.Value);
        }

        return dic;
    }

    void addToDicIfAttrBuff(Dictionary<Def.E_ATTRIBUTE, float> dicAttrBuff, PlayerGuildBuff buff)
    {
        if (buff == null)
            return;

        var attr = buff.GetAttributeBuffType();
        if(attr != Def.E_ATTRIBUTE.NONE)
        {
            // fValue is stored as a percent, so this converts it to a fraction. Example: fValue 15
            // gives 0.15.
            float fBuffVal = buff.fValue / 100.0f;
            // Add throws if two buffs report the same attribute, so each attribute must belong to
            // at most one buff in the table.
            dicAttrBuff.Add(attr, fBuffVal);
        }
    }

    /// <summary>
    /// Returns the first ETC buff with the requested sub-type in enumeration order, or null. ETC
    /// buffs are not seeded at load, so they exist here only after the server has sent them.
    /// </summary>
    public PlayerGuildBuff GetMyGuildEtcBuff(EGUILD_BUFF_TYPE_ETC_SUB etcSubType)
    {
        PlayerGuildBuff result = null;
        var e = this._dicMyGuildBuff.GetEnumerator();
        while(e.MoveNext())
        {
            var buff = e.Current.Value;
            if(buff.IsEtcBuff(etcSubType))
            {
                result = buff;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Maps a join-requirement code to a localized string. An unknown code logs an error and
    /// returns an empty string.
    /// </summary>
    public string GetGuildRequire(byte _byRequire)
    {
        switch (_byRequire)
        {
            case (byte)E_GUILD_REQUIRE.EGUILD_REQUIRE_NONE:
                return MonoSingleton<Info_Manager>.instance.String.GetString("Guild54");
            case (byte)E_GUILD_REQUIRE.EGUILD_REQUIRE_REQUEST:
                return MonoSingleton<Info_Manager>.instance.String.GetString("Guild5");
            case (byte)E_GUILD_REQUIRE.EGUILD_REQUIRE_FORBID:
                return MonoSingleton<Info_Manager>.instance.String.GetString("Guild55");
            default:
                Debug.LogError("Info_Guild : method name GetGuildRequire, _byRequire fault");
                return string.Empty;
        }
    }

    /// <summary>
    /// Only master, ordinary member and sub-master have labels. SELF, REQUEST or any other code
    /// logs an error and returns an empty string.
    /// </summary>
    public string GetGuildGrade_ToString(byte _byGrade)
    {
        switch (_byGrade)
        {
            case (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_MASTER:
                return MonoSingleton<Info_Manager>.instance.String.GetString("Guild56");
            case (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_GUILD:
                return MonoSingleton<Info_Manager>.instance.String.GetString("Guild57");
            case (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_SUBMASTER:
                return MonoSingleton<Info_Manager>.instance.String.GetString("Guild99");
            default:
                Debug.LogError("Info_Guild : method name GetGuildGrade_ToString, _byGrade fault");
                return string.Empty;
        }
    }

    /// <summary>
    /// Groups logs by calendar day and replaces the previous log list entirely. Each log joins the
    /// first group that already holds an entry with the same month and day, otherwise it starts a
    /// new group. Example: logs dated 2 Mar, 2 Mar and 1 Mar become [[2 Mar, 2 Mar], [1 Mar]].
    /// </summary>
    public void SetGuildLogList(List<SGuildLog> _lstLog)
    {
        List<List<SGuildLog>> _lstGeneralLog = new List<List<SGuildLog>>();

        for (int i = 0; i < _lstLog.Count; i++)
        {
            int _iTargetIndex = _lstGeneralLog.FindIndex(_target =>
            {
                DateTime _targetTime = TimeManager.UNIXtoDateTime(_lstLog[i].lLogDate);

                int _iFindIndex = _target.FindIndex(_findTarget =>
                {
                    DateTime _findTime = TimeManager.UNIXtoDateTime(_findTarget.lLogDate);

                    // Only month and day are compared, so logs from the same date in different
                    // years fall into one group.
                    if (_findTime.Month == _targetTime.Month && _findTime.Day == _targetTime.Day)
                        return true;

                    return false;
                });

                if (_iFindIndex == -1)
                    return false;

                return true;
            });

            if (_iTargetIndex != -1)
                _lstGeneralLog[_iTargetIndex].Add(_lstLog[i]);
            else
                _lstGeneralLog.Add(new List<SGuildLog>() { _lstLog[i] });
        }

        // Groups keep the order in which their first log appears in the input, and entries inside
        // a group keep input order.
        _lstMyGuildLog = _lstGeneralLog;
    }

    public List<List<SGuildLog>> GetGuildLogList()
    {
        return _lstMyGuildLog;
    }

    public void SetGuildActivityList(List<SMemberActivity> lstActivity)
    {
        _lstMyGuildMemberActivity = lstActivity;
    }

    public List<SMemberActivity> GetGuildActivityList()
    {
        return _lstMyGuildMemberActivity;
    }

    /// <summary>
    /// The byte grade widens to the int key. An unknown grade logs an error and returns an all-zero
    /// row instead of null.
    /// </summary>
    public Master_GuildDonation GetGuildDonationInfo(byte _grade)
    {
        if (_dicMasterGuildDonation.ContainsKey(_grade))
            return _dicMasterGuildDonation[_grade];
        else
        {
            Debug.LogError("Info_Guild : method name GetGuildDonationInfo, _grade is fault");
            return new Master_GuildDonation();
        }
    }

    /// <summary>
    /// iCount is the ordinal buff point number used as the key in _dicMasterGuildBuffPointCost. A
    /// point with no row costs 0.
    /// </summary>
    public int GetGuildBuffCost(int iCount)
    {
        if(this._dicMasterGuildBuffPointCost.ContainsKey(iCount))
        {
            return _dicMasterGuildBuffPointCost[iCount];
        }
        else
        {
            return 0;
        }
    }

    #region 마스터 파일 로딩 및 개별 초기화 (밸런스에 의해 파일명 중간변경이 많아서 함수별코드 추가초기화 안함)
    /// <summary>
    /// Prefixes the Guild folder, so "Guild_Buff_Table" becomes "Guild/Guild_Buff_Table".
    /// </summary>
    string getMasterFilePath(string filename)
    {
        return string.Format("{0}{1}", c_GuildFolder, filename);
    }

    void Init_Guild_Level()
    {
        string fileName = this.getMasterFilePath(c_Guild_Level_Table);
        this._dicMasterGuildLevel = this.LoadFile<Dictionary<int, Master_GuildLevel>>(fileName);
    }

    void Init_Guild_Donation()
    {
        string fileName = this.getMasterFilePath(c_Guild_GoldDonate_Table);
        this._dicMasterGuildDonation = this.LoadFile<Dictionary<int, Master_GuildDonation>>(fileName);
    }

    void Init_GuildBuff_Cost()
    {
        string fileName = this.getMasterFilePath(c_GuildBuff_Point_Table);
        this._dicMasterGuildBuffPointCost = this.LoadFile<Dictionary<int, int>>(fileName);
    }

    /// <summary>
    /// Loads the buff table and then rebuilds _dicMyGuildBuff from scratch, dropping any levels set
    /// earlier.
    /// </summary>
    void Init_Guild_Buff()
    {
        string fileName = this.getMasterFilePath(c_Guild_Buff_Table);
        this._dicMasterGuildBuff = this.LoadFile<Dictionary<int, Master_GuildBuff>>(fileName);

        this._dicMyGuildBuff = new Dictionary<int, PlayerGuildBuff>();

        var e = this._dicMasterGuildBuff.GetEnumerator();
        while (e.MoveNext())
        {
            var buff = e.Current.Value;
            // Only attribute-enhance buffs are seeded at level 0, so
            // GetMyGuildAttributeEnhanceBuffList sees every attribute even before the server
            // reports any levels. Other buff types are added later by setMyGuildBuff.
            if (buff.IsAttributeEnhanceBuff())
            {
                this._dicMyGuildBuff.Add(buff.iPID, new PlayerGuildBuff(buff));
            }
        }
    }
    #endregion

    #region Send 메소드 & Recieve 메소드
    /// <summary>
    /// The guild number sent comes from sMyGuildInfo.sGuild rather than from lGuildNo, so it
    /// reflects the most recently received guild record. iManageVal carries the accept flag, join
    /// type, level limit or buff PID, and iManageVal2 carries the point quantity.
    /// </summary>
    void send_Req_Guild_Manage(EGUILD_MANAGE_TYPE reqType, long lMemberUserNo = 0, int iManageVal = 0, int iManageVal2 = 0, string strNotice = "")
    {
        Singleton<NetManager_GS>.instance.Send_Req_Guild_Manage(this.sMyGuildInfo.sGuild.lGuildNo, (byte)reqType, lMemberUserNo, iManageVal, iManageVal2, strNotice);
    }

    /// <summary>
    /// isAccept is 1 to accept a join request and 0 to refuse it, as Send_Req_Guild_Manage_Accept
    /// and Send_Req_Guild_Manage_Refuse pass.
    /// </summary>
    void send_Req_Guild_Manage_Confirm(long lMemberUserNo, int isAccept)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_CONFIRM, lMemberUserNo, isAccept);
    }

    public void Send_Req_Guild_Manage_Entrust(long lMemberUserNo)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MASTER_DELEGATION, lMemberUserNo);
    }

    public void Send_Req_Guild_Manage_Appoint_SubMaster(long lMemberUserNo)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_SUBMASTER_APPOINT, lMemberUserNo);
    }

    public void Send_Req_Guild_Manage_Entrust_SubMaster(long lMemberUserNo)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_SUBMASTER_DELEGATION, lMemberUserNo);
    }

    public void Send_Req_Guild_Manage_Dismiss_SubMaster(long lMemberUserNo)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_SUBMASTER_DISMISS, lMemberUserNo);
    }

    public void Send_Req_Guild_Manage_KickOut(long lMemberUserNo)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MEMBER_KICK, lMemberUserNo);
    }

    public void Send_Req_Guild_Manage_GuildDestroy()
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_GUILD_DESTROY);
    }

    public void Send_Req_Guild_Manage_Notice(string strNotice)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_GUILD_NOTICE, 0, 0, 0, strNotice);
    }

    public void Send_Req_Guild_Manage_JoinType(byte byJoinType)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_TYPE, 0, byJoinType);
    }

    public void Send_Req_Guild_Manage_JoinLevelLimit(byte byJoinLimit_Level)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_LIMIT_LEVEL, 0, byJoinLimit_Level);
    }

    public void Send_Req_Guild_Manage_Accept(long lMemberUserNo)
    {
        send_Req_Guild_Manage_Confirm(lMemberUserNo, 1);
    }

    public void Send_Req_Guild_Manage_Refuse(long lMemberUserNo)
    {
        send_Req_Guild_Manage_Confirm(lMemberUserNo, 0);
    }

    public void Send_Req_Guild_Manage_Buff_BuyPoint(int iQty)
    {
        // The quantity goes in the second value slot, unlike the buff PID calls below, which use
        // the first.
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_BUY, 0, 0, iQty);
    }

    public void Send_Req_Guild_Manage_Buff_LevelUp(int iGuildBuffPID)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_UP, 0, iGuildBuffPID);
    }

    public void Send_Req_Guild_Manage_Buff_Reset(int iGuildBuffPID)
    {
        this.send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_RESET, 0, iGuildBuffPID);
    }

    /// <summary>
    /// Fills the basic guild fields from the login reply. SetMyGuildBuffList runs last, and an
    /// empty buff list there clears everything set just before it.
    /// </summary>
    public void Recv_Rpy_Login(Rpy_Login rpy)
    {
        this.SetGuildNo(rpy.lGuildNo);

        this.sMyGuildInfo.byMemberType  = rpy.byGuildMemberType;
        this.sMyGuildInfo.sGuild.strGuildNotice = rpy.strGuildNotice;

        this.SetMyGuildCoin(rpy.lMyDonate);

        SetMyGuildBuffList(rpy.lst_GuildBuff);
    }

    public void Recv_Rpy_Guild_List(Rpy_Guild_List rpy)
    {
        this.SetGuildWaitTime(rpy.lEnd_Time);

        // Empty pages are not stored, so GetGuildList keeps returning null for them. The wait time
        // is updated either way.
        if (rpy.lstGuild.Count > 0)
            AddGuildList(rpy.iPage, rpy.lstGuild);
    }

    /// <summary>
    /// SetGuildNo runs before SetMyGuildInfo. If the reply's buff list is empty, ClearMyGuildData
    /// inside SetMyGuildInfo resets the guild number to 0 again.
    /// </summary>
    public void Recv_Rpy_Guild_My_Guild_Info(Rpy_Guild_My_Guild_Info rpy)
    {
        this.SetGuildNo(rpy.sMyGuild.sGuild.lGuildNo);

        this.SetMyGuildInfo(ref rpy.sMyGuild);

        // Set after SetMyGuildInfo replaces the whole struct, so the reply's own try count is kept.
        this.sMyGuildInfo.byDonate_TryCnt = rpy.byGuildDonateTryCnt;

        // The received roster is stored under key 0, which is the only list the member queries in
        // this class read.
        this.AddGuildMemberList(0, rpy.lstGuildMember);

        this.SetMyGuildCoin(rpy.lMyDonate);
    }
    
    public void Recv_Rpy_Guild_Quit()
    {
        this.ClearMyGuildData();
    }

    /// <summary>
    /// Every manage reply first copies the guild record, donation total, guild number and quit
    /// time. Types with no case below, such as notice or join settings, need nothing more than this
    /// copy.
    /// </summary>
    public void Recv_Rpy_Guild_Manage(Rpy_Guild_Manage rpy, SRNet.NetManager_GS netMgr)
    {
        this.sMyGuildInfo.sGuild = rpy.sGuild;
        this.sMyGuildInfo.lGuildDonate = rpy.lGuildDonate;
        this.SetGuildNo(rpy.sGuild.lGuildNo);
        this.SetGuildWaitTime(rpy.lQuitTime);

        switch (rpy.byManageType)
        {
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_GUILD_DESTROY:
                this.ClearMyGuildData();
                // After the guild is destroyed, the first page of the guild list is requested so
                // there is a list to show.
                netMgr.Send_Req_Guild_List(0);
                break;
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MASTER_DELEGATION:
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_SUBMASTER_APPOINT:
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_SUBMASTER_DELEGATION:
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_SUBMASTER_DISMISS:
                // Role changes affect more than one member, so the full guild info is requested
                // again instead of patching single entries.
                netMgr.Send_Req_Guild_My_Guild_Info();
                break;
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_CONFIRM:
                // A reply carrying a member with a non-zero user number means the request was
                // accepted, so the member is added or updated. Otherwise the request was refused,
                // and the entry with rpy.lUserNo is removed.
                if (rpy.tMember.lUserNo != 0)
                    AddGuildMember(rpy.tMember);
                else
                    RemoveGuildMember(rpy.lUserNo);
                break;
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MEMBER_KICK:
                RemoveGuildMember(rpy.lUserNo);
                break;

            // Buying, levelling or resetting buff points updates the available and used point
            // counts and then rebuilds the buff levels from the reply's guild buff list.
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_BUY:
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_UP:
            case (byte)EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_RESET:
                this.sMyGuildInfo.iBuffSkillPoint = rpy.iGuild_BuffPoint;
                this.sMyGuildInfo.iBuffSkillPoint_Used = rpy.iGuild_Used_BuffPoint;
                this.SetMyGuildBuffList(rpy.sGuild.lst_GuildBuff);
                break;
        }
    }

    /// <summary>
    /// Updates the guild's donation totals and then the player's own roster entry.
    /// </summary>
    public void Recv_Rpy_Guild_Donate(Rpy_Guild_Donate rpy, Info_User infoUser)
    {
        this.sMyGuildInfo.lGuildDonate = rpy.lGuildDonate;
        this.sMyGuildInfo.lGuildDonate_Today = rpy.lGuildTodayDonate;
        this.sMyGuildInfo.lSum_MyDonate = rpy.lMemberSumDonate;

        SGuildMember member = this.GetGuildMember(infoUser.sUser.lUserNo);
        member.iTotal_Donate_TryCnt = rpy.iTotal_DonateTryCnt;
        member.lSum_MyDonate = rpy.lMemberSumDonate;
        // The edited member is written back through AddGuildMember, which replaces the stored
        // entry with the same user number, so the change reaches the roster.
        this.AddGuildMember(member);
    }

    /// <summary>
    /// SetGuildNo runs after SetMyGuildInfo, so the reply's guild number is kept even if the buff
    /// refresh cleared the guild data.
    /// </summary>
    public void Recv_Rpy_Guild_Levelup(Rpy_Guild_Levelup rpy)
    {
        this.SetMyGuildInfo(ref rpy.sMyGuild);
        this.SetGuildNo(rpy.sMyGuild.sGuild.lGuildNo);
    }

    /// <summary>
    /// Updates a single buff from the summon training reply. A non-positive buff PID clears all
    /// personal guild data through setMyGuildBuff.
    /// </summary>
    public void Recv_Rpy_SummonTraining_Info(Rpy_SummonTraining_Info rpy)
    {
        this.setMyGuildBuff(ref rpy.tGuild_SummonTrainingBuff);
    }

    /// <summary>
    /// Same single-buff update as above, fed from the explore farm reply.
    /// </summary>
    public void Recv_Rpy_Explore_My_Farm_State(Rpy_Explore_My_Farm_State rpy)
    {
        this.setMyGuildBuff(ref rpy.sGuildExploreBuff);
    }

    public void Recv_Rpy_Game_Start(List<SGuild_Buff> lstMyGuildBuff)
    {
        this.SetMyGuildBuffList(lstMyGuildBuff);
    }

    /// <summary>
    /// Only the guild donation total is taken from the dungeon-open reply.
    /// </summary>
    public void Recv_Rpy_GuildDungeon_Open(Rpy_GuildDungeon_Open rpy)
    {
        this.sMyGuildInfo.lGuildDonate = rpy.iGuildDonate;
    }
    #endregion
}
