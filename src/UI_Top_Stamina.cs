/*
 * Shows stamina in the top bar with a countdown to the next point. While the label is pressed, a
 * panel shows remaining purchases, time until full, server time and an accrual timer. Two
 * callbacks are registered with a repeating worker that runs while the object is enabled and stops
 * when it is disabled. Both callbacks read shared time and user state from the manager singletons.
 * Pressing fills and resizes the panel through SetTimeObject before showing it, and releasing
 * hides it.
 */
using UnityEngine;
using System;

public class UI_Top_Stamina : UI_TopIconBase
{
	#region # 상수, 델리게이트, 콜백선언 - Constants & Delegate &  CallBack

	/// <summary>
	/// Keys for the two per-tick callbacks registered in Awake.
	/// </summary>
	private const string strStaminaRefillTime = "StaminaRefill";
	private const string strStaminaInfoTime = "StaminaInfo";

	#endregion

	#region # 변수 - Variables
     
    private LocalRefeatingTimeWork timeWorker;
    
    //충전시간 몇분후 충전인지 표기
	[SerializeField] private UILabel Label_RefillTime;
	[SerializeField] private UILabel Label_ServerTime;
    [SerializeField] private UILabel Label_AccureTime;
    [SerializeField] private UILabel Label_BuyStaminacount;
    [SerializeField] private UILabel Label_MaxStaminaTime;
    [SerializeField] private UILabel Label_RefreshTime;


	[SerializeField] private GameObject gTimeObject;

	#endregion

	#region # Unity & Init - awake, destroy

    protected override void Awake()
    {
        base.Awake();
        this.timeWorker = new LocalRefeatingTimeWork( this );
        // No TimeWork is passed, so the callbacks read the shared STAMINA timer from TimeManager
        // instead of owning a countdown.
        this.timeWorker.InsertWork( strStaminaRefillTime, StaminaRefillTimeUI, null );

        this.timeWorker.InsertWork( strStaminaInfoTime, StaminaInfoTimeUI, null );
        
        // The info panel starts hidden and is shown only while the label is held.
        gTimeObject.SetActive(false);

    }

    protected override void OnDestroy()
    {
        if ( timeWorker != null )
            timeWorker.Dispose();
        timeWorker = null;

		this.Label_RefillTime = null;
		this.Label_ServerTime = null;
        this.Label_AccureTime = null;
        this.Label_BuyStaminacount = null;
        this.Label_MaxStaminaTime = null;
        this.Label_RefreshTime = null;

		this.gTimeObject = null;
		base.OnDestroy();
	}

    #endregion

    #region # public mehtods - get / set value

    public override void SetTopInfo()
    {
        base.SetTopInfo();
    }
    #endregion
    #region # overrides - override Method

    private void OnEnable()
    {
        // Resumes ticking on every enable and hides the panel in case it was left shown.
        timeWorker.OnRefeating();
        gTimeObject.SetActive(false);
    }

    private void OnDisable()
    {
        if ( timeWorker != null )
            timeWorker.OffRefeating();
    }
    #endregion

    #region # click methods - clickEvent
    
    public void OnClickButton()
	{
        // SetTopInfo is handed to the popup as its callback, so the bar can be redrawn from there.
        UI_PopupManager.instance.PopupUseDia.OpenPopup( Info_VIP.EVIP_TYPE.BUY_STAMINA, SetTopInfo );
	}

	public void OnPressLabel()
	{
        SetTimeObject();
		gTimeObject.SetActive(true);
	}

	public void OnReleaseLabel()
	{
		gTimeObject.SetActive(false);
	}

