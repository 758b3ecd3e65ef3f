/*
 * Friend window with four tabs (friends, received requests, sent requests, search) that share one
 * scroll list. Switching tab stores the tab and, in most cases, sends the server a list request
 * instead of drawing right away. Refresh rebuilds the widgets and the scroll from the list
 * Info_Manager holds for the current tab. The scroll panel calls back SetCellData for each visible
 * row, which binds a UI_Friend_Cell to the entry at that index. The remaining handlers send
 * refresh, search and bulk stamina requests.
 */
using UnityEngine;
using System.Text;
using SRNet;

public class UI_Friend_Panel : PanelBase, IScrollCellDataLinker
{
	[SerializeField] private GameObject _btnGroupGO;
	[SerializeField] private GameObject _btnRefreshGO;
	[SerializeField] private GameObject _btnAllRecieveGO;
	[SerializeField] private GameObject _btnAllSendGO;
	[SerializeField] private GameObject _searchGO;
	[SerializeField] private GameObject _friendCntGO;

	[SerializeField] private UILabel _myFriendsCntLabel;
	[SerializeField] private UILabel _searchNameLabel;
	[SerializeField] private UIInput _nameInput;
	[SerializeField] private UIScrollPanel _friendScroll;
	[SerializeField] private UI_Friend_Cell _friendCellPrefab;

	[SerializeField]
	UIToggle defaultToggle;

	/// <summary>
	/// Tab currently in effect. It is kept across a close, so opening again as a return shows the
	/// same tab.
	/// </summary>
	private Info_Friend.EFRIEND_DATA_TYPE _currentTab;
	/// <summary>
	/// List last taken from Info_Manager for the current tab. SetCellData reads it, so
	/// SetFriendScroll must have set it before the scroll asks for cells.
	/// </summary>
	private Info_Friend.LocalFriendData _showData;

	protected override void Awake()
	{
		base.Awake();
		// Registers this panel as the scroll's cell data source before any SetData call on the
		// scroll.
		_friendScroll.InitScrollPanel(this);
	}
	
	protected override void OnDestroy()
	{
		_btnGroupGO = null;
		_btnRefreshGO = null;
		_btnAllRecieveGO = null;
		_btnAllSendGO = null;
		_searchGO = null;
		_friendCntGO = null;
		_myFriendsCntLabel = null;
		_searchNameLabel = null;
		_nameInput = null;
		_friendScroll = null;
		_showData = null;
		defaultToggle = null;
		base.OnDestroy();
	}

