/*
 * Fills one row of item slots for a single enhance level. Init builds the slot components from
 * _uiItemList's cells. SetData then hides the row when the recipe has no entry for that level;
 * otherwise it shows the level label and the item PIDs.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_EquipPreviewList : CachingMonoBehaviour {
	[SerializeField] UILabel _lblEnhance;
	[SerializeField] FlexibleList2D _uiItemList;

	List<UI_Unit_EquipPreviewItem> _lstItemSlot = new List<UI_Unit_EquipPreviewItem>();
	
	protected override void OnDestroy() {
		_lblEnhance = null;
		_uiItemList = null;
		if (_lstItemSlot != null) {
			_lstItemSlot.Clear();
			_lstItemSlot = null;
		}
		
		base.OnDestroy();
	}
	
	public void Init () {
		if (_uiItemList != null) {
			_uiItemList.Create(onCreateItemSlot);
		}
	}

	void onCreateItemSlot(int idxSlot, GameObject goCell) {
		UI_Unit_EquipPreviewItem uiItemSlot = goCell.GetComponent<UI_Unit_EquipPreviewItem>();
		if (uiItemSlot == null) {
			uiItemSlot = goCell.AddComponent<UI_Unit_EquipPreviewItem>();
		}

		_lstItemSlot.Add(uiItemSlot);
	}

	public void SetData(UI_Unit_CardInfo uiUnitCard, int iCardLevel, Info_Card_Reference.Master_Enhance_Recipe cRecipe, byte byEnhance) {
		// 강화단계 텍스트 설정.
		Info_Card_Reference.Enhance_Source cEnhanceSource = cRecipe[byEnhance];
		if (cEnhanceSource == null)
		{ SetActive(false); return; }
		
		SetActive(true);

		if (_lblEnhance != null) {
			IconUtil.SetCardEnhanceLabel(_lblEnhance, byEnhance);
		}
		
		if (_lstItemSlot != null) {
			int nMax = _lstItemSlot.Count;
			int nRecipe = cEnhanceSource.Length;
			
			// Only as many slots as both sides have are filled, and the rest are cleared: with 4
			// slots and 2 recipe items, slots 0 and 1 get items and slots 2 and 3 go empty.
			int nCnt = Mathf.Min(nRecipe, nMax);
			
			for (int i=0; i<nCnt; ++i) {
				_lstItemSlot[i].SetItemIcon(uiUnitCard, i, cEnhanceSource[i], iCardLevel);
			}
			for (int i=nCnt; i<nMax; ++i) {
				_lstItemSlot[i].SetAsEmptySlot();
			}
		}
	}
}