    public void SetTimeObject()
    {
		//이미지 사이즈를 조절한다.
		UISprite background = gTimeObject.transform.FindChild("Background").GetComponent<UISprite>();
		UIWidget widget = background.GetComponent<UIWidget>();

        // Remaining purchases are max minus used, e.g. max 5 and used 2 shows 3/5.
        long value = Info_Manager.instance.VIP.GetVIPCostMaxCount( Info_VIP.EVIP_TYPE.BUY_STAMINA ) -Info_Manager.instance.VIP.GetVIPUseCount( Info_VIP.EVIP_TYPE.BUY_STAMINA );
        long MaxCount = Info_Manager.instance.VIP.GetVIPCostMaxCount( Info_VIP.EVIP_TYPE.BUY_STAMINA );

        //스테미너 세팅
        this.Label_BuyStaminacount.text = string.Format("{0} : {1}/{2}", Info_Manager.instance.String.GetString( "Popup43" ), value, MaxCount);
   
        //스테미너 보여주는 탭
		if (Label_RefillTime.isActiveAndEnabled == false)
		{
		    gTimeObject.transform.localPosition = new Vector3(400f, -90f);
			widget.SetDimensions(450, 110);
            this.Label_MaxStaminaTime.gameObject.SetActive( false );
            this.Label_RefreshTime.gameObject.SetActive( false );
            Label_BuyStaminacount.transform.localPosition = new Vector3(Label_BuyStaminacount.transform.localPosition.x, -30f);
		}
        else
        {
            gTimeObject.transform.localPosition = new Vector3(400f, -115f);
            widget.SetDimensions(450, 170);
            this.Label_MaxStaminaTime.gameObject.SetActive( true );
            this.Label_RefreshTime.gameObject.SetActive( true );
            //리플레쉬 타임 세팅
            this.Label_RefreshTime.text = string.Format("{0} : {1}{2}", Info_Manager.instance.String.GetString( "Popup44" ), 4, Info_Manager.instance.String.GetString( "Info16" ));
          
            Label_BuyStaminacount.transform.localPosition = new Vector3(Label_BuyStaminacount.transform.localPosition.x, -90f);

            Label_MaxStaminaTime.transform.localPosition = new Vector3(Label_MaxStaminaTime.transform.localPosition.x, -30f);
            Label_RefreshTime.transform.localPosition = new Vector3(Label_RefreshTime.transform.localPosition.x, -60f);
        }
    }
    #endregion
    #region # private methods - etc Method

    private void StaminaRefillTimeUI( TimeWork work )
    {
        bool bActive = true;

        int _Level = Info_Manager.instance.User.GetLevel();
        // The stamina cap is 60 at level 1 or below, and otherwise the level plus 60, e.g. level
        // 10 gives 70.
        int userStamina = (_Level > 1 ? _Level + 60 : 60);

        // Once the shared STAMINA timer has ended, the label is hidden and nothing else updates.
        if ( TimeManager.instance.IsEndWork(TimeWork.ETIME_KEY.STAMINA) )
        {
			Label_RefillTime.SetActive( false );
            return;
        }

        // At or above the cap no refill is pending, so the countdown is hidden.
        if ( userStamina <= Info_Manager.instance.User.sUser.Stamina)
        {
            bActive = false;
        }
        else
        {
            Label_RefillTime.text = TimeManager.instance.GetTimeString( TimeWork.ETIME_KEY.STAMINA, TimeWork.ETIME_FORMAT.HH_MM_SS );        
        }

        // Changes the label's active state only when it differs from what is shown.
        if ( Label_RefillTime.isActiveAndEnabled != bActive )
       	{
       		Label_RefillTime.SetActive(bActive);
       	}

    }

    private void StaminaInfoTimeUI( TimeWork work )
    {

        Info_User.SUser sUser = Info_Manager.instance.User.sUser;

        int _Level = Info_Manager.instance.User.GetLevel();

        // Counts the missing points against the same cap as StaminaRefillTimeUI, e.g. level 10
        // with 64 stamina is 6 missing.
        int userStamina = 0;
        if ( _Level == 1 )
            userStamina = (60 - sUser.Stamina);
        else
            userStamina = (_Level + 60 - sUser.Stamina);

        TimeSpan maxStaminatime =  TimeManager.instance.GetTime( TimeWork.ETIME_KEY.STAMINA );

        // The first missing point comes from the running countdown, and each further point adds 4
        // minutes; e.g. 16 missing gives 60 minutes, so hour 1, min 0. None missing (the last point
        // came in while the label is held) adds nothing.
        int min = ( Math.Max(userStamina -1, 0) * 4 ) % 60;
        int hour = ( Math.Max(userStamina -1, 0) * 4 ) / 60;

        // The countdown minutes plus the extra minutes can pass 60, so the carry goes into the
        // hour. For example, a countdown of 0:50:10 with 5 missing adds 16 minutes, totalMin is
        // 66, and the label shows 01:06:10.
        int totalMin = maxStaminatime.Minutes + min;

        this.Label_MaxStaminaTime.text =  
            string.Format("{0:00}:{1:00}:{2:00}", maxStaminatime.Hours + hour + totalMin / 60, totalMin % 60, maxStaminatime.Seconds);

        // Each tick also refreshes the accrual timer and the server time of day.
        this.Label_AccureTime.text = TimeManager.instance.GetTimeString( TimeWork.ETIME_KEY.ACCURE_TIME, TimeWork.ETIME_FORMAT.HH_MM_SS );
        this.Label_ServerTime.text = TimeWork.MakeTimeString( TimeManager.instance.dtTaiwanServerTime.TimeOfDay, TimeWork.ETIME_FORMAT.HH_MM_SS );
    }
    #endregion
}