	/// <summary>
	/// A fresh open resets the default toggle and goes to the friend tab; a return keeps the
	/// previous tab.
	/// </summary>
	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);

		if (!_bOnReturn)
			defaultToggle.value = true;

		SetFriendTab(_bOnReturn ? _currentTab : Info_Friend.EFRIEND_DATA_TYPE.MY_FRIEND);
    }

	protected override void CloseEvent()
	{
		_friendScroll.OnClosePanel();
		base.CloseEvent();
	}

	public override void ESCCloseEvent()
	{
		base.ESCCloseEvent();
	}

	public override void Refresh()
	{
		SetContentsData();
	}

	/// <summary>
	/// When Check_Need_RefreshData sends a request, nothing is redrawn here. Only when no request
	/// is sent are the contents drawn at once from the list already held.
	/// </summary>
	private void SetFriendTab(Info_Friend.EFRIEND_DATA_TYPE tab)
	{
		_currentTab = tab;

		if (!Check_Need_RefreshData())
		{
			SetContentsData();
		}
	}

	/// <summary>
	/// The search tab hides the tab buttons, the refresh button and the count. Of the other tabs,
	/// only the friend tab shows the bulk stamina buttons, and all of them show the count.
	/// </summary>
	private void SetContentsData()
	{
		bool onSearch = _currentTab == Info_Friend.EFRIEND_DATA_TYPE.SERACH;
		_searchGO.SetActive(onSearch);
		_btnGroupGO.SetActive(!onSearch);
		_btnRefreshGO.SetActive(!onSearch);
		_friendCntGO.SetActive(!onSearch);

		if (!onSearch)
		{
			bool isMyFriend = _currentTab == Info_Friend.EFRIEND_DATA_TYPE.MY_FRIEND;
			_btnAllRecieveGO.SetActive(isMyFriend);
			_btnAllSendGO.SetActive(isMyFriend);
			SetMyFriendCnt();
		}
		else
		{
			InitSearch();
		}

		SetFriendScroll();
	}

	/// <summary>
	/// If no list exists for the tab, the scroll and _showData keep their previous contents.
	/// </summary>
	private void SetFriendScroll()
	{
		Info_Friend.LocalFriendData data;
		if (MonoSingleton<Info_Manager>.instance.Friend.TryGetFriendData(_currentTab, out data))
		{
			_showData = data;
			_friendScroll.SetData(_showData.Count, -1, false);
		}
	}

	private void SetMyFriendCnt()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Friend6"));
		// Shows the label text, then the current count over the fixed cap of 30, e.g. "12 / 30".
		sb.AppendFormat(" {0} / {1}", MonoSingleton<Info_Manager>.instance.Friend.GetMyFriendDataCnt(), 30);
		_myFriendsCntLabel.text = sb.ToString();
	}

	private void InitSearch()
	{
		_searchNameLabel.text = MonoSingleton<Info_Manager>.instance.String.GetString("Friend12");
		// The prompt text also becomes the input's placeholder. OnSearch compares against this
		// same text to detect an untouched field.
		_nameInput.defaultText = _searchNameLabel.text;
	}

	/// <summary>
	/// Returns whether a list request was sent. Friend tab: only when GetAlarm(7) is true, as a
	/// full list request. Received tab: always, with first-query flag 1 when GetAlarm(11) is true,
	/// else 0. Sent and search tabs: always, with flag 0. Any other tab value sends nothing and
	/// returns false.
	/// </summary>
	private bool Check_Need_RefreshData()
	{
		bool byRetVal = true;

		bool byNeedRefresh = false;
		byte byFirstQuery = 0;
		EFRIEND_REQ_TYPE reqType = EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_MAX;
		switch (_currentTab)
		{
			case Info_Friend.EFRIEND_DATA_TYPE.MY_FRIEND:
				// Since byRetVal is true, this evaluates to the value of GetAlarm(7) itself.
				byNeedRefresh = (byRetVal == (UI_Alarm.GetAlarm(7) == byRetVal));
				break;
			case Info_Friend.EFRIEND_DATA_TYPE.RECIEVE_REQUEST:
				reqType = EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_WAIT_ACCEPT;
				byNeedRefresh = true;

				if (UI_Alarm.GetAlarm(11))
					byFirstQuery = 1;
				break;
			case Info_Friend.EFRIEND_DATA_TYPE.SEND_REQUEST:
				reqType = EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_WAIT_PROPOSE;
				byNeedRefresh = true;
				break;
			case Info_Friend.EFRIEND_DATA_TYPE.SERACH:
				reqType = EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_RANDOM;
				byNeedRefresh = true;
				break;
		}

		if (byNeedRefresh)
		{
			if (_currentTab == Info_Friend.EFRIEND_DATA_TYPE.MY_FRIEND)
				Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_My_List((byte)1);
			else
				Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Popup_List((byte)reqType, byFirstQuery);
		}

		return byNeedRefresh;
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Friend_Cell cell = uiCell != null ? uiCell as UI_Friend_Cell : null;
		if (cell != null)
		{
			// Indexes past the end of the stored list are ignored, and the cell is left unchanged.
			if (_showData.Count > idxItem)
			{
				Info_Friend.FriendData_local localData;
				if (_showData.TryGetFriendData(idxItem, out localData))
				{
					cell.SetData(_currentTab, ref localData);
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike switching tabs, this always sends a request, with flag 1. The friend tab, and any tab
	/// without a request type, falls back to the full friend list request.
	/// </summary>
	public void OnRefreshBtn()
	{
		EFRIEND_REQ_TYPE reqType = EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_MAX;
		switch (_currentTab)
		{
			case Info_Friend.EFRIEND_DATA_TYPE.RECIEVE_REQUEST:
				reqType = EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_WAIT_ACCEPT;
				break;
			case Info_Friend.EFRIEND_DATA_TYPE.SEND_REQUEST:
				reqType = EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_WAIT_PROPOSE;
				break;
			case Info_Friend.EFRIEND_DATA_TYPE.SERACH:
				reqType = EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_RANDOM;
				break;
		}

		if (reqType != EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_MAX)
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Popup_List((byte)reqType, (byte)1);
		}
		else
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_My_List((byte)1);
		}
	}
	
	public void OnMyFriendTab()
	{
		SetFriendTab(Info_Friend.EFRIEND_DATA_TYPE.MY_FRIEND);
	}

	public void OnRecieveRequestTab()
	{
		SetFriendTab(Info_Friend.EFRIEND_DATA_TYPE.RECIEVE_REQUEST);
	}

	public void OnSendRequestTab()
	{
		SetFriendTab(Info_Friend.EFRIEND_DATA_TYPE.SEND_REQUEST);
	}
	
	public void OnSearchFriendTab()
	{
		SetFriendTab(Info_Friend.EFRIEND_DATA_TYPE.SERACH);
	}
	
	/// <summary>
	/// Sends a find request only when the label differs from both the prompt text and an empty
	/// string.
	/// </summary>
	public void OnSearch()
	{
		if (_searchNameLabel.text != MonoSingleton<Info_Manager>.instance.String.GetString("Friend12") &&
			_searchNameLabel.text != string.Empty)
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Find(_searchNameLabel.text);
		}
	}

	/// <summary>
	/// Sends the same stamina request a cell sends, with -1 in place of a single friend number.
	/// </summary>
	public void OnAllRecieveBtn()
	{
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Stamina_Recv(-1);
	}

	public void OnAllSendBtn()
	{
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Stamina_Send(-1);
	}

}
