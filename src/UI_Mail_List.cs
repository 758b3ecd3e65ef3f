/*
 * Backs the mail scroll list. It registers itself as the scroll panel's cell data source and keeps
 * a list of mail entries fetched through GetMailPage for a page counter. It also tells the scroll
 * panel how many cells to show. OpenList reloads from page 0 and toggles the empty and NPC
 * objects. GetNextPageData and Recv_Rpy_MailList refill the list for the current page, and
 * Recv_Rpy_Mail_Take removes one entry by UID before rechecking emptiness. CloseList drops the
 * list entirely.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using AssetBundles;
using SERVICE.TID;
using SRNet;


public class UI_Mail_List : CachingMonoBehaviour, IScrollCellDataLinker
{

///////////////////////////////////////////////////////////////////////////////////////////////////
// protected - [UnityEngine] 

	[SerializeField]
	private UIScrollPanel _uiScrollList;

	[SerializeField]
	private GameObject _goListEmpty;

	[SerializeField]
	private GameObject _goNPC;
	
	

///////////////////////////////////////////////////////////////////////////////////////////////////
// private - [List<>] 

	private List< SMail > _lstShowMailData;



///////////////////////////////////////////////////////////////////////////////////////////////////
// private - [int] 
	
	private int _iLastReceivePage;
	
	

////////////////////////////////////////////////////////////////////////////////////////////
#region [UnityEngine]

	void Awake()
	{
		// Registering here, before any SetData call, lets the panel ask SetCellData for each
		// visible cell's contents.
		if(_uiScrollList != null)
			_uiScrollList.InitScrollPanel(this);
	}


	protected override void OnDestroy()
	{
		_uiScrollList = null;

		_goListEmpty = null;
		_goNPC = null;

		_lstShowMailData = null;
		
		base.OnDestroy();
	}
	
#endregion ============================================================================= [UnityEngine]

////////////////////////////////////////////////////////////////////////////////////////////
#region [public (void)]

	public void OpenList()
	{
		InitShowMailData();
		CheckEmpty();
	}


	public void CloseList()
	{
		// Clearing and then nulling makes RefreshList and CheckEmpty treat the list as empty until
		// OpenList reloads it.
		if(_lstShowMailData != null)
			_lstShowMailData.Clear();
		_lstShowMailData = null;

		_uiScrollList.OnClosePanel();
	}


	private void CheckEmpty()
	{
		// A null list counts as empty, for example after CloseList; the empty marker and the NPC
		// object are always shown opposite each other.
		bool bEmpty = ( _lstShowMailData == null || _lstShowMailData.Count == 0 );


		if(_goListEmpty != null)
			_goListEmpty.SetActive( bEmpty );

		if(_goNPC != null)
			_goNPC.SetActive( !bEmpty );

		// Refreshing here keeps the cell count in step with the list after every emptiness check.
		RefreshList();
	}

	/// <summary>
	/// Only sets the cell count; each cell's contents come back through SetCellData.
	/// </summary>
	public void RefreshList()
	{
		if(_uiScrollList != null)
			_uiScrollList.SetData( _lstShowMailData == null ? 0 : _lstShowMailData.Count);
	}

#endregion ============================================================================= [public (void)]


////////////////////////////////////////////////////////////////////////////////////////////
#region [IScrollCellDataLinker]

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		// Cells of any other type are ignored, and an index outside the list leaves the cell
		// unchanged, for example index 5 with 5 entries.
		UI_Mail mailCell = uiCell as UI_Mail;

		if(mailCell == null)
			return;

		if(_lstShowMailData != null)
		{
			if(0<=idxItem && idxItem<_lstShowMailData.Count)
			{
				mailCell.Init(_lstShowMailData[idxItem]);
			}
		}
	}

#endregion ============================================================================= [IScrollCellDataLinker]
	
	

////////////////////////////////////////////////////////////////////////////////////////////
#region [private (void)]

	public void InitShowMailData()
	{
		// Resetting to page 0 makes every open start from the first page; the previous list object
		// is passed in and may be reused by GetMailPage.
		_iLastReceivePage = 0;

		_lstShowMailData = MonoSingleton<Info_Manager>.instance.Mail.GetMailPage( _iLastReceivePage, _lstShowMailData );

		// When the current navigation step waits for receivable mail and at least one entry was
		// loaded, that condition is reported to the navigation system.
		if(LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.MAIL_RECV_ABLE) 
		   && _lstShowMailData.Count > 0)
		{
			LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.MAIL_RECV_ABLE,0,true);
		}
	}


	public void GetNextPageData()
	{
		// The counter is advanced first and CheckMailPage is asked about the new page; only a true
		// answer reloads the list and refreshes it.
		_iLastReceivePage ++;

		bool bOK = MonoSingleton<Info_Manager>.instance.Mail.CheckMailPage( _iLastReceivePage );

		if(bOK)
		{	
			SetShowMailData();	
			RefreshList();
		}
		
	}

	private void SetShowMailData()
	{
		// Same call as in InitShowMailData, but for the current page counter, reusing the existing
		// list object.
		_lstShowMailData = MonoSingleton<Info_Manager>.instance.Mail.GetMailPage( _iLastReceivePage, _lstShowMailData );		
	}


	private void RemoveMailData(long lUID)
	{
		if(_lstShowMailData != null)
		{
			// Matches on lMail_UID and removes only the first match; an unknown UID changes
			// nothing.
			int idx = _lstShowMailData.FindIndex( (SMail item) => { return item.lMail_UID == lUID;});
			if(idx >= 0)
				_lstShowMailData.RemoveAt(idx);
		}		
	}

#endregion ============================================================================= [private (void)]

////////////////////////////////////////////////////////////////////////////////////////////
#region [recv]

	public void Recv_Rpy_MailList()
	{
		// A mail-list reply reloads the list at the current page and updates the cell count.
		SetShowMailData();
		RefreshList();
	}

	public void Recv_Rpy_Mail_Take(long lMail_UID)
	{
		RemoveMailData(lMail_UID);
		// CheckEmpty also refreshes, so the removed mail's cell disappears and the empty marker
		// appears when the last mail goes.
		CheckEmpty();
	}
#endregion ============================================================================= [recv]
}
