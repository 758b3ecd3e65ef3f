/*
 * Shows a guild dungeon stage's clear reward tiers and, for guild members, their current share and
 * give-up state. SetClearRewardUI looks up the runtime stage data by stage PID and fills the fixed
 * set of reward rows from the stage's RewardsByClear table. For a member on an opened stage, it
 * also shows the current reward divided among members who have not given up, and the state of the
 * donation button. The nested ClearRewardInfo draws one row and blanks it when no item PID is
 * given. The donation handlers read the same runtime stage data, so SetClearRewardUI must run
 * first.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using SRNet;

public class UI_Guild_JourneyInfo_ClearReward : CachingMonoBehaviour 
{
    [System.Serializable]
    public class ClearRewardInfo
    {
        [SerializeField] UILabel            _label_RewardText;
        [SerializeField] UILabel            _label_RewardValue;
        [SerializeField] SRCardObject       _itemUI;

        // --------------------------------
        public void Dispose()
        {
            _label_RewardText = null;
            _label_RewardValue = null;
            _itemUI = null;
        }

        public void SetRewardInfo(string strText, int iItemPID, int iValue)
        {
            _label_RewardText.text				= strText;
            _label_RewardValue.text				= Util.ConvNumberToStringWithComma(iValue);

            // 보상 아이템 ( General item )
            if(iItemPID > 0) {
                _itemUI.SetCardData(SRCardObject.ECARD_TYPE.ITEM, iItemPID);
                _itemUI.gameObject.SetActive(true);
            }
            else {
                _itemUI.gameObject.SetActive(false);
                _label_RewardText.text			= string.Empty;
                _label_RewardValue.text			= string.Empty;
            }	
        }
    }

    //---------------------------------
    [SerializeField] List<ClearRewardInfo>       lstClearReward;

    [SerializeField] ClearRewardInfo             _curMyReward;
    [SerializeField] UILabel                     _label_CurState;
    [SerializeField] UILabel                     _label_DonationBtn;
    [SerializeField] UISprite                    _sprite_DonationBtn;

    [SerializeField] GameObject                  guildMemberContentsGO;
    [SerializeField] GameObject                  _openTimeGO;
    [SerializeField] UILabel                     _label_time;
    
    //---------------------------------
    Info_GuildJourney.RunTime_GuildDungeonStageData   _runtimeStageData;
    int                                         iCurTotalRewardValue;
    //------------------------------------------------------
    // Common Func
    protected override void OnDestroy() {           
        var RewardIter          = lstClearReward.GetEnumerator();
        while(RewardIter.MoveNext()) {
            RewardIter.Current.Dispose();
        }
        lstClearReward.Clear();                     lstClearReward              = null;

        _label_CurState				= null;
        _label_DonationBtn			= null;
        _sprite_DonationBtn			= null;

        guildMemberContentsGO		= null;
        _openTimeGO					= null;
        _label_time					= null;
        
        base.OnDestroy();        
    }

    public void SetClearRewardUI(Info_GuildJourney.GuildDungeon_Stage stageData) {
        SetActive(true);
        Info_Manager.instance.GuildJourney.TryGetRunTimeGuildStageData(stageData.iPID, out _runtimeStageData);
        SetClearRewardList();

        // The member block appears only for a guild member on an opened stage, and the personal
        // share and state label are filled only in that case.
        guildMemberContentsGO.SetActive(Info_Manager.instance.Guild.IsGuildJoined() && _runtimeStageData.IsOpenedStage);
        if(guildMemberContentsGO.activeSelf) {
            SetCurMyClearReward();
            SetStateLabel();
        }
        
        // The value's string form goes into the label, and the open-time block is hidden when that
        // text is empty.
        var strDateTime		= _runtimeStageData.GetCurSinceOpenTime();
        _label_time.text	= strDateTime.ToString();
        _openTimeGO.SetActive(!string.IsNullOrEmpty(_label_time.text));
    }

    public void CloseUI() {
        SetActive(false);
    }

    // 리워드 리스트 - 스테이지 클리어시만
    void SetClearRewardList() {
        // Walks the fixed reward rows. Row idx gets RewardsByClear[idx] when that entry exists and
        // is blanked otherwise.
        int idx					= 0;
        var IterRewardList		= lstClearReward.GetEnumerator();
        while(IterRewardList.MoveNext()) {
            if(_runtimeStageData._masterStageData.RewardsByClear.Length > idx) {
                var tblReward			= _runtimeStageData._masterStageData.RewardsByClear[idx];
                // An iHourMax of -1 marks an open-ended tier. Its time text uses iHourMin and a
                // different string key, while other tiers show iHourMax. For example, min 24 and
                // max -1 formats 24 hours, and min 12 and max 24 also formats 24 hours.
                bool bInfinityTimeFormat= (tblReward.iHourMax == -1);
                string strRewardInfo	= string.Empty;
                
                string strTimeInfo		=  TimeWork.MakeTimeString(new TimeSpan(tblReward.iHourMax == -1 ? tblReward.iHourMin : tblReward.iHourMax, 0, 0), TimeWork.ETIME_FORMAT.DD_HH_MM_STR);
                if(bInfinityTimeFormat) {
                    strRewardInfo		= "Guild_Dungeon9";// "{0} 이상 진행 시 클리어";
                }
                else {
                    strRewardInfo		= "Guild_Dungeon7";
                }

                var strText   =  Info_Manager.instance.String.GetString(strRewardInfo);
                strText		  =  string.Format(strText, strTimeInfo);
                    
                if(lstClearReward.Count > idx) lstClearReward[idx].SetRewardInfo(strText, tblReward.Reward.iItemPID, tblReward.Reward.iQty);    
            }
            else {
                lstClearReward[idx].SetRewardInfo(string.Empty, 0, 0);
            }
            ++idx;
	    }
    }

    void SetCurMyClearReward() {
        // The share is the reward quantity divided by (member count minus give-up count), rounded
        // with Math.Round. If that difference is zero or less, the full member count is the
        // divisor. For example, 1000 among 20 members with 4 give-ups gives 1000/16 = 62.5, and
        // Math.Round's default to-even rounding turns that into 62.
        int curGuildGiveupCnt               = _runtimeStageData.GetCurGiveUpCount();
        var tblReward						= _runtimeStageData.GetCurClearReward();
        int curGuildMemberCnt				= Info_Manager.instance.GuildJourney.GetCurGuildMemeberCount();
        curGuildMemberCnt			        -= _runtimeStageData.GetCurGiveUpCount();
        double curRewardValue				= ((double)tblReward.Reward.iQty / (curGuildMemberCnt <= 0 ? Info_Manager.instance.GuildJourney.GetCurGuildMemeberCount() : curGuildMemberCnt));
            

        var strRewardInfo       = Info_Manager.instance.String.GetString("Guild_Dungeon12");     // 포기멤버 수 : {0}명
        strRewardInfo           = string.Format(strRewardInfo, curGuildGiveupCnt);
        
        _curMyReward.SetRewardInfo(strRewardInfo, tblReward.Reward.iItemPID, (int)Math.Round(curRewardValue));
    }

    void SetStateLabel() { 
        // Whether the current user's number is in the give-up list chooses the texts and between a
        // grey (125) and a white button.
        bool	bAlreadyDonation		                = _runtimeStageData.ContainGiveupList(Info_Manager.instance.User.sUser.lUserNo);
        StringBuilder sb					            = new StringBuilder();
        var instanceStr                                 = Info_Manager.instance.String;
        if(bAlreadyDonation) {
            sb.AppendLine(instanceStr.GetString("Guild_Dungeon15"));
            sb.Append(instanceStr.GetString("Guild_Dungeon16"));
            _label_DonationBtn.text			            = instanceStr.GetString("Guild_Dungeon30");
            _sprite_DonationBtn.color			        = new Color32(125, 125, 125, 255);
        }
        else {
            sb.Append(instanceStr.GetString("Guild_Dungeon14"));
            _label_DonationBtn.text			            = instanceStr.GetString("Guild_Dungeon17");
            _sprite_DonationBtn.color			        = Color.white;
        }
        _label_CurState.text								= sb.ToString();
    }

    // 현재 기부 정보
    public void OnClickDonationList() {
        // Opens the donation list on the journey dungeon UI with the current member count and this
        // stage's donation list.
        int curGuildMemberCnt								= Info_Manager.instance.GuildJourney.GetCurGuildMemeberCount();
        PanelManager.instance.Guild_Journey._DungeonUI.OpenGuildDonationList(curGuildMemberCnt, _runtimeStageData.GetGuildDonationList());
    }

    // 기부하기
    public void OnClickDonation() { 
        // Users already in the give-up list get no prompt. Others get a confirmation box, and
        // confirming sends the give-up request for this stage.
        bool bAlreadyDonation								= _runtimeStageData.ContainGiveupList(Info_Manager.instance.User.sUser.lUserNo);
        if(!bAlreadyDonation)
        {
            UI_PopupManager.instance.OpenBoxMsg("Guild_Dungeon31",
                        () => {
                            Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_Giveup(_runtimeStageData.iStagePID);
                        },
                        null);
        }
    }
}
