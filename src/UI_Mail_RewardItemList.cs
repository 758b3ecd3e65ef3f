/*
 * Lays out up to five mail reward slots centered on this object. Awake builds the slot pool from
 * the prefab and computes spacing from its width. SetRewardItem filters out empty entries, fills
 * the first slots left to right around x = 0 and hides the rest.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using AssetBundles;
using SERVICE.TID;


public class UI_Mail_RewardItemList : CachingMonoBehaviour 
{
	/// <summary>
	/// Pool size; rewards beyond this count are not shown.
	/// </summary>
	private const int MAX_APPEND_ITEM = 5;
	
#region declaration

#pragma warning disable 0414
// inspector - [UnityEngine]
	[SerializeField]
	private UI_Mail_RewardItem _prefab;
#pragma warning restore 0414

	[SerializeField]
	private int _itemGap = 10;



// private - [List<>]
	private List<UI_Mail_RewardItem> _lstSlot;



// private - [int]
	//! Slot Size	
	private int _iItemWidth;
	private int _iStrideX;
	private int _iHalfStrideX;
#endregion // declaration

	////////////////////////////////////////////////////////////////////////////////////////////
	#region [UnityEngine]
	void Awake()
	{
		// prefab의 width 읽기
		if(_prefab != null)
		{
			//prefab
			_iItemWidth		= _prefab.Width;
			// Stride is slot width plus gap; the half stride shifts an even count so that the
			// slots straddle the center.
			_iStrideX		= _iItemWidth + _itemGap;
			_iHalfStrideX	= _iStrideX >> 1;
			
			_lstSlot			= new List<UI_Mail_RewardItem>();
			
			//slot
			_prefab.SetActive(false);
			// The prefab itself becomes slot 0, so the loop below instantiates only four copies.
			_lstSlot.Add(_prefab);
			
			Transform tr = cachingTR;
			
			for(int i = 1; i < MAX_APPEND_ITEM; ++i)
			{
				UI_Mail_RewardItem uiItem = Instantiate(_prefab) as UI_Mail_RewardItem;
				
				uiItem.SetParent(tr, false);
				
				_lstSlot.Add(uiItem);
			}
		}
	}
	

	protected override void OnDestroy()
	{
		_prefab = null;
		
		if(_lstSlot != null)
		{
			_lstSlot.Clear();
			_lstSlot = null;
		}
		
		base.OnDestroy();
	}
	
	
	#endregion ============================================================================= [UnityEngine]

	////////////////////////////////////////////////////////////////////////////////////////////
	#region [public (void)]

	public void SetRewardItem(List<SRNet.SAppendItem> lstItem)
	{
		// Does nothing if Awake found no prefab.
		if(_lstSlot == null)
			return;
		

		List<SRNet.SAppendItem>	lstDrop		= new List<SRNet.SAppendItem>();
		
		
		//! OUT
		foreach(var it in lstItem)
		{
			// An entry is kept if either its ID or its quantity is positive; entries with both
			// values zero or negative are dropped.
			if(it.iAdd_PID > 0 || it.iAdd_Qty > 0)
			{
				lstDrop.Add(it);
			}
		}
		
		
		//! NUM
		
		//! 아이템 운반/배치
		int count	= _lstSlot.Count;
		int num		= Mathf.Min(lstDrop.Count, count);
		
			
		
		//! X
		int posX	= 0;
		
		// Example with width 80 and gap 10 (stride 90, half 45): 3 slots start at -90, giving -90,
		// 0, 90; 4 slots start at -45 - 90 = -135, giving -135, -45, 45, 135; a single slot stays
		// at 0.
		if(num > 1)
		{
			int odd		= num;
			
			//even number
			if((num & 1) == 0)
			{
				posX	-= _iHalfStrideX;
				odd		-= 1;
			}
			
			if(odd > 0)
			{
				posX	-= (odd>>1) * _iStrideX;
			}
		}
		
		
		int i;
		
		
		
		//! IN
		for(i = 0; i < num; ++i)
		{
			_lstSlot[i].SetRewardIcon(lstDrop[i], posX);
			
			posX	+= _iStrideX;
		}
		
		//! OVER
		for(; i < count; ++i)
		{
			// Slots past num are hidden, so leftovers from a previous mail disappear.
			_lstSlot[i].SetActive(false);
		}
	}

		
	#endregion ============================================================================= [public (void)]
	
}
