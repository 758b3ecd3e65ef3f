/*
 * Popup listing arena battle records. SetRecordList initializes the scroll panel on first use,
 * copies and reverses the given list, shows the popup and passes the record count. The scroll
 * panel then calls SetCellData for each cell, which hands the matching record to the row item.
 */
using UnityEngine;
using System.Collections.Generic;


public class UI_Arena_BattleRecord : CachingMonoBehaviour, IScrollCellDataLinker
{
	
	[SerializeField]	UIScrollPanel	scroll_Record;
	List<SRNet.TARENA_RECORD>	mlstRecord;

	void InitObject()
	{
		if (scroll_Record.isInitialized == false)
		{
			scroll_Record.InitScrollPanel(this);
		}
	}

	protected override void OnDestroy()
	{
		scroll_Record = null;

		base.OnDestroy();
	}

	public void SetRecordList(List<SRNet.TARENA_RECORD> listRecord)
	{
		InitObject();

		// A reversed copy leaves the caller's list unchanged, and the last given record appears
		// first.
		mlstRecord = new List<SRNet.TARENA_RECORD>( listRecord);
		mlstRecord.Reverse();
		SetActive(true);
		scroll_Record.SetData(mlstRecord.Count);
	}

	//--------------------------------------------------------------------------
	//	닫기.
	//--------------------------------------------------------------------------
	public void CloseThisPopup()
	{
		scroll_Record.OnClosePanel();
		SetActive(false);
	}

	// IScrollDataLinker.
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Arena_BattleRecordItem item = uiCell as UI_Arena_BattleRecordItem;

		// 셀이 기록 아이템이 아니거나 인덱스가 기록 수를 넘으면 무시.
		if( item != null && mlstRecord.Count > idxItem )
		{
			item.SetRecord(mlstRecord[idxItem]);
		}
	}

}
