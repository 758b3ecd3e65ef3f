/*
 * Shows one reward step of an event as a row: a label with the formatted goal, a claim button
 * whose look follows the step's reward state, and a row of reward cards. UI_Event_RewardContents
 * calls SetEventStepData for each row. That call stores the step, sets the button through
 * SetRecieveBtn and fills the cards. The cards are created through rewardObjectList on the first
 * call and reused on later calls. A click on the button forwards the step's iSeqNo to the owning
 * UI_Event_RewardContents, which sends the claim request.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Event_Contents_Step : CachingMonoBehaviour
{
    [SerializeField] private FlexibleList2D rewardObjectList = null;
    [SerializeField] private UILabel Label_Step = null;
    [SerializeField] private UILabel Label_Btn = null;
    [SerializeField] StateButton btn_Recieve = null;
    [SerializeField] private UISprite Sprite_OffBtn = null;
    [SerializeField] private BoxCollider btnBox = null;

    private int iSeqNo;
    /// <summary>
    /// Reward entries of the current step; replaced by the list reference from the step data on
    /// each SetEventStepData call.
    /// </summary>
    private List<SRNet.SEvent_Reward_Value> lstRewardItem = new List<SRNet.SEvent_Reward_Value>();
    /// <summary>
    /// Card components created on the first fill; later fills reuse them in the same order instead
    /// of creating new ones.
    /// </summary>
    private List<UI_Event_Reward> lstRewardObject = new List<UI_Event_Reward>();
    /// <summary>
    /// Last reward state received; gates OnClickReward and is read by the contents view to find the
    /// first unclaimed step.
    /// </summary>
    private SRNet.EEVENT_REWARD curRewardState;

    private UI_Event_RewardContents _rewardContents;

    // CView Life Cycle

    #region [Destroy]
    protected override void OnDestroy()
    {
        Sprite_OffBtn = null;
        rewardObjectList = null;
        Label_Step = null;
        btn_Recieve = null;
        lstRewardItem = null;

        base.OnDestroy();
    }
    #endregion

    #region [SetData]
    public void SetEventStepData(SRNet.EEVENT_TYPE type, SRNet.EEVENT_STATE eventState, ref SRNet.SEvent_Reward data, string strStep, UI_Event_RewardContents rewardContents)
    {
        iSeqNo = data.iSeqNo;
        _rewardContents = rewardContents;
        lstRewardItem = data.lstReward_Value;
        int setStep = data.iAchiveStatValue;
        if(type == SRNet.EEVENT_TYPE.ACCURE_PLAY_TIME_EVENT)
        {
            // Play-time goals are divided by 60 with integer division before display, e.g. 1800
            // shows as 30 and 90 shows as 1.
            setStep /= 60;
        }

        // strStep is a format string whose {0} receives the goal value.
        Label_Step.text = string.Format(strStep, setStep);
        curRewardState = (SRNet.EEVENT_REWARD)data.byIsReward;

        SetRecieveBtn(curRewardState, eventState);
        SetRewardItemList();
    }

    private void SetRewardItemList()
    {
        // 이미 생성한 오브젝트가 있는 경우
        if (lstRewardObject.Count > 0)
        {
            // Reused cards are matched to reward entries by index; a card whose index is past the
            // end of the entry list is hidden by SetRewardObject.
            int idx = 0;
            foreach (UI_Event_Reward rwObj in lstRewardObject)
            {
                SetRewardObject(idx, rwObj);
                idx++;
            }
        }
        // 오브젝트 처음 생성
        else
        {
            // The list builder is asked for one card per reward entry and calls CreateRewardObject
            // for each.
            rewardObjectList.Create(lstRewardItem.Count, 1
                , CreateRewardObject);
        }
    }
    #endregion

    #region [CreateObject]
    private void CreateRewardObject(int idx, GameObject go)
    {
        UI_Event_Reward rewardObj = null;
        // A null GameObject still reaches SetRewardObject, which then does nothing; only real
        // cards are remembered for reuse.
        if (go != null)
        {
            rewardObj = go.GetComponent<UI_Event_Reward>();
            lstRewardObject.Add(rewardObj);
        }

        SetRewardObject(idx, rewardObj);
    }

    /// <summary>
    /// Cards past the end of lstRewardItem are hidden. A null ui is skipped.
    /// </summary>
    private void SetRewardObject(int idx, UI_Event_Reward ui)
    {
        if (ui != null
            && idx < lstRewardItem.Count)
        {
            SRNet.SEvent_Reward_Value rewardData = lstRewardItem[idx];
            // The entry is copied into a local so it can be passed by ref.
            ui.SetRewardItem(ref rewardData);
        }
        else if (ui != null)
        {
            ui.SetActive(false);
        }
    }
    #endregion

    private void SetRecieveBtn(SRNet.EEVENT_REWARD rewardState, SRNet.EEVENT_STATE eventState)
    {
        // 현재 버튼 이미지
        string strSpriteBtn = string.Empty;
        // 버튼의 BG Sprite
        string strSpriteBG = string.Empty;
        bool isRecievedState = false;
        // NGUI colour tag placed before the button text; some cases below replace it.
        string strColor = "[FFFFFFFF]";
        // 리워드 받기 전: 보상받기 or 달성하지 못함
        switch (rewardState)
        {
            case SRNet.EEVENT_REWARD.NONE:
                // Before claiming, the text key depends on whether the event is still running. No
                // background sprite is used, so Sprite_OffBtn is hidden and the collider is off.
                strSpriteBtn = (eventState == SRNet.EEVENT_STATE.EVENT_PROGRESSING)
                                ? "Event2"
                                : "Event12";
                strSpriteBG = string.Empty;
                strColor = "[F5E773FF]";
                btnBox.enabled = false;
                break;
            // 받음
            case SRNet.EEVENT_REWARD.RECEIVED:
                // Claimed steps put the state button into its received state and stay unclickable.
                strSpriteBtn = "Deck14";
                isRecievedState = true;
                btnBox.enabled = false;
                break;
            // 보상받을 있음
            case SRNet.EEVENT_REWARD.ALRAM:
                // Only this state enables the collider and shows the background sprite, so it is
                // the only state the player can press.
                strSpriteBtn = "Mail4";
                strSpriteBG = "piece_common_button_03";
                btnBox.enabled = true;
                break;
        }

        // An empty background name hides the extra sprite. A state matching no case above keeps
        // the defaults: an empty key, the starting colour tag and an unchanged collider.
        Sprite_OffBtn.enabled = strSpriteBG == string.Empty ? false : true;
        Sprite_OffBtn.spriteName = strSpriteBG;
        btn_Recieve.SetState(isRecievedState);

        // The chosen key is looked up in the string table and prefixed with the colour tag.
        Label_Btn.text = string.Format("{0}{1}", strColor, MonoSingleton<Info_Manager>.instance.String.GetString(strSpriteBtn));
    }

    public void OnClickReward()
    {
        // Re-checks the stored state, so a click that reaches this method while the step is not
        // claimable sends nothing.
        if (curRewardState != SRNet.EEVENT_REWARD.ALRAM)
            return;

        // UI_Event_Panel.Recv_Event_Reward handles the Rpy_Event_Reward reply, marking the step
        // RECEIVED and refreshing the contents.
        _rewardContents.Send_Req_Event_Reward(iSeqNo);
    }

    public SRNet.EEVENT_REWARD GetStepState()
    {
        return curRewardState;
    }

    public Vector2 GetSize()
    {
        // Returns the button collider's size; UI_Event_RewardContents uses its y as the row height
        // when scrolling.
        return btnBox.size;
    }
}
