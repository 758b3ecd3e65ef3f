/*
 * Shows where a unit's summon stone can be obtained, as a scroll list. OpenStoneTab looks up the
 * stone item, picks one of three list modes and sets the cell count. The scroll panel then calls
 * SetCellData for each index, which reads the itemData, stage list and mode stored by
 * OpenStoneTab, so that call must come first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_StoneTab : CachingMonoBehaviour, IScrollCellDataLinker
{
	//-------------------------------------------------------
	private Info_Item.Master_Item itemData = null;

	[SerializeField]
	private UIScrollPanel _uiAppearList = null;

	[SerializeField]
	private UILabel Label_NotAppear = null;

	private int _iSummonStone_PID = 0 ;

	//해당 스톤 획득 가능 스테이지 리스트
	List<int> _lstAppearStagePIDRef = new List<int>() ;
	Def.EGAME_MODE_TYPE _appearMode;

	protected override void OnDestroy()
	{
		_uiAppearList = null ;
		_lstAppearStagePIDRef = null ;
		Label_NotAppear = null ;
		itemData = null ;

		base.OnDestroy() ;
	}

	public void OpenStoneTab(UI_Unit_CardInfoData data)
	{
		SetActive(true);

		_iSummonStone_PID = data.iSummonStone_PID ;

		//목표로 하는 아이템 데이터
		if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(_iSummonStone_PID, out itemData) == false)
			return;

		//넣을 리스트
		if(_uiAppearList != null)
		{
			if(_uiAppearList.isInitialized == false )
				_uiAppearList.InitScrollPanel(this);

			if(itemData.IsAppearOnStage() == true)
			{
				_lstAppearStagePIDRef = new List<int>();
				// Each stage PID becomes one cell by index, and the returned mode is passed to
				// every cell.
				_appearMode = itemData.TryGetAppearStagePIDs(out _lstAppearStagePIDRef);

				_uiAppearList.SetData(_lstAppearStagePIDRef.Count, 0 );

				Label_NotAppear.text = string.Empty ; 
			}
			else if(itemData.AppearPlace == Info_Item.EITEM_APPEARPLACE.EVENT ||itemData.AppearPlace == Info_Item.EITEM_APPEARPLACE.NO_WHERE)
			{
				// Event or nowhere items show no cells, only the appear description in
				// Label_NotAppear.
				_uiAppearList.SetData(0 , -1);

				Label_NotAppear.text = Info_Item.Master_Item.GetItemAppearDes(itemData.GetAppearContents()) ;
			}
			else 
			{
				// Any other appear place shows exactly one cell, which SetCellData fills with the
				// appear contents and no stage PID.
				Label_NotAppear.text = string.Empty ;
				_uiAppearList.SetData(1, 0);
			}
		}
	}

	public void CloseStoenTab()
	{
		SetActive(false);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Unit_StoneAppear uiCellCast = uiCell as UI_Unit_StoneAppear;
		if(uiCellCast == null)
			return ;

		if( idxItem >= 0)
		{
			// Indexes at or past the stage list count leave the cell untouched.
			if(itemData.IsAppearOnStage() == true)
			{
				//시트에 등록된 스테이지들
				if(idxItem < _lstAppearStagePIDRef.Count )
				{
					uiCellCast.SetStoneAppear( itemData.GetAppearContents(), _appearMode, _lstAppearStagePIDRef[idxItem], _iSummonStone_PID) ;
				}
			}
			else
			{
				//소환방법 or 딜라이브
				uiCellCast.SetStoneAppear( itemData.GetAppearContents(), _iSummonStone_PID) ;
			}
		}
	}
}
