/*
 * Shows a list of clear-ticket run results. Create loads the popup prefab under a parent.
 * SetClearTicketList clones a hidden row template for each result, then Reposition stacks the rows
 * top-down from the panel's upper edge. OnClosePopup destroys the rows and resets the panel's
 * scroll. Rows added by SetClearTicketList build up until that happens.
 */
using UnityEngine;
using System.Collections.Generic;
using SRBaseDataTable;
using SRNet;
using SRDefine;
using GameMessage;


public class UI_ClearTicketList : CachingMonoBehaviour
{
	[SerializeField] UIPanel		ClearTicketList;
	[SerializeField] GameObject		_prefabClearTicket;
	



	float							_resultSlotSY = 150;
	

	List<UI_ClearTicket>	_lstClearTicketReward = new List<UI_ClearTicket>(); 



	// Static , Create
	public static UI_ClearTicketList Create(GameObject goParent)
	{
		UI_ClearTicketList		uiWolfHunt = null;

		GameObject t = SR_Global.Resource_Load_Prefab("Prefab/UI/Lobby/Popup/UIClearTicketPopup", true, false) as GameObject;
		GameObject	goNew = NGUITools.AddChild(goParent, t);
		uiWolfHunt = goNew.GetComponent<UI_ClearTicketList>();

		return uiWolfHunt;
	}

	/// <summary>
	/// The template row is hidden so only its clones show. _resultSlotSY becomes the panel's top
	/// edge relative to its centre.
	/// </summary>
	void Awake()
	{
		_prefabClearTicket.SetActive(false);

		_resultSlotSY = ClearTicketList.height * 0.5f;			
	}

	protected override void OnDestroy()
	{
		ClearTicketList = null;
		_prefabClearTicket = null;

		_lstClearTicketReward.Clear();
		_lstClearTicketReward = null;

		base.OnDestroy ();
	}
	
	public void SetClearTicketList(int cntClearTicket, int iGoldTotal, int iExpTotal, List<Info_Item.Item_ClearTicketResult> lstClearTicketResult)
	{
		int iResultCount = lstClearTicketResult.Count;
		// Integer division gives each ticket an even share, dropping the remainder: 1000 gold over
		// 3 tickets shows 333. cntClearTicket must not be zero.
		int iGold = iGoldTotal / cntClearTicket;
		int iExp = iExpTotal / cntClearTicket;

		GameObject	goPanel = ClearTicketList.cachedGameObject;
		for(int i=0; i<iResultCount; ++i)
		{
			GameObject	goClearTicket = NGUITools.AddChild(goPanel, _prefabClearTicket);
			UI_ClearTicket	uiClearTicket = goClearTicket.GetComponent<UI_ClearTicket>();
			// Passing i+1 against the result count makes the last row hit UI_ClearTicket's index
			// == indexMax case.
			uiClearTicket.Init( i+1, iResultCount, iExp, iGold, lstClearTicketResult[i] );

			_lstClearTicketReward.Add(uiClearTicket);
		}

		Reposition();
	}
	
	public void Reposition()
	{
		if(_lstClearTicketReward.Count > 0)
		{
			// Example: with a panel height of 600 (_resultSlotSY 300) and a first row of height
			// 150, rows are centred at 225, then 75 and lower as each SetPosition subtracts its
			// row height.
			float		positionY = _resultSlotSY - _lstClearTicketReward[0].SlotHeight * 0.5f;
			foreach(UI_ClearTicket uiClearTicket in _lstClearTicketReward)
			{
				uiClearTicket.SetPosition(ref positionY);
			}
		}
	}

	void DeleteAll()
	{
		if(_lstClearTicketReward == null)
		{
			return;
		}

		foreach(UI_ClearTicket uiClearTicket in _lstClearTicketReward)
		{
			Destroy(uiClearTicket.cachingGO);
		}
		_lstClearTicketReward.Clear();
	}
	
	/// <summary>
	/// The scroll position and clip offset are reset so a reopened list starts at the top.
	/// </summary>
	public void OnClosePopup()
	{
		DeleteAll();

		ClearTicketList.cachedTransform.localPosition = Vector3.zero;
		ClearTicketList.clipOffset = Vector2.zero;
	}
}
