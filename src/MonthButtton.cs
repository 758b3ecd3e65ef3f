/*
 * Drives the monthly-pass state button, which is On while the MONTH_PURCHASE timer in TimeManager
 * has not ended. Pressing and holding an On button shows a tooltip with the remaining days, and
 * releasing it hides the tooltip. An Off click opens the shop instead, and CBT sessions hide the
 * button entirely.
 */
using UnityEngine;
using System.Text;

/** 월정액 상태 버튼 ( 월정액 상태는 캐쉬샵을 통해서만 갱신된다 - 웰컴패키지는 입장 시 1회만 판단  ) */
public class MonthButtton : StateButton
{
    /// <summary>
    /// Tooltip root and its label, cached in Awake, so Awake must run before any press handler.
    /// </summary>
    GameObject gMonthRewardInfo;
    UILabel Label_MonthInfo;

    void Awake()
    {
        // Both lookups use child paths relative to cachingTR; a renamed child makes FindChild
        // return null and the following access throws.
        gMonthRewardInfo = cachingTR.FindChild("MonthRewardInfo").gameObject;
        Label_MonthInfo = (UILabel)cachingTR.FindChild("MonthRewardInfo/Label").GetComponent(typeof(UILabel));

        // The tooltip starts hidden and is shown only while a press is held on an On button.
        gMonthRewardInfo.SetActive(false);
    }

    protected override void OnDestroy()
    {
        gMonthRewardInfo = null;
        Label_MonthInfo = null;

        base.OnDestroy();
    }

    protected override void EnableEvent()
    {
        if (MonoSingleton<Info_Manager>.instance.User.bIsCBT == true)
        {
            SetActive(false);
        }
        else
        {
            base.EnableEvent();
        }
    }
    
    // 월정액 기간이 남아 있으면 On 상태.
    protected override bool CheckStateMethod()
    {
        // On while the monthly-purchase time work has not ended; once TimeManager reports it
        // ended, the button turns Off.
        return !MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MONTH_PURCHASE);
    }

    protected override void OnStateClickEvent()
    {
        base.OnStateClickEvent();
    }

    protected override void OffStateClickEvent()
    {
        // Off-state clicks open the DIA shop tab at product 1.
        UI_BMShop.OpenBMShop_AtProduct(SRNet.ESHOP_TYPE.DIA, 1);   
    }

    // Press 시 보상 정보를 보여준다.
    public void OnPressMonthReward()
    {                
        // Builds three lines of localized text, with the remaining days inserted after the
        // "Mission11" string on the second line.
        StringBuilder sb = new StringBuilder();        

        // Remaining time for MONTH_PURCHASE formatted with the DD format.
        string sDay = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MONTH_PURCHASE, TimeWork.ETIME_FORMAT.DD);
                
        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Mission_Desc14"));
        sb.Append("\n");
        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Mission11"));
        sb.Append(string.Format(" {0}", sDay));
        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Info14"));
        sb.Append("\n");
        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Cash34"));
        
        // The label is rebuilt on every press, so the day count is current each time the tooltip
        // opens.
        Label_MonthInfo.text = sb.ToString();

        gMonthRewardInfo.SetActive(true);
    }

    public void ReleaseMonthReward()
    {
        gMonthRewardInfo.SetActive(false);
    }

    // 상태가 off 이면 press 작동 되지 않게 처리.
    void OnPress(bool isPressed)
    {
        // An Off button ignores both press and release, so the tooltip cannot open while no pass
        // is active.
        if (GetState() == false)
            return;

        if (isPressed == true)
            OnPressMonthReward();
        else
            ReleaseMonthReward();
    }
}
