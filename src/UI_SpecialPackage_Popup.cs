/*
 * Special-package popup listing the market's current products with a live countdown.
 * OpenSpecialPackage shows it, pushes it on the popup call stack and runs Refresh, which copies
 * remaining time and products from market data, builds or reuses one slot per product, and starts
 * a repeating per-second label update. When the countdown ends the label switches to an end
 * message and every buy button is disabled; ClosePopup stops the timer, destroys the slots and
 * returns navigation to the event system.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class UI_SpecialPackage_Popup : PopupBase 
{
    [SerializeField]
    GameObject productPrefab;
    [SerializeField]
    UIScrollView productScroll;
    [SerializeField]
    UIGrid productGrid;

    [SerializeField]
    UILabel Label_eventTime;

    [SerializeField]
    GameObject agreementGO;

    /// <summary>
    /// Holds this popup's copy of the market product list, rebuilt on each Refresh.
    /// </summary>
    List<SRNet.TBM_Reward> lstTBM_Reward = new List<SRNet.TBM_Reward>();
    /// <summary>
    /// One slot per product, matched by index; destroyed and cleared on close.
    /// </summary>
    List<UI_SpecialPakage_ProductSlot> lstProduct = new List<UI_SpecialPakage_ProductSlot>();

    /// <summary>
    /// _timeWork counts down the current remaining time; _localTimeWork repeats the label update.
    /// </summary>
    TimeWork _timeWork;
    LocalRefeatingTimeWork _localTimeWork;

    /// <summary>
    /// Seconds left, copied from market data in Refresh; isRemainTimeExist is true only above 0.
    /// </summary>
    public long iRemainTimeSec;

    StringBuilder TimeLabelText;
	string strKey = "Special_Package";

    /// <summary>
    /// Static flag reset on close.
    /// </summary>
    public static bool IsAutoOpen = false;
    
    public bool isRemainTimeExist
    {
        get
        {
            return iRemainTimeSec > 0;
        }
    }

    protected override void OnDestroy()
    {
        productPrefab = null;
        productScroll = null;
        productGrid = null;

        Label_eventTime = null;

        agreementGO = null;

        // Disposes the timers only if they were created, as they are only made in SetRemainTime.
        Util.ListDeleteAll(lstTBM_Reward);
        Util.ListDeleteAll(lstProduct);

        if (_timeWork != null)
            _timeWork.Dispose();
        if (_localTimeWork != null)
            _localTimeWork.Dispose();
    }

    /// <summary>
    /// Stops and clears the repeating work before tearing down slots, so no label update runs
    /// against destroyed slots.
    /// </summary>
    public override void ClosePopup()
    {        
        IsAutoOpen = false;

        MonoSingleton<EventSysManager>.instance.mNavigation.SetEnable(true);
        MonoSingleton<EventSysManager>.instance.CheckEventState();

        if(this._localTimeWork != null)
        {
            this._localTimeWork.OffRefeating();
            this._localTimeWork.ClearAllWork();
        }

        lstTBM_Reward.Clear();
        for(int i = 0; i < lstProduct.Count; ++i)
        {
            // Slots are destroyed here, so the next open instantiates them again.
            DestroyObject(lstProduct[i].gameObject);
        }        
        lstProduct.Clear();
                
        base.ClosePopup();
    }

    public override bool CheckActive()
    {
        return base.CheckActive();
    }

    // 스페셜 팝업 오픈 -> 외부에서 호출
    public void OpenSpecialPackage()
    {
        // Shown and pushed on the call stack before Refresh, because Refresh may close it again
        // when there are no products.
        SetActive(true);
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
        Refresh();
    }

    public void Refresh()
    {		
        iRemainTimeSec = MonoSingleton<Info_Manager>.instance.Market._TBM_Product.lRemainTime;
        // The list is copied from market data, so lstTBM_Reward.Clear in ClosePopup leaves the
        // market list as it is.
        lstTBM_Reward = new List<SRNet.TBM_Reward>(MonoSingleton<Info_Manager>.instance.Market._TBM_Product.lst_BM_Product);

        SetProduct();        
        SetAgreement();
        SetRemainTime();
    }

    private void SetProduct()
    {
        // With no products the popup closes, but Refresh still goes on to SetAgreement and
        // SetRemainTime.
        if (lstTBM_Reward.Count == 0)
        {
            ClosePopup();
        }

        for (int i = 0; i < lstTBM_Reward.Count; ++i)
        {
            // Slots are reused by index; a new one is instantiated only while there are fewer
            // slots than products, and only new slots get their button enabled here.
            if (lstProduct.Count < lstTBM_Reward.Count)
            {
                UI_SpecialPakage_ProductSlot slot = null;
                GameObject go = Instantiate(productPrefab) as GameObject;
                go.SetActive(true);
                Transform trans = go.transform;
                trans.SetParent(productGrid.cachedTransform);
                trans.localScale = Vector3.one;
                slot = go.GetComponent<UI_SpecialPakage_ProductSlot>();
                slot.SetProduct(lstTBM_Reward[i]);
                slot.SetButtonState(true);
                lstProduct.Add(slot);
            }
            else
            {
                lstProduct[i].SetProduct(lstTBM_Reward[i]);
            }
        }
        // Reposition and ResetPosition lay out the grid and move the scroll view back to its start
        // after slots change.
        productGrid.Reposition();
        productScroll.ResetPosition();
    }

    private void SetAgreement()
    {
        agreementGO.SetActive(false);
    }

	public void SetRemainTime()
	{
		// Each call makes a new countdown and replaces _timeWork; the repeating worker is created
		// once and reused.
		_timeWork = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, iRemainTimeSec, null);

		if (this._localTimeWork == null)
		{
			this._localTimeWork = new LocalRefeatingTimeWork(this);
		}
        
		// 시간이 H, m, s이므로 1초 단위로 계속 처리되야한다.
		this._localTimeWork.InsertWork(this.strKey, this.refreshTimeLabel, _timeWork);
		this._localTimeWork.OnRefeating();
	}

    void refreshTimeLabel(TimeWork tw)
    {
        // The label is built from the _timeWork field, not from tw, which is only checked for
        // null.
        if (tw == null) return;

        if (TimeLabelText == null)
        {
            TimeLabelText = new StringBuilder();
        }
        else
        {
            TimeLabelText.Remove(0, TimeLabelText.Length);
        }
        
        // On end the label shows "NetworkMsg360", every slot's button is disabled and the
        // repetition stops.
        if (_timeWork.IsEnd())
        {
            TimeLabelText.Append(MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg360"));

            for (int i = 0; i < lstProduct.Count; ++i)
            {
                lstProduct[i].SetButtonState(false);
            }
            this._localTimeWork.OffRefeating();
        }
        else
        {
            TimeLabelText.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Shop51"));
            TimeLabelText.Append(" : ");

            // From 48 hours up only the day string shows; below that a day string is added when at
            // least one day is left, then HH:mm:ss, so 30 h 5 m gives the day string and
            // "06:05:00".
            if (_timeWork.GetTime().TotalHours >= 48)
            {
                TimeLabelText.Append(_timeWork.GetTimeString(TimeWork.ETIME_FORMAT.DD_STR));
            }
            else
            {
                if (_timeWork.GetTime().Days > 0)
                {
                    TimeLabelText.Append(_timeWork.GetTimeString(TimeWork.ETIME_FORMAT.DD_STR));
                    TimeLabelText.Append(" ");
                }
                TimeLabelText.Append(string.Format("{0:00}", _timeWork.GetTime().Hours));
                TimeLabelText.Append(":");
                TimeLabelText.Append(string.Format("{0:00}", _timeWork.GetTime().Minutes));
                TimeLabelText.Append(":");
                TimeLabelText.Append(string.Format("{0:00}", _timeWork.GetTime().Seconds));
            }           
        }
        
        Label_eventTime.text = TimeLabelText.ToString();
    }
}
