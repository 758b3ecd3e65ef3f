/*
 * Runs guided navigation sequences, with a factory choosing the in-game or lobby subclass that
 * supplies step data and dialogs. CheckActiveNavagation scans the master navigation data and
 * queues, keyed by pid, each entry the subclass accepts. OnNavigation takes the lowest pid, makes
 * it current, has the subclass load its steps and plays the first one. Ending through
 * OffNavigation or ForcedOffNavi closes the dialog, lifts an in-game pause, releases tags and
 * rescans, so the next queued navigation can start at once. bEnable gates both scanning and
 * starting.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class NavigationSystem
{

	/// <summary>
	/// ClearUsedTag clears the events of the tags held here, then empties the list through
	/// Util.ListDeleteAll.
	/// </summary>
	protected List<MLTag> lstUsedTag = new List<MLTag>();

	protected Info_NavigationData.NavigationMasterData currentNavi;

	protected List<Info_NavigationData.InGameNaviData> currentInGameStepData;

	protected List<Info_NavigationData.LobbyNaviData> currentLobbyStepData;

	/// <summary>
	/// Never allocated in this class, so every clear here checks it for null first.
	/// </summary>
	protected List<int> lstCompleteStep;

	protected int iCurrentStep  = 0;

	protected int iPrevStep = 0;

	/// <summary>
	/// True only when there is a current navigation and its step list for this system's type is
	/// non-null and non-empty; the comparison with bHave is just a comparison with true.
	/// </summary>
	public bool haveNaviData {
		get
		{
			bool bHave = true;

			return currentNavi != null && IsExistStepData() == bHave;
		}
	}

	/// <summary>
	/// pid: 난이도. ex) 3042, 3043  3042>3043
	/// value 현재 혜당 Navigation Data.
	/// </summary>
	public SortedDictionary<int, Info_NavigationData.NavigationMasterData> onNaviQueue { get; protected set; }

	protected bool bEnable = false;

	public bool bHaveOnNavi
    {
		get
		{
			return onNaviQueue.Count > 0;
		}
	}

	#region public

	/// <summary>
	/// Any type other than INGAME or LOBBY_NAVI logs an error and returns null.
	/// </summary>
	public static NavigationSystem CreateNaviystem(Info_NavigationData.ENAVIGATION_TYPE type)
	{
		switch (type)
		{
		case Info_NavigationData.ENAVIGATION_TYPE.INGAME:
			InGameNaviSystem inGameNaviSystem = new InGameNaviSystem ();
			return inGameNaviSystem;
		case Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI:
			LobbyNaviSystem lobbyNaviSystem = new LobbyNaviSystem ();
			return lobbyNaviSystem;
		default:
			Debug.LogError (string.Format("Navigation System Error : create failed. type {0}", type));
			return null;
		}
	}

	/// <summary>
	/// A full reset: unlike ForcedOffNavi, it also zeroes both step counters and empties
	/// onNaviQueue, and it starts nothing afterwards.
	/// </summary>
	public void ClearNaviData()
	{
		currentNavi = null;

		iCurrentStep = 0;
		iPrevStep = 0;

		if (lstCompleteStep != null)
			lstCompleteStep.Clear ();

		currentInGameStepData = null;

		currentLobbyStepData = null;

		ClearUsedTag ();

		onNaviQueue.Clear ();
	}

	public void Dispose()
	{
		ClearNaviData ();
	}

	public void SetEnable(bool enable)
	{
		bEnable = enable;
	}

	public void SetCurrentNavi(Info_NavigationData.NavigationMasterData navi)
	{
		currentNavi = navi;
		iCurrentStep = 0;
	}

	/// <summary>
	/// Returns true when any master entry currently passes IsPlayNavigation, even if it was already
	/// queued; the pid check keeps each entry in the queue only once.
	/// </summary>
	public bool CheckActiveNavagation()
	{
		if (bEnable == false)
			return false;
		else
		{
			Dictionary<int, Info_NavigationData.NavigationMasterData>.Enumerator enumerator = MonoSingleton<Info_Manager>.instance.Navigation.GetNavigationData_Itr();

			bool bResult = false;

			while (enumerator.MoveNext ()) {

				if (IsPlayNavigation (enumerator.Current.Value)) {
				    if (onNaviQueue.ContainsKey (enumerator.Current.Value._pid) == false) {
						onNaviQueue.Add (enumerator.Current.Value._pid, enumerator.Current.Value);
						Debug.Log (string.Format ("Navigation System : pid {0} enqueue onNavi", enumerator.Current.Key));
					}
					bResult = true;
				}
			}
			return bResult;
		}

	}

	/// <summary>
	/// Because onNaviQueue is sorted by key, the first entry enumerated has the lowest pid, so 3042
	/// is taken before 3043. The entry is removed so it cannot start twice. An empty queue logs an
	/// error and yields null.
	/// </summary>
	private Info_NavigationData.NavigationMasterData GetFrontNaviData()
	{
		if (onNaviQueue.Count > 0) {
			
			SortedDictionary<int, Info_NavigationData.NavigationMasterData>.Enumerator enumerator = onNaviQueue.GetEnumerator ();

			enumerator.MoveNext ();

			Info_NavigationData.NavigationMasterData result = enumerator.Current.Value;

			onNaviQueue.Remove (result._pid);

			return result;
		}

		Debug.LogError ("NavigationSystem Error : do not have navidata queue.");

		return null;

	}

	/// <summary>
	/// Expects a non-empty queue, as after CheckActiveNavagation returns true. A FIRST_NAVI
	/// navigation sends its completion request as soon as it starts, before any step plays.
	/// </summary>
	public void OnNavigation()
	{
		if (bEnable == false)
			return;

		SetCurrentNavi (GetFrontNaviData ());

		if (currentNavi._EndTiming == Info_NavigationData.ENAVIGATION_END_TIMING.FIRST_NAVI)
        {
			MonoSingleton<Info_Manager>.instance.Navigation.Send_Req_Navigation_Comp (currentNavi);
		}

		SetNavigationStepData ();

		PlayStep ();
	}

	public abstract void NextStep();

	#endregion

	#region abstract

	public abstract bool IsPlayNavigation(Info_NavigationData.NavigationMasterData navi);

	protected abstract void SetNavigationStepData();

	protected abstract void PlayStep();

	protected abstract void OpenDialog(Info_NavigationData.NaviData step, MLTag tagObject);

	public abstract void NaviDirection();
	#endregion

	#region protected

	/// <summary>
	/// END_TIME navigations send their completion request only here, at the end, as the counterpart
	/// of FIRST_NAVI in OnNavigation.
	/// </summary>
	protected void OffNavigation()
	{
		if (currentNavi._EndTiming == Info_NavigationData.ENAVIGATION_END_TIMING.END_TIME)
        {
			MonoSingleton<Info_Manager>.instance.Navigation.Send_Req_Navigation_Comp (currentNavi);
		}

		ForcedOffNavi ();
	}

	/// <summary>
	/// Ends the current navigation without any completion request and keeps onNaviQueue intact. The
	/// rescan at the end can immediately start the next front entry.
	/// </summary>
	public void ForcedOffNavi()
	{
		currentNavi = null;

		if (lstCompleteStep != null)
			lstCompleteStep.Clear ();

		currentInGameStepData = null;

		currentLobbyStepData = null;

		MonoSingleton<DialogManager>.instance.CloseDialog ();

		if (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
			MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause ();

		ClearUsedTag ();

		if (CheckActiveNavagation ())
			OnNavigation ();
	}

	protected void ClearUsedTag()
	{
		foreach (MLTag var in lstUsedTag) {
			if(var != null)
				var.ClearEvent ();
		}

		Util.ListDeleteAll<MLTag> (lstUsedTag);
	}

	private void ClearStepData()
	{
		currentInGameStepData = null;

		currentLobbyStepData = null;
	}

	/// <summary>
	/// Picks the list to test by GetNaviType; any other type counts as having no steps.
	/// </summary>
	private bool IsExistStepData()
	{
		if (GetNaviType () == Info_NavigationData.ENAVIGATION_TYPE.INGAME) {
			return currentInGameStepData != null && currentInGameStepData.Count != 0;
		}
		else if (GetNaviType () == Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI) {
			return currentLobbyStepData != null && currentLobbyStepData.Count != 0;
		}
		return false;
	}

	public abstract Info_NavigationData.ENAVIGATION_TYPE GetNaviType ();

	#endregion
}
