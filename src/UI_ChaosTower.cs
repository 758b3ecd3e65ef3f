/*
 * Drives the chaos tower panel. The player browses floors, sees each floor's boss, minions and
 * reward list, the monthly reward box, the try count and an event countdown, and starts a run on
 * an unlocked floor. A normal open resets the floor and sends an info request;
 * Recv_ChaosTower_Info then picks the floor through the static accessType, builds the UI and
 * resets accessType to NORMAL. Returning from a stage rebuilds the panel locally with no request.
 * OpenChaosTower_At sets the static floor and access type before opening, so its floor survives
 * the request round trip. The floor up and down buttons repeat while held, scheduled with
 * MonoBehaviour.Invoke and speeding up after a while.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class UI_ChaosTower : PanelBase, IScrollCellDataLinker
{
	/// <summary>
	/// Chooses which rule GetAccessType_CurFloor uses to pick the starting floor.
	/// </summary>
	private enum ECHAOSTOWER_ACCESS_TYPE : byte
	{
		NORMAL = 0,
		RETURN,
		AT_FLOOR,
	}

	/// <summary>
	/// On event floors, NORMAL_REWARD_ITEM is appended to the floor's reward list.
	/// UI_ChaosTower_Box picks one of these two for its info popup.
	/// </summary>
	public const int FIRST_REWARD_ITEM	= 14001;
	public const int NORMAL_REWARD_ITEM	= 14002;
	
	private const int MAX_TRYCOUNT = 3;

	/// <summary>
	/// Key under which the event countdown work is registered in localTimer. It is checked so the
	/// work is inserted only once.
	/// </summary>
	private const string strEventKey = "ChaosTower_UI";

	/// <summary>
	/// Static, so OpenChaosTower_At can set it before the panel opens and it persists across opens.
	/// </summary>
	private static int iCurFloorPID;

	private Info_Map.Master_Stage curFloorData;
	private List<int> lstCurRewardPID;

	[SerializeField]
	private UI_ChaosTower_Box			boxReward;
	[SerializeField]
	private UI_ChaosTower_Boss			bossData;
	[SerializeField]
	private UI_ChaosTower_Minion		minionData;
	[SerializeField]
	private UIScrollPanel				_rewardScroll;
	[SerializeField]
	private UILabel						Label_Floor;
	[SerializeField]
	private UILabel						Label_BoxFloor;
	[SerializeField]
	private UILabel						Label_Des;
	[SerializeField]
	private	UILabel						Label_TryCnt;
	[SerializeField]
	private	UILabel						Label_EventTime;
	[SerializeField]
	private UIEventListener				floorUpListener;
	[SerializeField]
	private UIEventListener				floorDownListener;

	/// <summary>
	/// Grows by the base repeat delay each time a repeat is scheduled during a hold. It is reset on
	/// every press and release.
	/// </summary>
	private float _accumulateTime;

	[SerializeField]
	private StateButton					btnStart;
	[SerializeField]
	private BoxCollider					startBox;

	/// <summary>
	/// With these defaults, the first five waits while holding are 0.25s. On the sixth schedule the
	/// accumulated 1.5 reaches _accelRepaetTime and later waits drop to 0.1s. The accumulator
	/// always adds the 0.25 base, even in fast mode.
	/// </summary>
	[SerializeField]
	private float			_pressButtonRepaetTime		= 0.25f;
	[SerializeField]
	private float			_fastPressButtonRepaetTime	= 0.1f;
	[SerializeField]
	private float			_accelRepaetTime	= 1.5f;
	
	private LocalRefeatingTimeWork localTimer;
	private TimeWork chaosTowerEvent;
	private string strTimeLabel;
	private static ECHAOSTOWER_ACCESS_TYPE accessType;

	private void SetEventFloor()
	{
		Info_ChaosTower ChaosTower = MonoSingleton<Info_Manager>.instance.ChaosTower;
		SetChoasTowerTimer(ChaosTower.lEventRemainTime);
	}

	/// <summary>
	/// Creates the countdown once. When it expires it clears the tower event data with
	/// SetTowerEventData(0, 0) and calls Refresh. Later calls only reset its remaining time, and
	/// the work is registered in localTimer with SetEventTimeLabel as its per-tick callback.
	/// </summary>
	private void SetChoasTowerTimer(long time)
	{
		if (chaosTowerEvent == null)
			chaosTowerEvent = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, time, (work) => { 
						MonoSingleton<Info_Manager>.instance.ChaosTower.SetTowerEventData(0, 0); Refresh();
			});
		else
			chaosTowerEvent.SetTimeValue(time);

		if(!localTimer.IsContainWork(strEventKey))
			localTimer.InsertWork(strEventKey, SetEventTimeLabel, chaosTowerEvent);
	}
	
	/// <summary>
	/// Stores the floor, loads its stage data and reward list, then redraws the floor UI. The
	/// Contains check keeps repeated calls on an event floor from adding NORMAL_REWARD_ITEM twice.
	/// </summary>
	private void SetCurFloorData(int iPID)
	{
		iCurFloorPID = iPID;

		MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo( Def.EGAME_MODE_TYPE.CHAOS_TOWER, iCurFloorPID, out curFloorData);
		lstCurRewardPID = curFloorData.Get_RewardItemPID_List();

		if (MonoSingleton<Info_Manager>.instance.ChaosTower.IsEventFloor( (byte)iCurFloorPID))
		{
			if (!lstCurRewardPID.Contains(NORMAL_REWARD_ITEM))
				lstCurRewardPID.Add(NORMAL_REWARD_ITEM);
		}
		SetCurFloorUI();
	}

	/// <summary>
	/// Returns false when nothing is cleared, or when the current floor is already the one right
	/// after the cleared floor. Otherwise it returns true if the map has a different next stage.
	/// For example, with floor 5 cleared, floor 6 gives false and floor 4 gives true.
	/// </summary>
	private bool IsEnableNextFloor()
	{
		Info_ChaosTower ChaosTower = MonoSingleton<Info_Manager>.instance.ChaosTower;
		if (ChaosTower.iChaosTower_ClearPID == 0 || iCurFloorPID == ChaosTower.iChaosTower_ClearPID + 1)
			return false;

		int nextPID = MonoSingleton<Info_Manager>.instance.Map.GetNextStagePID(Def.EGAME_MODE_TYPE.CHAOS_TOWER, iCurFloorPID);
		return nextPID != iCurFloorPID;
	}

	private bool IsMaxFloor()
	{
		return iCurFloorPID == 15;
	}

	/// <summary>
	/// GetPrevFloorPID subtracts 1, so going down treats floor PIDs as consecutive integers ending
	/// at 1.
	/// </summary>
	private bool IsEnablePrevFloor()
	{
		return iCurFloorPID > 1;
	}

	/// <summary>
	/// A floor is playable up to one past the highest cleared floor. With 7 cleared, floors 1 to 8
	/// enable the start button.
	/// </summary>
	private bool IsEnableFloor()
	{
		return iCurFloorPID <= MonoSingleton<Info_Manager>.instance.ChaosTower.iChaosTower_ClearPID + 1 
			|| (iCurFloorPID == 1 && MonoSingleton<Info_Manager>.instance.ChaosTower.iChaosTower_ClearPID == 0);
	}

	private int GetNextFloorPID()
	{
		return MonoSingleton<Info_Manager>.instance.Map.GetNextStagePID(Def.EGAME_MODE_TYPE.CHAOS_TOWER, iCurFloorPID);
	}

	private int GetPrevFloorPID()
	{
		return iCurFloorPID - 1;
	}

	/// <summary>
	/// Static version of the next-floor rule, used by NORMAL access. The floor comes back unchanged
	/// when nothing is cleared or it is already cleared + 1; otherwise the map's next stage is
	/// returned.
	/// </summary>
	private static int GetNextFloor(int floor)
	{
		Info_ChaosTower ChaosTower = MonoSingleton<Info_Manager>.instance.ChaosTower;
		if (ChaosTower.iChaosTower_ClearPID == 0 || floor == ChaosTower.iChaosTower_ClearPID + 1) return floor;

		int nextPID = MonoSingleton<Info_Manager>.instance.Map.GetNextStagePID(Def.EGAME_MODE_TYPE.CHAOS_TOWER, floor);
		return nextPID;
	}

	/// <summary>
	/// Compares the cleared floor with 15, the same value IsMaxFloor checks.
	/// </summary>
	private bool AllClear()
	{
		return MonoSingleton<Info_Manager>.instance.ChaosTower.iChaosTower_ClearPID == 15;
	}

	/// <summary>
	/// Reply to the request sent by OpenPanel. SetEventFloor must run first because SetTowerUI
	/// reads the chaosTowerEvent it creates. Resetting accessType afterwards makes AT_FLOOR a
	/// one-shot choice.
	/// </summary>
	public void Recv_ChaosTower_Info(SRNet.Rpy_ChaosTower_Info rpy)
	{
		SetActive(true);
		SetEventFloor();
		SetCurFloorData(GetAccessType_CurFloor(accessType));
		SetTowerUI();

		accessType = ECHAOSTOWER_ACCESS_TYPE.NORMAL;
	}

	private float AccumulateTime
	{
		get { return _accumulateTime; }
		set { _accumulateTime = value; }
	}

	/// <summary>
	/// localTimer must exist before SetActive runs. The reward scroll gets this panel as its data
	/// linker, so SetCellData fills its cells.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		localTimer = new LocalRefeatingTimeWork(this);
		_rewardScroll.InitScrollPanel(this);

		floorUpListener.onPress = this.OnPressFloorUP;
		floorDownListener.onPress = this.OnPressFloorDOWN;
	}

	protected override void OnDestroy()
	{
		boxReward = null;
		bossData = null;
		minionData = null;
		_rewardScroll = null;
		Label_Floor = null;
		Label_BoxFloor = null;
		Label_Des = null;
		Label_TryCnt = null;
		Label_EventTime = null;
		floorUpListener = null;
		floorDownListener = null;
		btnStart = null;
		startBox = null;

		base.OnDestroy();
	}

	protected override void CloseEvent()
	{
		base.CloseEvent();
	}

	public override void ESCCloseEvent()
	{
		base.ESCCloseEvent();
	}

	/// <summary>
	/// On return, the floor comes from the RETURN rule and moves up one when the next floor is open
	/// and the tower is not fully cleared. For example, clearing floor 5 (clear 5) lands on 6,
	/// while failing floor 5 with clear 4 stays on 5.
	/// </summary>
	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);
		if (_bOnReturn == true)
		{
			accessType = ECHAOSTOWER_ACCESS_TYPE.RETURN;

			Info_ChaosTower ChaosTower = MonoSingleton<Info_Manager>.instance.ChaosTower;

			SetActive(true);
			iCurFloorPID = GetAccessType_CurFloor(accessType);
			SetEventFloor();
			SetCurFloorData(IsEnableNextFloor() && !AllClear() ? GetNextFloorPID() : iCurFloorPID);
			SetTowerUI();
		}
		else
		{
			// Unless OpenChaosTower_At has set a floor, the floor is reset. The UI is then built
			// only when the info reply arrives.
			if (accessType != ECHAOSTOWER_ACCESS_TYPE.AT_FLOOR)
			{
				accessType = ECHAOSTOWER_ACCESS_TYPE.NORMAL;
				iCurFloorPID = -1;
			}
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_ChaosTower_Info();
		}
	}

	public static void OpenChaosTower_At(int iFloor)
	{
		accessType = ECHAOSTOWER_ACCESS_TYPE.AT_FLOOR;
		iCurFloorPID = iFloor;
		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.CHAOSTOWER, false);
	}

	/// <summary>
	/// NORMAL gives floor 1 when nothing is cleared, otherwise GetNextFloor of the cleared floor.
	/// RETURN uses the current stage only when it is nonzero and the last game mode was chaos
	/// tower, otherwise the cleared floor, and a result of 0 becomes 1. Values outside the three
	/// cases get 0.
	/// </summary>
	private static int GetAccessType_CurFloor( ECHAOSTOWER_ACCESS_TYPE type)
	{
		switch(type)
		{
			case ECHAOSTOWER_ACCESS_TYPE.NORMAL:
			{
				int iClearPID = MonoSingleton<Info_Manager>.instance.ChaosTower.iChaosTower_ClearPID;	
				return iClearPID == 0 ? 1 : GetNextFloor(iClearPID);
			}
			case ECHAOSTOWER_ACCESS_TYPE.AT_FLOOR:
			{
				// A floor of zero or less falls back to the highest cleared floor, or floor 1 when
				// nothing is cleared.
				int iClearPID = MonoSingleton<Info_Manager>.instance.ChaosTower.iChaosTower_ClearPID;
				return iCurFloorPID <= 0 ? (iClearPID == 0 ? 1 : iClearPID) : iCurFloorPID;
			}
			case ECHAOSTOWER_ACCESS_TYPE.RETURN:
			{
				int iStageID = MonoSingleton<StageManager>.instance.GetCurrentStageID();
				bool bStageModeLast = MonoSingleton<Info_Manager>.instance.Map.IsLastGameMode(Def.EGAME_MODE_TYPE.CHAOS_TOWER);
				iStageID = iStageID == 0 || bStageModeLast == false ? MonoSingleton<Info_Manager>.instance.ChaosTower.iChaosTower_ClearPID : iStageID;
				return iStageID == 0 ? 1 : iStageID;
			}
		}
		return 0;
	}

	/// <summary>
	/// Also called by the event countdown when it expires.
	/// </summary>
	public override void Refresh()
	{
		SetCurFloorUI();
		SetTowerUI();
		base.Refresh();
	}

	/// <summary>
	/// Runs the local timer only while the panel is visible, so the countdown label updates only
	/// then.
	/// </summary>
	public override void SetActive(bool bActive)
	{
		base.SetActive(bActive);	
		
		if(bActive)
			localTimer.OnRefeating();
		else
			localTimer.OffRefeating();
	}

	protected override void ActiveEvent()
	{
		base.ActiveEvent();
		
	}

	private void SetCurFloorUI()
	{
		Info_ChaosTower ChaosTower = MonoSingleton<Info_Manager>.instance.ChaosTower;
		_rewardScroll.SetData(lstCurRewardPID.Count);
		Label_Floor.text = string.Format("{0}F" , iCurFloorPID );

		int iBossPID = 0;
		// A boss PID is looked up only on event floors. Other floors pass 0, which makes
		// UI_ChaosTower_Boss show its hidden placeholder.
		if (ChaosTower.IsEventFloor( (byte)iCurFloorPID))
			iBossPID = MonoSingleton<Info_Manager>.instance.ChaosTower.GetFloorBossPID(iCurFloorPID);
		
		bossData.SetBossData(iBossPID, curFloorData.iMonster_Level, curFloorData.Monster.byEnhance, curFloorData.Monster.byEvolution);
		minionData.SetMinionData(curFloorData.Monster.ChaosTowerMonster.iCardCount, curFloorData.iMonster_Level, curFloorData.Monster.byEnhance, curFloorData.Monster.byEvolution);
		CheckFloorMoveBtnState();
		SetGameStart();
	}

	private void SetTowerUI()
	{
		Info_ChaosTower ChaosTower = MonoSingleton<Info_Manager>.instance.ChaosTower;

		SRNet.SChaosTower_Month_RewardInfo sMonthlayInfo = ChaosTower.GetFirstMonthReward(iCurFloorPID);

		// The box floor label shows only when there is a monthly reward item, and the box counts
		// as enabled when its floor byte is nonzero.
		Label_BoxFloor.SetActive(sMonthlayInfo.iMonthRewardItem != 0);
		Label_BoxFloor.text = string.Format("{0}F" , sMonthlayInfo.byFloor);			
		
		boxReward.SetRewardBox(sMonthlayInfo.iMonthRewardItem,
		                       !sMonthlayInfo.byFloor.Equals((byte)0),
		                       !ChaosTower.IsOnSpellBookContents()
		                       );
		
		// strTimeLabel must be set before SetEventTimeLabel, which is called at the end of this
		// method and prefixes the countdown with it.
		strTimeLabel = MonoSingleton<Info_Manager>.instance.String.GetString("TestTower12");
		
		string strKey = ChaosTower.OnRewardEvent() ? "TestTower8" : "TestTower9";
		Label_Des.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(strKey), ChaosTower.byEventAppearFloor);

		Label_EventTime.SetActive(ChaosTower.OnRewardEvent());

		int iTryCntVIP = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMaxCnt_Tower_Try;
		// Shows the remaining tries over the VIP maximum, for example "2/3".
		Label_TryCnt.text = string.Format("{0}/{1}", MonoSingleton<Info_Manager>.instance.ChaosTower.byTryCnt, iTryCntVIP);

		SetEventTimeLabel(chaosTowerEvent);
	}	

	private void CheckFloorMoveBtnState()
	{
		// The up button hides on floor 15 and the down button on floor 1. Going up is not limited
		// to unlocked floors; SetGameStart disables the start button there instead.
		floorUpListener.gameObject.SetActive(!IsMaxFloor());
		floorDownListener.gameObject.SetActive(IsEnablePrevFloor());
	}

	private void SetGameStart()
	{
		bool bEnableFloor = IsEnableFloor();
		btnStart.SetState(bEnableFloor);
	}

	/// <summary>
	/// Hides the label when there is no countdown, when it has ended or when its time is negative.
	/// Otherwise it shows "&lt;label&gt; : " followed by the time in the HH_MM_SS format.
	/// </summary>
	private void SetEventTimeLabel(TimeWork work)
	{
		if(work == null || work.IsEnd())
		{
			Label_EventTime.SetActive(false);
			return;
		}
			
		if(work.GetTime().TotalSeconds < 0)
		{
			Label_EventTime.SetActive(false);
			return;
		}
		
		StringBuilder strBuilder = new StringBuilder();
		
		strBuilder.AppendFormat("{0} : ", strTimeLabel);
		strBuilder.Append(work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
		
		Label_EventTime.SetActive(true);
		Label_EventTime.text = strBuilder.ToString();
	}

	/// <summary>
	/// A press schedules the first repeat. A release that finds a repeat pending cancels it and
	/// steps once, so a quick tap moves exactly one floor. The Invoke strings must match the method
	/// names.
	/// </summary>
	public void OnPressFloorUP(GameObject go_notused, bool bPressed)
	{
		AccumulateTime = 0;
		
		if(bPressed)
		{
			InvokeWaitSetFloorUP();
		}
		else
		{
			if (base.IsInvoking("ivk_SetFloorUP"))
			{
				base.CancelInvoke("ivk_SetFloorUP");
				SetFloorUP();
			}
		}
	}

	/// <summary>
	/// Each repeat steps once, then schedules the next. The chain ends when InvokeWaitSetFloorUP
	/// finds floor 15.
	/// </summary>
	private void ivk_SetFloorUP()
	{
		SetFloorUP();
		InvokeWaitSetFloorUP();
	}

	private void InvokeWaitSetFloorUP()
	{
		if (IsMaxFloor() == false)
		{
			float fTime = _pressButtonRepaetTime;
			AccumulateTime += _pressButtonRepaetTime;
            if (AccumulateTime >= _accelRepaetTime)
			{
				fTime = _fastPressButtonRepaetTime;
			}
		    base.Invoke("ivk_SetFloorUP", fTime);
		}
	}

	private void SetFloorUP()
	{
		SetCurFloorData(GetNextFloorPID());
	}

	public void OnPressFloorDOWN(GameObject go_notused, bool bPressed)
	{
		AccumulateTime = 0;

		if(bPressed)
		{
			InvokeWaitSetFloorDOWN();
		}
		else
		{
			if (base.IsInvoking("ivk_SetFloorDOWN"))
			{
				base.CancelInvoke("ivk_SetFloorDOWN");
				SetFloorDOWN();
			}
		}
	}
	
	private void ivk_SetFloorDOWN()
	{
		SetFloorDOWN();
		InvokeWaitSetFloorDOWN();
	}

	/// <summary>
	/// Mirrors the up timing, and the chain stops once floor 1 is reached.
	/// </summary>
	private void InvokeWaitSetFloorDOWN()
	{
		if (IsEnablePrevFloor())
		{
			float fTime = _pressButtonRepaetTime;
			AccumulateTime += _pressButtonRepaetTime;
			if (AccumulateTime >= _accelRepaetTime)
			{
				fTime = _fastPressButtonRepaetTime;
			}
			base.Invoke("ivk_SetFloorDOWN", fTime);
		}
	}

	private void SetFloorDOWN()
	{
		SetCurFloorData(GetPrevFloorPID());
	}

	public void OnStartGame()
	{
		// With no tries left, a toast is shown instead of opening the deck setting for this floor.
		if (MonoSingleton<Info_Manager>.instance.ChaosTower.byTryCnt == 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast26", 0.2f);
			return;
		}
		
		MonoSingleton<PanelManager>.instance.OpenDeckSetting(Def.EGAME_MODE_TYPE.CHAOS_TOWER, iCurFloorPID);
	}

	/// <summary>
	/// Cells of any other type, and indices past the reward list, are left untouched.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_ChaosTower_RewardItem cell = null;
		if (uiCell != null)
			cell = uiCell as UI_ChaosTower_RewardItem;

		if (cell != null)
		{
			if(idxItem < lstCurRewardPID.Count)
				cell.SetRewardData(lstCurRewardPID[idxItem]);
		}
	}
}
