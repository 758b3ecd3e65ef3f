/*
 * Shows a panel that slides in and back out to report quest progress: a reward view when the
 * current quest is cleared, or a done view for each newly completed mission. The popup reads the
 * quest state from the Info_Manager singleton and fills the nested CQuestCheckInfo, which switches
 * between the CQuest_Complete and CQuest_Done sub-views. CQuestCheckInfo then runs two DOTween
 * moves in a row. Its single stored finish callback lets the popup chain up to three mission
 * slides one after another. InitPosition must run before the first slide so the panel starts from
 * its hidden height.
 */
using UnityEngine;
using static Info_Quest;
using DG.Tweening;
using System.Collections.Generic;

public class UI_QuestCheck_Popup : PopupBase
{
    #region public method

    public void Awake()
    {
        Transform _trBack = cachingTR;
    }

    protected override void OnDestroy()
    {
        // Releases the serialized sub-view references before the manager is told the popup is
        // going away.
        checkInfo.Dispose();

        // The manager is notified only when its instance still exists.
        if (MonoSingleton<Info_Manager>.instance != null)
        {
            MonoSingleton<Info_Manager>.instance.NotifyQuestCheckPopupDestory();
        }
        base.OnDestroy();
    }

    public void OpenQuestCheckPopup()
    {
        gameObject.SetActive(true);
        // Puts the panel back at its hidden y before any slide, so a reopen does not start
        // mid-screen.
        checkInfo.InitPosition();

        CQuestData cNowQuestData = MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetNowQuest();
        List<CQuest_Mission> lstCompleteQuestMission = MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetNowCompleteQuestMissions();
        // With no completed-mission list the popup is active but no slide plays.
        if (lstCompleteQuestMission == null)
        {
            return;
        }

        if (MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.IsQuestClear())
        {
            // A cleared quest shows the rewards of the previous quest, and no mission or finish
            // callback is passed.
            checkInfo.SetQuestCheckPopup(true, MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetPrevQuest(), null);
            checkInfo.PlayCheckInfo();
        }
        else
        {
            // Missions play one at a time because each SetQuestCheckPopup call replaces the stored
            // onFinish. Mission 0 slides in and out, and its callback sets up mission 1 and plays
            // again. Mission 1's callback does the same for mission 2, and any missions after the
            // third are not shown. The list must hold at least one entry here.
            checkInfo.SetQuestCheckPopup(false, cNowQuestData, lstCompleteQuestMission[0], delegate
            {
                //// 1번째 미션을 끝냈고, 2번째 미션이 있을 때,
                if (lstCompleteQuestMission.Count > 1)
                {
                    // Re-sets the panel for the next mission and plays the slide again.
                    checkInfo.SetQuestCheckPopup(false, cNowQuestData, lstCompleteQuestMission[1], delegate
                        {
                            //// 2번째 미션 끝냈고 3번째 미션이 있을 때,
                            if (lstCompleteQuestMission.Count > 2)
                            {
                                checkInfo.SetQuestCheckPopup(false, cNowQuestData, lstCompleteQuestMission[2], null);
                                checkInfo.PlayCheckInfo();
                            }
                        });
                    checkInfo.PlayCheckInfo();
                }
            });

            checkInfo.PlayCheckInfo();
        }
    }

    public override void ClosePopup()
    {
        base.ClosePopup();
    }
    #endregion

    #region private constant var, method
    #endregion


    #region private var
    [SerializeField]
    private CQuestCheckInfo checkInfo;
    #endregion
    #region property
    #endregion

    #region   [Enum, Class, Struct]
    [System.Serializable]
    public class CQuest_Complete
    {
        [SerializeField]
        private Transform trans;
        [SerializeField]
        private GameObject gObject;
        [SerializeField]
        private List<UI_Quest_Popup.CQuest_Reward> lstReward = new List<UI_Quest_Popup.CQuest_Reward>();
        public void Dispose()
        {
            trans = null;
            gObject = null;
            foreach (UI_Quest_Popup.CQuest_Reward cReward in lstReward)
            {
                cReward.Dispose();
            }
            Util.ListDeleteAll(lstReward);
            lstReward.Clear();
        }

        public void SetActive(bool bOn)
        {
            gObject.SetActive(bOn);
        }

        /// <summary>
        /// Needs at least three reward slots and at least three master-data rewards, because the
        /// loop indexes 0 to 2 without checking the counts.
        /// </summary>
        public void SetRewardsInfo(int iQuestPID)
        {
            CQuestData cData = MonoSingleton<Info_Manager>.instance.Quest.GetQuestMasterData(iQuestPID);
            for (int i = 0; i < 3; ++i)
            {
                lstReward[i].SetRewardInfo(cData.lstReward[i]);
            }
        }
    }

