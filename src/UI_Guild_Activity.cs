/*
 * Shows a guild's members with their activity in a scroll list that can be ordered by one of four
 * tabs. OpenActivityTab rebuilds the list by joining each activity record with the member record
 * that has the same user number, then selects the first tab. SetTabButton sets the current tab
 * from the clicked toggle, sorts the shared list with SortMemberList and hands it to the scroll
 * through SetMemberScroll. The scroll callback reads lstGuildMemberInfo when it draws, so every
 * sort or rebuild shows up on the next refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Activity : CachingMonoBehaviour
{
	/// <summary>
	/// Each value is the index of its toggle in lstTab, and END is the tab count that SetTabButton
	/// loops to, so lstTab needs at least four entries in this order.
	/// </summary>
	enum EGUILD_ACTIVITY_TAB : byte
	{
		ELAST_TIME					= 0,	// 최근 접속 시간순
		EPOINT_WEEKLY				,		// 주간포인트 기여랭킹
		EPOINT_TOTAL				,		// 전체포인트 기여랭킹
		EDONATE_COUNT				,		// 현금투자 횟수 순위
		END							,
	}

	/// <summary>
	/// Pairs a member's full guild record with the activity record it was looked up from.
	/// </summary>
	public struct SGUILD_MEMBERINFO
	{
		public SRNet.SGuildMember sTotalInfo;
		public SRNet.SMemberActivity sActivityInfo;
	}


	//UI
	#region
	[SerializeField] UIDraggablePanel2 Scroll_MemberActivity;
	[SerializeField] UI_Guild_MemberInfo Guild_MemeberInfo_Prefab;
	#endregion

	GameObject _goPrefab;

	[SerializeField] List<UIToggle> lstTab = new List<UIToggle>();
	EGUILD_ACTIVITY_TAB eNowTab						= EGUILD_ACTIVITY_TAB.ELAST_TIME;
	List<SGUILD_MEMBERINFO> lstGuildMemberInfo		= new List<SGUILD_MEMBERINFO>();


	#region base

	protected override void OnDestroy()
	{
		Scroll_MemberActivity = null;
		Guild_MemeberInfo_Prefab = null;
		_goPrefab = null;

		Util.ListDeleteAll<UIToggle>(lstTab);

		Util.ListDeleteAll<SGUILD_MEMBERINFO>(lstGuildMemberInfo);

		base.OnDestroy();
	}

	#endregion

	public void OpenActivityTab()
	{
		SetActive(true);

		eNowTab = EGUILD_ACTIVITY_TAB.ELAST_TIME;

		SetGuildMemberInfoList();
		SetTabButton(lstTab[(int)eNowTab]);
	}

	public void CloseThisTab()
	{
		SetActive(false);
	}

	void SetGuildMemberInfoList()
	{
		List<SRNet.SMemberActivity> activity = MonoSingleton<Info_Manager>.instance.Guild.GetGuildActivityList();

		lstGuildMemberInfo.Clear();

		// The result follows the order of the activity list and only gets its tab order when
		// SetTabButton sorts it.
		for (int i = 0; i < activity.Count; ++i)
		{
			SGUILD_MEMBERINFO sMemberTemp = new SGUILD_MEMBERINFO();
			sMemberTemp.sActivityInfo = activity[i];

			sMemberTemp.sTotalInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMember(sMemberTemp.sActivityInfo.lUserNo);
			
			// 중도포기한 유저는 리스트에 표시하지 않음
			if (sMemberTemp.sTotalInfo.lUserNo != 0)
				lstGuildMemberInfo.Add(sMemberTemp);
		}
	}

	void SortMemberList()
	{
		// Every tab sorts descending: on the last-time tab, logout times 200 and 100 put 200
		// first. Equal keys return 0, and List.Sort is unstable, so ties keep no fixed order.
		lstGuildMemberInfo.Sort((_front, _back) =>
		{
			switch (eNowTab)
			{
				case EGUILD_ACTIVITY_TAB.EDONATE_COUNT:
					if (_front.sTotalInfo.iTotal_Donate_TryCnt < _back.sTotalInfo.iTotal_Donate_TryCnt)
						return 1;
					else if (_front.sTotalInfo.iTotal_Donate_TryCnt > _back.sTotalInfo.iTotal_Donate_TryCnt)
						return -1;
					else
						return 0;

				case EGUILD_ACTIVITY_TAB.ELAST_TIME:
					if (_front.sTotalInfo.lLogout_Time < _back.sTotalInfo.lLogout_Time)
						return 1;
					else if (_front.sTotalInfo.lLogout_Time > _back.sTotalInfo.lLogout_Time)
						return -1;
					else
						return 0;

				case EGUILD_ACTIVITY_TAB.EPOINT_TOTAL:
					if (_front.sTotalInfo.lSum_MyDonate < _back.sTotalInfo.lSum_MyDonate)
						return 1;
					else if (_front.sTotalInfo.lSum_MyDonate > _back.sTotalInfo.lSum_MyDonate)
						return -1;
					else
						return 0;

				case EGUILD_ACTIVITY_TAB.EPOINT_WEEKLY:
					if (_front.sActivityInfo.lDonate < _back.sActivityInfo.lDonate)
						return 1;
					else if (_front.sActivityInfo.lDonate > _back.sActivityInfo.lDonate)
						return -1;
					else
						return 0;

				default:
					return 0;
			}
		});
	}

	void SetMemberScroll()
	{
		// The template is cached and deactivated once, and each row is switched on in the callback
		// only when its index is within the list.
		if (_goPrefab == null)
		{
			_goPrefab = Guild_MemeberInfo_Prefab.gameObject;
			_goPrefab.SetActive( false);
		}


		if (Scroll_MemberActivity.GetListCount() == 0)
		{
			Scroll_MemberActivity.Init(_goPrefab, lstGuildMemberInfo.Count, (UIListItem _item, int _iIndex) =>
			{
				if (lstGuildMemberInfo.Count > _iIndex)
				{
					_item.Target.SetActive(true);

					var component = _item.Target.GetComponent<UI_Guild_MemberInfo>();
					component.SetMemberInfo(lstGuildMemberInfo[_iIndex]);
				}
			});
		}
		else
			Scroll_MemberActivity.RefreshItem(lstGuildMemberInfo.Count);
	}

	public void SetTabButton(UIToggle _TabObject)
	{
		for (int i = 0; i < (int)EGUILD_ACTIVITY_TAB.END; ++i)
		{
			if (_TabObject == lstTab[i])
			{
				eNowTab = (EGUILD_ACTIVITY_TAB)i;
				_TabObject.value = true;
			}
		}

		SortMemberList();
		SetMemberScroll();
	}
}
