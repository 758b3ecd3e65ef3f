/*
 * Shows one row in the event list: an event's title, a claimable-reward badge and colours that
 * follow the event's state. UI_Event_Panel fills it through SetEventSlot. A click asks the panel
 * to show that event's page by UID.
 */
using UnityEngine;

public class UI_Event_Slot : UIScrollCell
{
    [SerializeField] UISprite Sprite_Back = null;
    [SerializeField] UILabel Label_Name = null;
    [SerializeField] private UI_Alarm rewardAlarm = null;
    [SerializeField] private GameObject comingSoonGO = null;
    [SerializeField] private Color32 enableBGColor;
    [SerializeField] private Color32 disableBGColor;
    [SerializeField] private Color32 enableLabelColor;
    [SerializeField] private Color32 disableLabelColor;

    private UI_Event_Panel eventPanel;
    private long lEventUID;

    // CView Life Cycle
    #region [Destroy]
    protected override void OnDestroy()
    {
        Label_Name = null;
        Sprite_Back = null;
        rewardAlarm = null;
        eventPanel = null;
        comingSoonGO = null;

        base.OnDestroy();
    }
    #endregion

    public void SetEventSlot(ref UI_Event_Panel.EventData data, UI_Event_Panel panel)
    {
        eventPanel = panel;

        lEventUID = data.lUID;
        Label_Name.text = data.strEventTitle;

        // The badge shows when the event is running and has a claimable step.
        rewardAlarm.SetAlarmPrefab(data.CheckAtEventReward());

        SetEventEnable(data.GetState());
    }

    public void OnClickSlot()
    {
        // Uses the UID stored at fill time; the panel looks the event up again.
        eventPanel.SetEventContents(lEventUID);
    }

    private void SetEventEnable(SRNet.EEVENT_STATE state)
    {
        Color32 bgColor = (Color32)Color.white;
        Color32 labelColor = (Color32)Color.white;

        // Running events use the enable colours and hide the coming-soon mark, and standby events
        // use the disable colours and show it. Any other state gets white and leaves the mark
        // unchanged.
        switch (state)
        {
            case SRNet.EEVENT_STATE.EVENT_PROGRESSING:
                bgColor = enableBGColor;
                labelColor = enableLabelColor;
                comingSoonGO.SetActive(false);
                break;
            case SRNet.EEVENT_STATE.EVENT_STAND_BY:
                bgColor = disableBGColor;
                labelColor = disableLabelColor;
                comingSoonGO.SetActive(true);
                break;
        }

        Sprite_Back.color = bgColor;
        Label_Name.color = labelColor;
    }
}
