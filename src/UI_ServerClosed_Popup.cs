/*
 * A popup shown while the server is closed for a check. Open chooses the regular or irregular
 * message, shows the quit label and starts a coroutine that redraws the remaining time once per
 * second. When the countdown ends, a flag switches the button's action from quitting to
 * restarting. One second later the quit label is swapped for the restart label. OnClickGameQuit
 * reads that flag to choose between quitting and restarting the app.
 */
using System.Collections;
using UnityEngine;

public class UI_ServerClosed_Popup : PopupBase
{
    /// <summary>
    /// Open sets this static flag to true, and nothing in this class sets it back to false.
    /// </summary>
    public static bool isOpen = false;

    // ---------------------------------
    [SerializeField] private UISprite	Sprite_BG;
    [SerializeField] private UILabel	Label_Desc;
    [SerializeField] private UILabel	Label_RemainTimeTitle;
    [SerializeField] private UILabel	Label_RemainTime;
    [SerializeField] private UIButton	Button_Act;
    [SerializeField] private UILabel	Label_GameQuit;
    [SerializeField] private UILabel	Label_Restart;
    
    /// <summary>
    /// Two background layouts: a taller one (250) at y 0 used with the button, and a shorter one
    /// (178) raised to y 36.
    /// </summary>
    [SerializeField] private BackgroundInfo _bgWithButton	= new BackgroundInfo{posY = 0f, height =250};
    [SerializeField] private BackgroundInfo _bgWithNoButton	= new BackgroundInfo{posY =36f, height =178};

    [System.Serializable]
    private struct BackgroundInfo
    {
        public float	posY;
        public int	height;
    }    

    // ---------------------------------
    private bool _isServerCheckTimeOver = false;

    // ---------------------------------
    protected override void OnDestroy()
    {
	    Sprite_BG = null;
	    Label_Desc = null;
		Label_RemainTimeTitle = null;
		Label_RemainTime = null;
	    Button_Act = null;
	    Label_GameQuit = null;
	    Label_Restart = null;

        base.OnDestroy();
    }

    public void Open(bool bRegular, int iRemain_ServerCheckEndTime)
    {
        SetActive(true);

        isOpen = true;

        // Resetting the flag makes a reopened popup start out quitting rather than restarting.
        _isServerCheckTimeOver = false;

        setBackground(ref _bgWithButton, true);
        Label_GameQuit.SetActive(true);
        Label_Restart.SetActive(false);

        Info_String infoString = MonoSingleton<Info_Manager>.instance.String;
        string msgKey = bRegular ? "NetworkMsg410" : "NetworkMsg411";
        Label_Desc.text = infoString.GetString(msgKey);
        Label_RemainTimeTitle.text = string.Format("[b]{0}", infoString.GetString("Explore18"));
        
        RemainTimeWork timeWork = new RemainTimeWork(TimeWork.ETIME_FLOW.REMAIN_TIME, iRemain_ServerCheckEndTime);
        StartCoroutine(co_UpdateRemainTime(timeWork));
    }

    private IEnumerator co_UpdateRemainTime(RemainTimeWork timeWork)
    {
        while(true)
        {
            // The label is drawn before the first wait, so the time appears at once. PlayWork and
            // IsEnd are then checked after each one-second wait.
            refreshRemainTime(timeWork);
            yield return new WaitForSeconds(1f);

            timeWork.PlayWork();
            if (timeWork.IsEnd() == true)
                break;
        }
        // A final redraw shows the finished countdown before the work is disposed.
        refreshRemainTime(timeWork);
        timeWork.Dispose();
        timeWork = null;

        // From here a click restarts the app, even during the one second before the labels swap.
        _isServerCheckTimeOver = true;

        yield return new WaitForSeconds(1f);;
        Label_GameQuit.SetActive(false);
        Label_Restart.SetActive(true);
    }

    private void refreshRemainTime(TimeWork timework)
    {
	    Label_RemainTime.text = string.Format("[b]{0}", timework.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
    }

    /// <summary>
    /// The struct is passed by ref, so it is not copied. Only the sprite height and local y change,
    /// and the button's visibility follows bButtonActive.
    /// </summary>
    private void setBackground(ref BackgroundInfo bgInfo, bool bButtonActive)
    {
        Sprite_BG.height = bgInfo.height;
        Transform trSprite = Sprite_BG.cachedTransform;
        Vector3 posChange = trSprite.localPosition;
        posChange.y = bgInfo.posY;
        trSprite.localPosition = posChange;

        Button_Act.SetActive(bButtonActive);
    }

    public void OnClickGameQuit()
    {
        if(_isServerCheckTimeOver == true)
            GameManager.AppRestart(false);
        else
            GameManager.AppQuit(false);
    }
}
