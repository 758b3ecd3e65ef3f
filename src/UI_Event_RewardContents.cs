/*
 * Shows a reward-type event: a goal label, the player's current value and one row per reward step.
 * Refresh fills the value labels, destroys the previous step rows and creates new ones through
 * StepList. Each row gets its step data and this object, which it uses for claim requests.
 * SetEventData then scrolls to the first row not yet claimed, and RefreshTime keeps the play-time
 * value label updating on each timer tick.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Event_RewardContents : UI_Event_Contents
{
    [SerializeField] private UILabel Label_ValueDef = null;
    [SerializeField] private UILabel Label_CurValue = null;
    [SerializeField] private FlexibleList2D StepList = null;

    /// <summary>
    /// Rows from the last build; destroyed and cleared on each rebuild.
    /// </summary>
    private List<UI_Event_Contents_Step> lstStepObject = new List<UI_Event_Contents_Step>();
    /// <summary>
    /// Holds the EventData's own reward list, so state changes made by SetRewardState show on the
    /// next rebuild.
    /// </summary>
    private List<SRNet.SEvent_Reward> lstRewardStep = new List<SRNet.SEvent_Reward>();

    // CView Life Cycle
    #region [Destroy]
    protected override void OnDestroy()
    {
        Label_ValueDef = null;
        Label_CurValue = null;
        StepList = null;

        Util.ListDeleteAll(ref lstStepObject);
        base.OnDestroy();
    }
    #endregion

    #region [SetData]
    public override void SetEventData(ref UI_Event_Panel.EventData data, bool scrollPosRest)
    {
        base.SetEventData(ref data, scrollPosRest);
        // Runs after the base call and uses the rows present at that point.
        MoveToScrollOnRewardStep();
    }

    public override void Refresh()
    {
        SetEventValue();
        SetStepList();
    }

    private void SetEventValue()
    {
        Label_ValueDef.text = eventData._masterData.mValueText.MyValueText;
        // Play-time events leave the current-value label to RefreshTime, which formats it as a
        // time.
        if (eventData._masterData.eEventType != SRNet.EEVENT_TYPE.ACCURE_PLAY_TIME_EVENT)
        {
            Label_CurValue.text = string.Format(eventData._masterData.mValueText.NeedValueText
                                                        , eventData.GetEventUserValue());
        }
    }

    private void SetStepList()
    {
        eventData.GetRewardList(out lstRewardStep);

        InitStepObject();
        // Rows are rebuilt from scratch each time rather than reused.
        StepList.Create(1, lstRewardStep.Count,
                        CreateStep);
    }

    private void InitStepObject()
    {
        foreach (UI_Event_Contents_Step obj in lstStepObject)
        {
            // Object.Destroy takes effect only at the end of the frame, so the rows are also
            // detached at once to keep them out of the new layout.
            Object.Destroy(obj.cachingGO);
        }
        StepList.cachingTR.DetachChildren();

        lstStepObject.Clear();
    }
    #endregion

    #region [CreateObject]
    private void CreateStep(int idx, GameObject go)
    {
        UI_Event_Contents_Step step = null;
        // A null GameObject still reaches SetContentsStep, which then does nothing.
        if (go != null)
        {
            step = go.GetComponent<UI_Event_Contents_Step>();
            lstStepObject.Add(step);
        }

        SetContentsStep(idx, step);
    }
    #endregion

    #region [Scroll Move]
    private void MoveToScrollOnRewardStep()
    {
        // The target is the first row whose state is not RECEIVED; with no rows, or with every row
        // claimed, nothing scrolls.
        UI_Event_Contents_Step findStep
            = lstStepObject.Find(item => item.GetStepState() != SRNet.EEVENT_REWARD.RECEIVED);

        if (findStep != null)
        {
            // The row position is converted into this object's local space before
            // MoveScroll_ToTop, and the row's button height is passed along.
            Vector3 localStepPos = cachingTR.InverseTransformPoint(findStep.cachingTR.position);
            MoveScroll_ToTop(localStepPos, findStep.GetSize().y);
        }
    }
    #endregion

    #region [Set & Refresh]
    /// <summary>
    /// Rows with no matching step data are hidden; a null ui is skipped.
    /// </summary>
    private void SetContentsStep(int idx, UI_Event_Contents_Step ui)
    {
        if (ui != null
            && idx < lstRewardStep.Count)
        {
            SRNet.SEvent_Reward data = lstRewardStep[idx];

            // Each row gets the event type, the event state, the step and the goal format string.
            ui.SetEventStepData(eventData._masterData.eEventType, eventData.GetState(), ref data, eventData._masterData.mValueText.NeedValueText, this);
            ui.SetActive(true);
        }
        else if (ui != null)
        {
            ui.SetActive(false);
        }
    }

    protected override void RefreshTime(TimeWork work)
    {
        base.RefreshTime(work);
        
        //누적 플레이타임 실시간 변경중 
        if (eventData._masterData.eEventType == SRNet.EEVENT_TYPE.ACCURE_PLAY_TIME_EVENT)
        {
            // The user value is read as seconds, e.g. 125 becomes a TimeSpan of 2 minutes 5
            // seconds before it is formatted as MM.
            string strTime = TimeWork.MakeTimeString(System.TimeSpan.FromSeconds(eventData.GetEventUserValue()), TimeWork.ETIME_FORMAT.MM);

            Label_CurValue.text = string.Format(eventData._masterData.mValueText.NeedValueText, strTime);
        }
    }
    #endregion

    #region [Send]

    public void Send_Req_Event_Reward(int iSeq)
    {
        // The request carries this event's UID and the step number.
        Singleton<SRNet.NetManager_GS>.instance.Send_Req_Event_Reward(eventData.lUID, iSeq);
    }
    #endregion
}
