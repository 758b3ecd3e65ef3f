/*
 * Shows the daily dungeon buttons with a level popup over them. OpenPanel and OpenDungeonAt both
 * send the weekday dungeon info request, and OpenDungeonAt also stores a mode, a stage PID and a
 * pending flag. The next Refresh redraws every button, then uses that flag and opens the popup for
 * the stored mode only when that mode's button is not locked. ESC closes the popup first and the
 * panel only when the popup is not active.
 */
using UnityEngine;
using System.Collections.Generic;
using SRNet;

public class UI_DailyDungeon : PanelBase
{
	private Transform this_Trans;

	[SerializeField]
	private List<UI_DailyDungeon_Button> lstDungeonBtn;

	[SerializeField]
	private UI_DungeonLevel levelPopup;

	private bool bOpenDungeonAt = false;
	private int iOpenDungeonAtStagePID = 0;

	int iMAX_DUNGEON = 5;

	/// <summary>
	/// Filled lazily by IsLockDungeon: each mode is looked up in lstDungeonBtn once, and the result
	/// is kept until destroy.
	/// </summary>
	Dictionary<Def.EGAME_MODE_TYPE, UI_DailyDungeon_Button> dicCachingDungeonBtn = new Dictionary<Def.EGAME_MODE_TYPE, UI_DailyDungeon_Button>();

	Def.EGAME_MODE_TYPE eOpenDungeonAtMode = Def.EGAME_MODE_TYPE.HERO_TEST1;


#region Method
	protected override void Awake()
	{
		base.Awake();
		this_Trans = transform;
    }

    protected override void OnDestroy()
	{
		this_Trans = null;

        levelPopup = null;

        lstDungeonBtn.Clear();
        lstDungeonBtn = null;

        dicCachingDungeonBtn.Clear();
        dicCachingDungeonBtn = null;

        base.OnDestroy();
    }

	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);
		Singleton<NetManager_GS>.instance.Send_Req_WeekDay_Dungeon_Info();
	}

	protected override void CloseEvent()
	{
    }

    public override void ESCCloseEvent()
    {
		if(levelPopup.IsActive())
			levelPopup.OnCloseLevelPopup();
		else
			base.ESCCloseEvent();
    }

    protected override void ActiveEvent()
    {
        base.ActiveEvent();
    }

    public override void Refresh()
    {
        SetActive(true);

		SetDungeonButton();

		if (levelPopup.IsActive())
		{
			levelPopup.RefreshInfo();
		}

		if (bOpenDungeonAt)
		{
			// Cleared before the lock check, so a request for a locked mode is dropped and later
			// refreshes never reopen the popup.
			bOpenDungeonAt = false;
			if(!IsLockDungeon(eOpenDungeonAtMode))
				OpenDungeonLvPopup(eOpenDungeonAtMode, iOpenDungeonAtStagePID, true);
        }

        base.Refresh();
    }

	private void SetDungeonButton()
	{
		for(int i = 0 ; i < lstDungeonBtn.Count ; i++)
		{
			lstDungeonBtn[i].SetDungeonBtn();
        }
    }

    /// <summary>
    /// 외부에서 일일 던전을 열어야 할 때
    /// Close는 PanelBase에서 ESC에 의해서만 일어나므로 여기서는 단순히 열다.
    /// 기존 지원해야 했던 위치: 본 던전 선택 시 특정 던전으로 날림
    /// </summary>
    /// <param name="mode">게임 모드, EGAME_MODE_TYPE</param>
    /// <param name="iStagePID">디테일 화면에서 올려질 StagePID</param>
    public void OpenDungeonAt(Def.EGAME_MODE_TYPE mode, int iStagePID)
	{
		Singleton<NetManager_GS>.instance.Send_Req_WeekDay_Dungeon_Info();

		// Only recorded here; the popup is opened by the next Refresh.
		bOpenDungeonAt = true;

		eOpenDungeonAtMode = mode;
		iOpenDungeonAtStagePID = iStagePID;
    }


	// public so public message workds well
	public void OpenDungeonLvPopup(Def.EGAME_MODE_TYPE gameMode, int iPID, bool immediately)
	{
		levelPopup.SetActive(true);
		levelPopup.Init((byte)gameMode, iPID);

		// With immediately false the popup is only initialised for the mode and PID; true also
		// opens that stage at once.
		if(immediately)
			levelPopup.OpenDungeon(iPID);
	}

	private bool IsLockDungeon(Def.EGAME_MODE_TYPE mode)
	{
		// Find returns null when no button has the mode, and that null is cached like any other
		// result.
		if(!dicCachingDungeonBtn.ContainsKey(mode))
		{
			UI_DailyDungeon_Button btnMode = lstDungeonBtn.Find(item => item.curBtnMode == mode);
			dicCachingDungeonBtn.Add(mode, btnMode);
		}

		return dicCachingDungeonBtn[mode].bLock;
    }

	private int GetStartStagePID(byte byGameMode)
	{
		return GetStartStagePID((Def.EGAME_MODE_TYPE)byGameMode);
	}

	/// <summary>
	/// Fixed starting PID per mode, e.g. HERO_TEST3 gives 17; any mode not listed gives 0.
	/// </summary>
	public static int GetStartStagePID(Def.EGAME_MODE_TYPE gameMode)
	{
		int iPID = 0;

		switch(gameMode)
		{
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1: return iPID = 1;
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2: return iPID = 9;
			case Def.EGAME_MODE_TYPE.HERO_TEST1:   return iPID = 1;
			case Def.EGAME_MODE_TYPE.HERO_TEST2:   return iPID = 9;
			case Def.EGAME_MODE_TYPE.HERO_TEST3:   return iPID = 17;
		}

		return iPID;
	}

	//Get
	public UI_DungeonLevel GetDungeonScript()
	{
		return levelPopup;
	}
#endregion
}
