/*
 * Shows the end-of-stage result for ordinary stage modes. Awake hides both the win and the lose
 * sub-panel. Open then reads the last game mode and the received result, and opens the win panel
 * on success or the lose panel otherwise. The win panel returns the summed rank-star animation
 * time, which is passed to the button setup. Auto repeat lives in the static
 * Info_InGame.isAutoRepeatMode flag: while it is on, a delayed invoke requests the again-stage
 * flow, and manual clicks or a user level-up cancel it. Star counts and reward data are only
 * forwarded to the win sub-panel, which keeps them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SRNet;
using SRDebugger.Services;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 인게임 결과(일반 스테이지 등)에 사용
/// </summary>
public  class Panel_DefaultResult : Panel_Result_WithTotalDamage
{
    [SerializeField] private UILabel _Lable_StageName;

    [SerializeField] private Panel_DefaultResult_Win _Object_Win;
    [SerializeField] private Panel_DefaultResult_Lose _Object_Lose;

    [SerializeField] private GameObject Button_ChapterReward;
    [SerializeField] private GameObject ChapterRewardEfx;
    
    [SerializeField] private UIButton _Button_Roulette;        // "행운의 룰렛" 버튼
    [SerializeField] private UIButton _Button_Home;            // "홈으로가기" 버튼
    [SerializeField] private UILabel Label_Button_Home;
    [SerializeField] private GameObject _Button_Home_efxOnNavi;

    [SerializeField] private UIButton _Button_Next;            // "다음스테이지 버튼" 버튼
    [SerializeField] private GameObject _Button_Next_efxNext;         

    [SerializeField] private UIButton _Button_Again;           // "한번 더 하기" 버튼
    [SerializeField] private UIButton _Button_Adventure;       // "계속 모험하기" 버튼

    [SerializeField] private UIButton _Button_AutoRepeat;      // "자동 반복" ON/OFF 버튼
    [SerializeField] private GameObject _efxAutoRepeatOn;      // "자동 반복" 에 붙일 Effect

    /// <summary>
    /// Init on both sub-panels deactivates them, and the win panel also fills its card list and
    /// scroll panel here, so Open only has to activate the one that applies.
    /// </summary>
    void Awake()
	{
        _Object_Win.Init();
        _Object_Lose.Init();
    }

    /// <summary>
    /// Drops every serialized reference before base teardown; the sub-panels clear their own lists
    /// in their own OnDestroy.
    /// </summary>
    protected override void OnDestroy()
    {
        _Object_Win = null;
        _Object_Lose = null;

        Button_ChapterReward = null;
        ChapterRewardEfx = null;

        _Button_Roulette = null;
        _Button_Home = null;
        Label_Button_Home = null;
        _Button_Home_efxOnNavi = null;

        _Button_Next = null;

        _Button_Again = null;
        _Button_Adventure = null;
        _Button_AutoRepeat = null;

        _efxAutoRepeatOn = null;

        base.OnDestroy();
    }

    public override void Open()
    {
		base.Open();
        UICommon.SetInGameStageNameLabel(_Lable_StageName);

        Info_Manager instInfo = MonoSingleton<Info_Manager>.instance;

        // The mode comes from the map info and the result from the in-game info, both read from
        // the shared Info_Manager singleton.
        Def.EGAME_MODE_TYPE gameMode = instInfo.Map.GetLastGameMode();
        Def.EGAME_MODE_RESULT resultType = instInfo.InGame.recvResult;      // 게임 결과 (Success, Failure, Timeover)

        // On a loss this stays 0, which still passes the fRankStarAniTime >= 0 test in
        // SetButtonPosition, so a lost campaign stage can still show auto repeat and schedule a
        // replay 3 seconds later.
        float fRankStarAniTime = 0f;

        if (resultType == Def.EGAME_MODE_RESULT.SUCCESS)
        {
            // Auto repeat mode doubles as bCalcAniTime, so star animation lengths are only summed
            // when a delayed replay will need them; otherwise the win panel returns 0.
            fRankStarAniTime = _Object_Win.Open(Info_InGame.isAutoRepeatMode);
        }
        else
        {
            _Object_Lose.Open(resultType);
        }

        // 버튼 위치 조정
        SetResultButtonActive(gameMode, resultType, fRankStarAniTime);
    }

    /// <summary>
    /// Order matters: SetOnNaviEffect runs last, so its hiding of buttons overrides whatever the
    /// two earlier steps turned on.
    /// </summary>
    private void SetResultButtonActive(Def.EGAME_MODE_TYPE gameMode, Def.EGAME_MODE_RESULT resultType, float fRankStarAniTime = -1f)
    {
        SetButtonPosition(gameMode, resultType, fRankStarAniTime);

        SetChapterRewardButton(gameMode);

        SetOnNaviEffect();
    }
    
    private void SetChapterRewardButton(Def.EGAME_MODE_TYPE gameMode)
    {
        if (gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL || gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
        {
            var stageInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();

            var current = 0;
            // The out value current is not used here; only the returned step list is inspected.
            var rewards = UI_ChapterReward.CheckChapterRewardOn(gameMode, stageInfo.iChapterIndex, out current);

            // The button shows if any chapter step is in the ENBALE state; FindIndex returns -1
            // when none is.
            int hasRewardIndex = rewards.FindIndex(item => item.state == UI_ChapterReward.EREWARD_STEP_STATE.ENBALE);

            Button_ChapterReward.SetActive(hasRewardIndex != -1);
            // The effect needs the button to be visible and the user level to be 20 or lower, so
            // level 20 shows it and level 21 does not.
            ChapterRewardEfx.SetActive(Button_ChapterReward.activeSelf && !(MonoSingleton<Info_Manager>.instance.User.GetLevel() > 20));
        }
        else
        {
            Button_ChapterReward.SetActive(false);
        }
    }

    private void SetOnNaviEffect()
    {
        // A pending navigation or the user's review flag puts the screen in guide mode, leaving
        // the home button as the main way out.
        bool activeAbleNavi = MonoSingleton<Info_Manager>.instance.Navigation.ExistActiveAbleNavigation() || MonoSingleton<Info_Manager>.instance.User.GetReviewFlag();

        if (activeAbleNavi)
        {
            // 특정 튜토리얼 진행 시, 다른 버튼 효과 제거
            Button_ChapterReward.SetActive(false); 
            _Button_Roulette.SetActive(false);     
            _Button_Next.SetActive(false);         
            _Button_Again.SetActive(false);        
            _Button_Adventure.SetActive(false);    
            _Button_AutoRepeat.SetActive(false);   
        }

        _Button_Home_efxOnNavi.SetActive(activeAbleNavi);   // 홈으로 버튼 이펙트 오브젝트 활성화 / 비활성화

        // The next-stage effect depends only on NowLevel being exactly 2, not on whether the Next
        // button was enabled above.
        _Button_Next_efxNext.SetActive(MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel == 2);
    }

    private void SetButtonPosition(Def.EGAME_MODE_TYPE gamemode, Def.EGAME_MODE_RESULT resultType, float fRankStarAniTime)
    {
        Info_Manager instInfo = MonoSingleton<Info_Manager>.instance;

        // Campaign mode and other modes use different string keys for the home label; SetLabel
        // resolves the key to text.
        string homebuttonText = instInfo.Map.Check_CampaignMode() ? "Result4" : "Popup3";
        instInfo.String.SetLabel(Label_Button_Home, homebuttonText);

        // Adventure, Again and the Next check all depend on campaign mode, so non-campaign results
        // keep only Roulette (if playable) and Home.
        bool bCampaign = instInfo.Map.Check_CampaignMode();

        _Button_Roulette.SetActive(instInfo.User.IsEnableRoulettePlay());
        _Button_Home.SetActive(true);
        _Button_Adventure.SetActive(bCampaign);

        bool bNext = false;
        // Next needs a campaign, an appear-place type at or below NORMAL, and a successful result.
        if (bCampaign && instInfo.Map.sAppearPlaceInfo.CheckAppearPlaceType() <= Def.APPEAR_PLACE_TYPE.NORMAL &&
            resultType == Def.EGAME_MODE_RESULT.SUCCESS)
        {
            int curStageID = MonoSingleton<StageManager>.instance.GetCurrentStageID();
            int nextStagePID = instInfo.Map.GetNextStagePID(curStageID);

            // 히로이웍 스테이지가 모두 클리어 해야 다음 스테이지로 갈 수 있다.
            bool clear_HeroicStage = false;
            if (gamemode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
            {
                // In heroic mode the next stage PID must already be cleared in normal mode; every
                // other mode skips this check.
                clear_HeroicStage = instInfo.Map.IsClearStage(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, nextStagePID);
            }
            else
            {
                clear_HeroicStage = true;
            }
            
            Info_Map.Master_Stage masterStage = null;
            // A next PID that is not greater than the current one blocks Next. So does a stage
            // with no master info. If the stage is found, its required level must be at or below
            // the user's level, so a requirement of 15 at level 14 hides the button.
            if (clear_HeroicStage && nextStagePID > curStageID && instInfo.Map.TryGetStageInfo(nextStagePID, out masterStage))
            {
                bNext = (masterStage.byRequire_Level <= instInfo.User.GetLevel());
            }

        }
        _Button_Next.SetActive(bNext);
        _Button_Again.SetActive(bCampaign);

        // Auto repeat needs campaign mode, a non-negative animation time and a mode that allows it
        // per Check_AllowAutoRepeat.
        bool bAutoRepeat = (bCampaign && fRankStarAniTime >= 0f && instInfo.Map.Check_AllowAutoRepeat(gamemode));
        _Button_AutoRepeat.SetActive(bAutoRepeat);


        if (bAutoRepeat)
        {
            _efxAutoRepeatOn.SetActive(Info_InGame.isAutoRepeatMode);

            if (Info_InGame.isAutoRepeatMode)
            {
                // The delay waits for the stars plus 3 seconds, so three star clips of 0.5 s each
                // give 4.5 s. The method is named as a string, so renaming ivk_AutoRepeat must
                // update this call and both CancelInvoke calls.
                Invoke("ivk_AutoRepeat", (fRankStarAniTime+3f));
            }
        }
        else
        {
            // When the button is hidden the static flag is cleared, so auto repeat does not carry
            // into a mode that does not offer it.
            Info_InGame.isAutoRepeatMode = false;
        }
    }

    /// <summary>
    /// Target of the delayed Invoke and called only by name.
    /// </summary>
    private void ivk_AutoRepeat()
    {
        // 한번 더하기
        doPlayAgain();
    }


    /// <summary>
    /// Star count and reward calls forward to the win sub-panel, which owns that state even before
    /// it is opened.
    /// </summary>
    public override void CalcStarCount(int stagePID)
    {
        _Object_Win.CalcStarCount(stagePID);
    }
    public override byte GetStarCount()
    {
        return _Object_Win.GetStarCount();
    }


    public void OnClickRoulette()
    {
       MonoSingleton<ResultManager>.instance.OnClickRoulette();
    }

    public void OnClickChapterReward()
    {
        MonoSingleton<ResultManager>.instance.OnClickResultOK(Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE_CHAPTER_REWARD);
    }

    public void OnClickAdventure()
    {
        // 계속 모험하기
        MonoSingleton<ResultManager>.instance.OnClickResultOK(Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE);
    }

    /// <summary>
    /// A manual replay first clears the flag and cancels the pending invoke, so the timer cannot
    /// issue a second again-stage request.
    /// </summary>
    public void OnClickAgain()
    {
        if (Info_InGame.isAutoRepeatMode)
        {
            Info_InGame.isAutoRepeatMode = false;
            CancelInvoke("ivk_AutoRepeat");
        }

        // 한번 더하기
        doPlayAgain();
    }


    public void OnClickNext()
    {
        // 다음 스테이지
        MonoSingleton<ResultManager>.instance.OnClickResultOK(Info_Map.EINGAME_TO_LOBBY_TYPE.NEXT_STAGE);
    }



    public void OnClickAutoRepeat()
    {
        doChangeAutoRepeatMode(!Info_InGame.isAutoRepeatMode);
    }

    /// <summary>
    /// Returns early when the state is unchanged, so repeated off requests, such as a level-up with
    /// auto repeat already off, do nothing.
    /// </summary>
    private void doChangeAutoRepeatMode(bool bOn)
    {
        if (Info_InGame.isAutoRepeatMode == bOn)
            return;

        // 상태 변경하고,
        Info_InGame.isAutoRepeatMode = bOn;

        // UI 그림 변경하고
        _efxAutoRepeatOn.SetActive(Info_InGame.isAutoRepeatMode);

        // 상태가 ON 이라면 "한번 더" 하러간다.
        if (Info_InGame.isAutoRepeatMode)
        {
            // Turning auto repeat on requests the replay at once, without the star-animation delay
            // used in SetButtonPosition.
            doPlayAgain();
        }
        else
        {
            CancelInvoke("ivk_AutoRepeat");
        }
    }
    private void doPlayAgain()
    {
        MonoSingleton<ResultManager>.instance.OnClickResultOK(Info_Map.EINGAME_TO_LOBBY_TYPE.AGAIN_STAGE);
    }

    public override List<SReward_Item> GetRewardItemList()
    {
        return _Object_Win.GetRewardItemList();
    }

    public override void AddRewardItem(int pid, int qty)
    {
        // 결과창 팝업이 여러개라 아이템 결과 갯수 파악하기 위해서 아래처럼 처리함.
        _Object_Win.AddRewardItem(pid, qty);
    }

    public override void Recv_Rpy_Game_Success(int iRewardCardAllExp, int iRewardUserExp, int iRewardGold)
    {
        _Object_Win.Recv_Rpy_Game_Success(iRewardCardAllExp, iRewardUserExp, iRewardGold);
    }

    /// <summary>
    /// Routing through doChangeAutoRepeatMode also hides the effect and cancels any pending delayed
    /// replay.
    /// </summary>
    public override void Recv_UserLevelUp()
    {
        // 자동 반복을 취소한다.
        doChangeAutoRepeatMode(false);
    }
}



/// <summary>
/// Shows the lose banner. Open chooses the sprite name and size for FAILURE or TIMEOVER, and any
/// other result keeps the prefab's sprite before language conversion.
/// </summary>
public class Panel_DefaultResult_Lose : CachingMonoBehaviour
{
    [SerializeField] private UISprite _Sprite_Lose;

    public void Init()
    {
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        _Sprite_Lose = null;
        base.OnDestroy();
    }

    public void Open(Def.EGAME_MODE_RESULT resultType)
    {
        SetActive(true);

        switch (resultType)
        {
            case Def.EGAME_MODE_RESULT.FAILURE:
                {
                    _Sprite_Lose.spriteName = "image_ingame_lose";
                    _Sprite_Lose.SetDimensions(138, 72);
                }
                break;
            case Def.EGAME_MODE_RESULT.TIMEOVER:
                {
                    _Sprite_Lose.spriteName = "image_ingame_timeover";
                    _Sprite_Lose.SetDimensions(317, 76);
                }
                break;
        }

        // Runs after the sprite name is set, so the per-language variant is looked up from the
        // chosen image.
        MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite( _Sprite_Lose );
    }

}


/// <summary>
/// Shows the win details and keeps the star count, the reward values and the player card list, and
/// feeds the character scroll panel through SetCellData.
/// </summary>
public class Panel_DefaultResult_Win : CachingMonoBehaviour, IScrollCellDataLinker
{
    /// <summary>
    /// A struct filled by Recv_Rpy_Game_Success; if that reply has not arrived before Open, the exp
    /// and gold labels show its default zeros.
    /// </summary>
    private Panel_DefaultResult_Win.REWARD_INFO _rewardInfo;
    

    [SerializeField] private UISprite _Sprite_Win;
    [SerializeField] private UILabel _Label_PlayTime;

    [SerializeField] private UILabel _Label_UserLevel;
    [SerializeField] private UILabel _Label_Exp;

    [SerializeField] private UILabel _Label_Gold;

    [SerializeField] private UIScrollPanel Result_Char;
    [SerializeField] private UI_InGameUI_ResultItemList Result_Item;

    [Serializable]
    private struct UIRankStar
    {
        [SerializeField] private GameObject go;
        [SerializeField] private Animator anim;

        public void SetActive(bool bActive) { go.SetActive(bActive); }
        /// <summary>
        /// Activates the star and adds only the first clip's length of its controller; a missing
        /// controller or empty clip list adds nothing.
        /// </summary>
        public void SetActiveAndGetAnimLength(bool bCalcAniTime, ref float fRankStarAniTime)
        {
            SetActive(true);

            if (bCalcAniTime)
            {
                RuntimeAnimatorController ac = anim.runtimeAnimatorController;
                if (ac != null)
                {
                    AnimationClip[] clips = ac.animationClips;
                    if (clips != null && clips.Length > 0)
                    {
                        fRankStarAniTime += clips[0].length;
                    }
                }
            }
        }

        public void Release()
        {
            go = null;
            anim = null;
        }
    }
    /// <summary>
    /// Open reads the first _byStarCount entries and hides the rest, so the array needs three slots
    /// to cover CalcStarCount's range of 1 to 3.
    /// </summary>
    [SerializeField] private UIRankStar[] Rank_LevelStars = new UIRankStar[3];


    private byte _byStarCount = 0;
    private List<PlayerCharInfo> lstPlayerCard = new List<PlayerCharInfo>();

    private List<bool> _lstCardLevelUp = new List<bool>();
    private List<int> _lstCardAddExp = new List<int>();

    public void Init()
    {
        SetActive(false);
        // Three stars is the default until CalcStarCount is called.
        _byStarCount = 3;

        // The card list is filled once here; later opens reuse it.
        MonoSingleton<Info_Manager>.instance.InGame.Fill_MyPlayerCardInfo(ref lstPlayerCard);

        Result_Char.InitScrollPanel(this);

        Result_Item.Init();
    }

    protected override void OnDestroy()
    {
        _Sprite_Win = null;
        Rank_LevelStars = null;

        _Label_UserLevel = null;
        _Label_Exp = null;

        _Label_Gold = null;
        _Label_PlayTime = null;

        Result_Char = null;
        Result_Item = null;

        lstPlayerCard.Clear();
        _lstCardLevelUp.Clear();
        _lstCardLevelUp = null;
        _lstCardAddExp.Clear();
        _lstCardAddExp = null;

        base.OnDestroy();
    }

    /// <summary>
    /// Returns the summed animation length of the shown stars, or 0 when bCalcAniTime is false.
    /// </summary>
    public float Open(bool bCalcAniTime)
    {
        SetActive(true);
        MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(_Sprite_Win);

        float fRankStarAniTime = 0f;
        int i = 0;

        // 별 표시하기
        for (i=0; i<_byStarCount; i++)
        {
            Rank_LevelStars[i].SetActiveAndGetAnimLength(bCalcAniTime, ref fRankStarAniTime);
        }
        // Continues from the last shown index, so with 2 stars only slot 2 is hidden.
        for (; i < 3; i++)
        {
            Rank_LevelStars[i].SetActive(false);
        }

        _Label_UserLevel.text = MonoSingleton<Info_Manager>.instance.User.GetLevel().ToString();

        _Label_PlayTime.text = MonoSingleton<StageManager>.instance.LimitTime_GetPlayTimeAsText();

        _Label_Exp.text = _rewardInfo.iUserExp.ToString();
        Util.SetLabelTextAsSortOfMoney(_Label_Gold, _rewardInfo.iGold);

        // 플레이어 캐릭터 세팅.
        SetCharList();

        // 아이템 얻은 것 표시
        Result_Item.ShowRewardItem();

        return fRankStarAniTime;
    }

    /// <summary>
    /// Applies the shared card exp to each card and appends one entry per card to the two parallel
    /// lists. The lists are appended to without clearing, and their indexes match lstPlayerCard,
    /// which SetCellData relies on.
    /// </summary>
    private void SetCharList()
    {
        int max_lv;
        int max_exp;
        MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevelAndExp(out max_lv, out max_exp);

        foreach (var chara in lstPlayerCard)
        {
            bool bLevelUp = false;
            int iPlusExp = 0;

            PlayerMyCharInfo pci = chara as PlayerMyCharInfo;
            if (pci != null)
            {
                int iOldExp = pci.iExp;

                bLevelUp = pci.AddExp(_rewardInfo.iCardAllExp, max_lv, max_exp);
                // The gain is measured from the actual change in iExp rather than the reward
                // amount, so it shows what AddExp applied under the max level and exp.
                iPlusExp = pci.iExp - iOldExp;
            }

            // Cards that are not PlayerMyCharInfo still get false and 0 entries, which keeps the
            // lists aligned by index.
            _lstCardLevelUp.Add(bLevelUp);
            _lstCardAddExp.Add(iPlusExp);
        }

        Result_Char.SetData(lstPlayerCard.Count, -1, false);
    }


    /// <summary>
    /// stagePID is not used; only the stage manager's playingTime is compared with the two limits.
    /// With limits of 60 and 120, a time of 45 gives 3 stars, 90 gives 2 and 150 gives 1.
    /// </summary>
    public void CalcStarCount(int stagePID)
    {
        int iUsingSec = MonoSingleton<StageManager>.instance.playingTime;
        
        if (iUsingSec <= Info_Def.VAL.inGameRankStarCalcTime.iLimitTimeStar3)
        {
            _byStarCount = 3;
        }
        else if (iUsingSec <= Info_Def.VAL.inGameRankStarCalcTime.iLimitTimeStar2)
        {
            _byStarCount = 2;
        }
        else
        {
            _byStarCount = 1;
        }
    }

    public byte GetStarCount()
    {
        return _byStarCount;
    }

    public List<SReward_Item> GetRewardItemList()
    {
        return Result_Item.GetRewardItemList();
    }

    public void AddRewardItem(int pid, int qty)
    {
        // 결과창 팝업이 여러개라 아이템 결과 갯수 파악하기 위해서 아래처럼 처리함.
        Result_Item.AddRewardItem(pid, qty);
    }

    public void Recv_Rpy_Game_Success(int iRewardCardAllExp, int iRewardUserExp, int iRewardGold)
    {
        _rewardInfo.iCardAllExp = iRewardCardAllExp;
        _rewardInfo.iUserExp = iRewardUserExp;
        _rewardInfo.iGold = iRewardGold;
    }

    /// <summary>
    /// Skips the cell when it is not a result-char cell or the card at that index is not
    /// PlayerMyCharInfo.
    /// </summary>
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_InGameUI_ResultChar item = uiCell as UI_InGameUI_ResultChar;
        if (item == null)
            return;

		PlayerMyCharInfo pci = lstPlayerCard[idxItem] as PlayerMyCharInfo;
		if (pci == null)
			return;

        item.Init(pci, _lstCardAddExp[idxItem], _lstCardLevelUp[idxItem]);
    }

    private struct REWARD_INFO
    {
        public int iUserExp;
        public int iGold;
        public int iCardAllExp;
    }
}
