/*
 * Popup that shows a player's profile and deck in a grid of UI_MatchUserDeckSlot cells. Each
 * SetPopup overload pushes the popup onto the popup manager's stack, fills it through the matching
 * SetData and shows it. Arena and rank data use a ten-slot layout without a start button; farm
 * data uses a five-slot layout with a start button and shows the local user's profile.
 * SetPopupState sizes the background, places the button and activates slots, while SetDeckData and
 * SetCharData copy entries into slots. OnGameStart acts on the mode and stage stored by the farm
 * overload, and ClosePopup resets the mode.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SRNet;

public class UI_MatchUserInfo : PopupBase
{
    /// <summary>
    /// Unit grid positions with and without the start button, plus background sizes and button
    /// positions for the ten-slot and five-slot layouts.
    /// </summary>
    Vector3	vec_OffBattle	= new Vector3(0, -75f);
    Vector3	vec_OnBattle	= new Vector3(-30f, -75f);
    Vector3	vec_Unit_10	    = new Vector3(732, 418f);
    Vector3	vec_Unit_5	    = new Vector3(732, 290f);
    Vector3	vec_Button_10	= new Vector3(370f, -144f);
    Vector3	vec_Button_5	= new Vector3(370f, 0f);

    /// <summary>
    /// Slot-facing copy of one deck entry; a zero iPID makes the slot show an empty card.
    /// </summary>
    public struct SMatchCharInfo
    {
        public byte    byDeckType;
        public int     iPID;
        public int     iExp;
        public byte    byEnhance;
        public byte    byEvolution;
    }

    [SerializeField] private UITexture Tex_User;
    [SerializeField] private UITexture Tex_Frame;

    [SerializeField] private UILabel Label_PID;
    [SerializeField] private UILabel Label_Level;
    [SerializeField] private UILabel Label_Name;
    [SerializeField] private UILabel Label_Rank;
    [SerializeField] private UILabel Label_BattlePower;
    [SerializeField] private UISprite Sprite_Background;

    [SerializeField] private FlexibleList2D UnitList;

    [SerializeField] private UIButton Button_Start;                     // 전투시작 버튼
    [SerializeField] private UILabel Label_Start;

    /// <summary>
    /// Filled in creation order by onCreateUnitSlot, so list index equals slot index; slot 0 is the
    /// leader slot in arena layouts.
    /// </summary>
    private List<UI_MatchUserDeckSlot> lstUnitObject = new List<UI_MatchUserDeckSlot>();

    private Def.EGAME_MODE_TYPE _eGameMode = Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL;
    private int _iStagePID = 0;
            
	#region VIRTUAL METHOD.

	void Awake()
    {
        if (null != UnitList)
        {
            // Slots are created in Awake, so lstUnitObject is filled before any SetPopup call.
            UnitList.Create(onCreateUnitSlot);
        }
        Label_PID.SetActive( false );
        SetActive(false);
    }

    /// <summary>
    /// 유닛 리스트 슬롯 생성 callback method.
    /// </summary>
    /// <param name="idxSlot"></param>
    /// <param name="goSlot"></param>
    private void onCreateUnitSlot(int idxSlot, GameObject goSlot)
    {
        lstUnitObject.Add(goSlot.GetComponent<UI_MatchUserDeckSlot>());
    }

    protected override void OnDestroy()
    {
        Tex_User = null;
        Tex_Frame = null;

        Label_Level = null;
        Label_PID = null;
        Label_Name = null;
        Label_Rank = null;
        Label_BattlePower = null;
        Label_Start = null;

        Sprite_Background = null;

        UnitList = null;

        Util.ListDeleteAll( lstUnitObject);

        base.OnDestroy();
    }

    #endregion
    #region PUBLIC METHOD.

    /// <summary>
    /// 전투시작 버튼이 없는 형태의 팝업 (전투 참여하지 않은 경우)
    /// </summary>
    /// <param name="sMatchInfo"></param>
    public void SetPopup(ref SRNet.SArenaMatchUser sMatchInfo)
    {
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
        SetData( ref sMatchInfo );

        SetActive( true);
    }

    /// <summary>
    /// 전투시작 버튼이 없는 형태의 팝업
    /// </summary>
    /// <param name="sRankUserInfo"></param>
    public void SetPopup(ref SRNet.SRank sRankUserInfo)
    {
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
        SetData(ref sRankUserInfo);

        SetActive(true);
    }

    public void SetPopup(ref SRNet.SFarmUser farmInfo, Def.EGAME_MODE_TYPE gameMode)
    {
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

        Info_Manager infoDB = MonoSingleton<Info_Manager>.instance;
        byte chapter = farmInfo.byExplore_FarmType;
        // Picks the map entry whose chapter index equals the farm's byExplore_FarmType and whose
        // mode matches. If none matches, Find returns a default pair and the stage PID becomes the
        // key type's default.
        _iStagePID = infoDB.Map.GetGameModeData(gameMode).ToList().Find(item => item.Value.iChapterIndex == chapter && item.Value.GameMode == gameMode).Key;
        _eGameMode = gameMode;

        infoDB.String.SetLabel(Label_Start, "Explore28");
        infoDB.Explore.SetRegExploreModify(true);

        SetData(ref farmInfo, true);
        SetActive(true);
    }

    private void SetPopupState(int iMaxCount, bool bGameStartOn)
    {
        // 유닛 갯수에 따라 popup의 크기가 변하도록 한다.
        if (iMaxCount > UnitList.ColumnCount)
        {
            Sprite_Background.SetDimensions((int)vec_Unit_10.x, (int)vec_Unit_10.y);
            Button_Start.cachedTransform.localPosition = vec_Button_10;
        }
        else
        {
            Sprite_Background.SetDimensions((int)vec_Unit_5.x, (int)vec_Unit_5.y);
            Button_Start.cachedTransform.localPosition = vec_Button_5;
        }

        // 유닛 slot 활성/비활성
        int idx = 0;

        // Slots with an index below iMaxCount are shown and the rest hidden, so 5 shows slots 0 to
        // 4.
        for (var itor = lstUnitObject.GetEnumerator();
             itor.MoveNext();)
        {
            itor.Current.SetActive((idx < iMaxCount));
            ++idx;
        }

        SetStartButton(bGameStartOn);
    }

    private void SetStartButton(bool _bOn)
    {
        Button_Start.SetActive( _bOn);
        if (true == _bOn)
        {
            // The grid shifts left while the start button is visible.
            UnitList.cachingTR.localPosition = vec_OnBattle;
        }
        else
        {
            UnitList.cachingTR.localPosition = vec_OffBattle;
        }

    }

    public override void ClosePopup()
    {
        // Resetting the mode keeps a reused popup, reopened with arena or rank data, from acting
        // on the earlier farm mode in OnGameStart.
        _eGameMode = Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL;

        base.ClosePopup();
    }

    #endregion

    #region INTERANL METHOD.

    /// <summary>
    /// 상대 유저 정보 popup
    /// </summary>
    /// <param name="sMatchInfo"></param>
    private void SetData(ref SRNet.SArenaMatchUser sMatchInfo )
    {
        SetPopupState(10, false);

        // 프로필, 테두리 이미지
        IconUtil.SetCharIcon(Tex_User, sMatchInfo.iCharIconPID, false);
        IconUtil.SetItemIcon(Tex_Frame, null, sMatchInfo.iFrameIconPID);

        // 레벨, 이름, 포인트, 티어
        Label_Level.text = Info_String.FormatLevelString(MonoSingleton<Info_Manager>.instance.User.GetLevel(sMatchInfo.iExp));
        Label_Name.text = sMatchInfo.strName;
        Label_Rank.SetActive(true);
        Label_Rank.text = Util.ConvNumberToStringWithComma(sMatchInfo.lArenaPoint);
        Label_BattlePower.text = Util.ConvNumberToStringWithComma(sMatchInfo.iBattle_Power);

        // The hidden count comes from the opponent's tier and decides how many deck slots get the
        // overlay.
        int iHideCount = MonoSingleton<Info_Manager>.instance.Reward.GetArenaTearHideCount( sMatchInfo.byArenaTear );
        SetDeckData(sMatchInfo.lstMatchChar, iHideCount );
    }


    /// <summary>
    /// 일반 유저 정보 popup
    /// </summary>
    /// <param name="sRankUserInfo"></param>
    private void SetData(ref SRNet.SRank sRankUserInfo)
    {
        SetPopupState(10, false);

        // 프로필, 테두리 이미지
        IconUtil.SetCharIcon(Tex_User, sRankUserInfo.iCharIcon_PID, false);
        IconUtil.SetItemIcon(Tex_Frame, null, sRankUserInfo.iFrameIcon_PID);

        // 레벨, 이름, 포인트, 티어
        Label_Level.text = sRankUserInfo.iLevel.ToString();
        Label_Name.text = sRankUserInfo.strName;
        Label_Rank.SetActive(true);
        Label_Rank.text = Util.ConvNumberToStringWithComma(sRankUserInfo.iCommonValue);
        Label_BattlePower.text = Util.ConvNumberToStringWithComma(sRankUserInfo.iBattlePower);
        
        SetDeckData(sRankUserInfo.lstMatchChar, 0 );
    }

    private void SetData(ref SRNet.SFarmUser sMatchUserInfo, bool bStartOn)
    {
        Info_User refUserInfo = MonoSingleton<Info_Manager>.instance.User;

        SetPopupState(5, bStartOn);
        
        // 프로필, 테두리 이미지
        IconUtil.SetCharIcon(Tex_User, refUserInfo.sUser.iCharIcon_PID, false);
        IconUtil.SetItemIcon(Tex_Frame, null, refUserInfo.sUser.iFrameIcon_PID);

        // 레벨, 이름, 포인트, 티어.
        Label_Level.text = Info_String.FormatLevelString(refUserInfo.sUser.NowLevel);
        Label_Name.text = refUserInfo.sUser.strNickName;
        Label_Rank.SetActive(false);

        SetDeckData(sMatchUserInfo.lstFarmMatchChar);
        // The displayed power is the entry's iBattle_Power field.
        Label_BattlePower.text = Util.ConvNumberToStringWithComma( sMatchUserInfo.iBattle_Power);
    }

    // 아레나용 data.
    private void SetDeckData(List<SRNet.SArenaMatchChar> lstDeckData, int iHideCount)
    {
        // 리더
        int idxLeader = lstDeckData.FindIndex(item => item.byDeckType == (byte)Def.CONTENTS_TYPE.UNIT && Info_Char.IsSummonerPID(item.iChar_PID));
        if (idxLeader > -1)
        {
            SetCharData(lstDeckData[idxLeader], lstUnitObject[0], iHideCount > idxLeader);
        }

        // 일반
        int idxTotal = lstDeckData.Count;
        int idxData = 0;
        // Slots from 1 onward take the remaining entries in order, skipping the leader. For
        // example, entries [A, L, B] with L at index 1 put A in slot 1, B in slot 2, and an empty
        // entry in slot 3 onward; with iHideCount 3, slots 1 and 2 get the overlay.
        for (int i = 1; i < lstUnitObject.Count; ++i)
        {
            if (idxLeader == idxData)
            {
                ++idxData;
            }

            // The bound check compares idxData, the entry read, against the count. idxData
            // lags i by one until the leader's entry is skipped.
            if (idxTotal > idxData)
            {
                SetCharData(lstDeckData[idxData], lstUnitObject[i], iHideCount > i);
            }
            else
            {
                // Empty entries never get the overlay.
                SetCharData(new SRNet.SArenaMatchChar(), lstUnitObject[i], false);
            }

            ++idxData;
        }
    }

    // 농장 vs farm.
    private int SetDeckData(List<SRNet.SFarmChar> lstDeckData)
    {
        int totalBattlePower = 0;

        // Farm decks have no leader: slot i takes entry i, and the card powers of the filled slots
        // are summed and returned.
        int idxTotal = lstDeckData.Count;
        for (int i = 0; i < lstUnitObject.Count; ++i)
        {
            if (idxTotal > i)
            {
                totalBattlePower +=	SetCharData(lstDeckData[i], lstUnitObject[i]);
            }
            else
            {
                SetCharData(new SRNet.SFarmChar(), lstUnitObject[i]);
            }
        }

        return totalBattlePower;
    }

    // arena용 data.
    private void SetCharData(SRNet.SArenaMatchChar sMatchUserInfo, UI_MatchUserDeckSlot slot, bool bHide)
    {
        SMatchCharInfo sCharInfo = new SMatchCharInfo();
        // Defaults to BLANK with PID 0, so entries with a PID of 0 or less produce an empty card.
        sCharInfo.byDeckType = (byte)Def.CONTENTS_TYPE.BLANK;
        if (sMatchUserInfo.iChar_PID > 0)
        {
            // Evolution 0 is shown as 1; the change is made on the by-value copy, not on the
            // caller's list entry.
            if (sMatchUserInfo.byEvolution == 0)
            {
                sMatchUserInfo.byEvolution = 1;
            }

            sCharInfo.iPID = sMatchUserInfo.iChar_PID;
            sCharInfo.iExp = sMatchUserInfo.iExp;
            sCharInfo.byDeckType = sMatchUserInfo.byDeckType;
            sCharInfo.byEnhance = sMatchUserInfo.byEnhance;
            sCharInfo.byEvolution = sMatchUserInfo.byEvolution;
        }

        slot.SetData(ref sCharInfo, bHide);
    }

    // 농장 vs farm
    private int SetCharData(SRNet.SFarmChar sMatchCharInfo, UI_MatchUserDeckSlot slot)
    {
        int battlePower = 0;
        SMatchCharInfo sCharInfo = new SMatchCharInfo();
        sCharInfo.byDeckType = (byte)Def.CONTENTS_TYPE.BLANK;
       
        if (sMatchCharInfo.iChar_PID > 0)
        {
            if (sMatchCharInfo.byEvolution == 0)
            {
                sMatchCharInfo.byEvolution = 1;
            }

            // Builds a character from the farm entry to compute its card battle power; empty
            // entries add 0.
            PlayerCharInfo playerChar = PlayerCharInfo.CreateFarmCharInfo(ref sMatchCharInfo);
            battlePower += playerChar.Calc_BattlePower_Card();

            sCharInfo.iPID = sMatchCharInfo.iChar_PID;
            sCharInfo.iExp = sMatchCharInfo.iExp;
            sCharInfo.byDeckType = sMatchCharInfo.byDeckType;
            sCharInfo.byEnhance = sMatchCharInfo.byEnhance;
            sCharInfo.byEvolution = sMatchCharInfo.byEvolution; 
        }
        slot.SetData(ref sCharInfo);

        return battlePower;
    }

    public void OnGameStart()
    {
        // Only a mode above NONE closes the popup, and only EXPLORE_FARM first opens deck settings
        // with the stored stage PID.
        if (_eGameMode > Def.EGAME_MODE_TYPE.NONE)
        {
            if (_eGameMode == Def.EGAME_MODE_TYPE.EXPLORE_FARM)
            {
                MonoSingleton<PanelManager>.instance.OpenDeckSetting(_eGameMode, _iStagePID, false);
            }

            ClosePopup();
        }
    }
    #endregion
}