    [System.Serializable]
    public class CQuest_Done
    {
        [SerializeField]
        private Transform trans;
        [SerializeField]
        private GameObject gObject;
        [SerializeField]
        private UILabel Label_Quest_Name;
        [SerializeField]
        private UILabel Label_Quest_Des;
        [SerializeField]
        private Transform trans_Check;

        public void Dispose()
        {
            trans = null;
            Label_Quest_Des = null;
            Label_Quest_Name = null;
            trans_Check = null;
        }

        public void SetDoneInfo(int iQuestPID, CQuest_Mission _cQuestMission)
        {
            CQuestData cData = MonoSingleton<Info_Manager>.instance.Quest.GetQuestMasterData(iQuestPID);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Quest_Name, cData.strQuestName);
            // The localized description is a format string, and the mission's needed value fills
            // its placeholder: "Win {0} battles" with iNeedValue 3 becomes "Win 3 battles".
            string strText = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(_cQuestMission.strDescription), _cQuestMission.iNeedValue);

            Label_Quest_Des.text = strText;
        }

        private void SetCheckObjectPosition(UILabel _desLabel)
        {
            int iWid = (_desLabel.width/2) + 20;
            trans_Check.localPosition = new Vector3(iWid, trans_Check.localPosition.y);
        }

        public void SetActive(bool bOn)
        {
            gObject.SetActive(bOn);
        }
    }
    #endregion


    [System.Serializable]
    private class CQuestCheckInfo
    {
        /// <summary>
        /// The panel slides between these two local y values: it is hidden at 420 and shown at 295.
        /// </summary>
        private const int iUnActivePosY = 420;
        private const int iActivePosY = 295;
        [SerializeField]
        private Transform trans_This;
        [SerializeField]
        private GameObject gObject;

        [SerializeField]
        private CQuest_Complete cQuestComplete;
        [SerializeField]
        private CQuest_Done cQuestDone;

        [SerializeField]
        private float fDuration;
        [SerializeField]
        private float fDelay;

        public delegate void OnFinish();
        /// <summary>
        /// Holds one callback at a time, and it runs when the slide-out finishes.
        /// </summary>
        private UI_QuestCheck_Popup.CQuestCheckInfo.OnFinish onFinish;

        public void Dispose()
        {
            trans_This = null;
            cQuestComplete.Dispose();
            cQuestDone.Dispose();
            cQuestComplete = null;
            cQuestDone = null;
            gObject = null;
        }

        /// <summary>
        /// A true bComplete shows the rewards of _cQuestData and ignores _cQuestMission. A false
        /// one shows the mission text. Either way the finish callback is replaced, even when null
        /// is passed.
        /// </summary>
        public void SetQuestCheckPopup(bool bComplete, CQuestData _cQuestData, CQuest_Mission _cQuestMission, OnFinish finishMethod = null)
        {
            onFinish = finishMethod;
                        
            if (bComplete)
            {
                cQuestComplete.SetRewardsInfo(_cQuestData.iQuestPID);
                cQuestDone.SetActive(false);
                cQuestComplete.SetActive(true);
            }
            else
            {
                cQuestDone.SetDoneInfo(_cQuestData.iQuestPID, _cQuestMission);
                cQuestDone.SetActive(true);
                cQuestComplete.SetActive(false);
            }
        }

        public void PlayCheckInfo()
        {
            gObject.SetActive(true);

            DG.Tweening.Sequence seq = DOTween.Sequence();

            // ChangeStartValue snaps the panel to the hidden y first, so it always slides in from
            // 420 to 295 over fDuration. The snapping flag keeps the positions whole numbers. When
            // the move completes, the slide-out starts.
            seq.Append(trans_This.DOLocalMoveY(iActivePosY, fDuration, true).ChangeStartValue(iUnActivePosY)
                .OnComplete(EndCheckInfo));
        }

        private void EndCheckInfo()
        {
            DG.Tweening.Sequence seq = DOTween.Sequence();

            // Waits fDelay at the shown position, then slides back up to 420 and fires the stored
            // callback.
            seq.Append(trans_This.DOLocalMoveY(iUnActivePosY, fDuration, true).ChangeStartValue(iActivePosY)
                .OnComplete(OnFinishEvent).SetDelay(fDelay));
        }

        private void CloseCheckInfo()
        {
            gObject.SetActive(false);
        }

        public void InitPosition()
        {
            trans_This.localPosition = new Vector3(0, iUnActivePosY);
        }

        private void OnFinishEvent()
        {
            if (onFinish != null)
            {
                onFinish();
            }
        }
    }
}
