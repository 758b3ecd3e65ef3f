/*
 * Shows the arena try count in the top bar with a countdown to the next free try, and a recharge
 * button that appears only when no tries remain. Awake registers one end-time countdown with a
 * repeating worker. SetTopInfo points that countdown at the stored refill time, redraws the label
 * and restarts ticking. When the countdown ends, a try is added and SetTopInfo runs again.
 * Recharging goes from OnMatchRecharge to a yes/no box, then to CheckMatchRecharge.
 */
using UnityEngine;
using SRNet;

public class UI_Top_ArenaTry : UI_TopIconBase
{
	#region # 상수, 델리게이트, 콜백선언 - Constants & Delegate &  CallBack
	
	private const string strArenaRefill = "ArenaRefill";

	#endregion

	#region # 변수 - Variables

	[SerializeField] private UILabel Label_RefillTime;

	[SerializeField] private GameObject gButton;

	private LocalRefeatingTimeWork timeWorker;
	private TimeWork arenaRefillWork;

	#endregion

	#region # Unity & Init - awake, destroy

	protected override void Awake()
	{
		timeWorker = new LocalRefeatingTimeWork(this);

		// The countdown ends at the stored refill time and then calls OnEndArenaRefillTime.
		// SetArenaRefillTime is registered as its label update.
		this.arenaRefillWork = TimeWork.Create(TimeWork.ETIME_FLOW.END_TIME, Info_Manager.instance.Arena.ArenaRefillTime, OnEndArenaRefillTime);
		timeWorker.InsertWork(strArenaRefill, SetArenaRefillTime, this.arenaRefillWork);

		base.Awake();
	}

    protected override void OnDestroy()
	{
		this.gButton = null;
		this.Label_RefillTime = null;

		base.OnDestroy();
	}

    #endregion
    #region # public mehtods - get / set value

    public override void SetTopInfo()
	{		
		base.SetTopInfo();

		Info_Arena infoArena = Info_Manager.instance.Arena;
		
		//충전가능시 활성화
		gButton.SetActive(infoArena.ArenaCount == 0);

		// Retargets the existing countdown rather than creating a new one, so the worker keeps the
		// same registered work.
		arenaRefillWork.SetTimeValue(infoArena.ArenaRefillTime);

		this.SetArenaRefillTime(this.arenaRefillWork);

		if (cachingGO.activeSelf == true)
		{
			timeWorker.OnRefeating();
		}
	}

	public override void SetActive(bool bActive)
	{
		base.SetActive(bActive);
		if(bActive == false)
		{
			timeWorker.OffRefeating();
		}

	}

	#endregion

	#region # click methods - clickEvent

	public void OnClickLabel()
	{

	}

	private void SetArenaRefillTime(TimeWork work)
	{
		if(work != null && work.IsEnd() == false)
		{
			bool bActive = true;

			// 0보다 작거나 같으면 갱신이 일어나고 5와 같거나 크으면 비활성화되어야 한다.
			if (5 <=  Info_Manager.instance.Arena.ArenaCount)
			{
				bActive = false;
			}else{
				// 갱신 시간이 1분이 남게 넘어가도 초가 정상 표시되도록 HH_MM_SS 타입을 사용
				Label_RefillTime.text = work.GetTimeString( TimeWork.ETIME_FORMAT.HH_MM_SS );
			}

			if (Label_RefillTime.isActiveAndEnabled != bActive)
			{
				Label_RefillTime.SetActive( bActive);
			}
		}
		else
		{
			Label_RefillTime.SetActive( false );
		}
	}

	private void OnEndArenaRefillTime(TimeWork work)
	{
		Info_Arena infoArena = Info_Manager.instance.Arena;
		if ( 5 > infoArena.ArenaCount )
		{
			// Moves the next refill 1200 past the old target and grants one try, so a count of 3
			// becomes 4. SetTopInfo then retargets the countdown to the new time.
			infoArena.SetArenaRefillTime( infoArena.ArenaRefillTime + 1200 );
			infoArena.AddArenaCount( 1 );
			SetTopInfo();
		}
	}
	
	public void OnMatchRecharge()
	{
		Info_VIP infoVip = Info_Manager.instance.VIP;
		int nVIPCostMaxCount = (int)infoVip.GetVIPCostMaxCount( Info_VIP.EVIP_TYPE.RESET_ARENA_TRY );
		int nVIPUseCount = (int)infoVip.GetVIPUseCount( Info_VIP.EVIP_TYPE.RESET_ARENA_TRY );
		// A max count of 0 means the current VIP grade cannot buy this reset, so the next grade
		// that can is shown.
		if( 0 == nVIPCostMaxCount )
		{
			int nNextVIPGrade = infoVip.GetNextVIPGrade( Info_VIP.EVIP_TYPE.RESET_ARENA_TRY );
			UI_PopupManager.instance.OpenNeedVIPGrade(nNextVIPGrade, null );
			return;
		}

		int nVIPCost = infoVip.GetVIPCost( Info_VIP.EVIP_TYPE.RESET_ARENA_TRY , 0);
		string strVIPCost = Util.ConvNumberToStringWithComma( nVIPCost );
		// The message shows the cost with commas and the remaining uses over the max, e.g. max 3
		// and used 1 gives 2/3.
		string strMsg = string.Format( Info_Manager.instance.String.GetString( "Adventure13" ), strVIPCost, nVIPCostMaxCount - nVIPUseCount, nVIPCostMaxCount );
		UI_PopupManager.instance.MSGBOX.OpenBoxMsgTextContent( UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, strMsg, CheckMatchRecharge, false, 0.5f);

	}

	private void CheckMatchRecharge()
	{
		Info_Manager infoManager = Info_Manager.instance;
		// The checks run again when the player confirms. Nothing is sent unless tries are at 0,
		// uses remain and diamonds cover the cost.
		if (infoManager.Arena.ArenaCount == 0)
		{
			if (infoManager.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) - infoManager.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) == 0)
			{
				int nNextVIPGrade = infoManager.VIP.GetNextVIPGrade( Info_VIP.EVIP_TYPE.RESET_ARENA_TRY );
				UI_PopupManager.instance.OpenNeedVIPGrade(nNextVIPGrade, null );
			}
			else if (infoManager.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, 0) > infoManager.User.sUser.Dia)
			{
				UI_PopupManager.instance.MSGBOX.OpenToastMsg("Toast64", 0.5f, null);
			}
			else
			{
				NetManager_GS.instance.Send_Req_VIP( 3, 0 );
			}
		}
	}
	#endregion

}
