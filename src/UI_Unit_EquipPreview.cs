/*
 * Previews the items an enhance recipe asks for, one list per enhance level. The first open builds
 * a UI_Unit_EquipPreviewList for each cell that _uiList.Create reports and initialises it. Every
 * OpenPreviewPopup call then looks up the recipe by PID and hands each list the card, the card
 * level, the recipe and that list's own enhance level.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_EquipPreview : UnitPopupBase {
	[SerializeField] FlexibleList2D _uiList;
	List<UI_Unit_EquipPreviewList> _lstEquipList;

	void Init () {
		if (_uiList != null) {
			_lstEquipList = new List<UI_Unit_EquipPreviewList>();
			_uiList.Create(onCreateEquipList);
		}
	}

	void onCreateEquipList(int idxSlot, GameObject goCell) {
		UI_Unit_EquipPreviewList uiPreviewList = goCell.GetComponent<UI_Unit_EquipPreviewList>();
		if (uiPreviewList == null) {
			uiPreviewList = goCell.AddComponent<UI_Unit_EquipPreviewList>();
		}
		uiPreviewList.Init();
		_lstEquipList.Add(uiPreviewList);
	}

	protected override void OnDestroy() {
		_uiList = null;
		Util.ListDeleteAll(_lstEquipList);
		_lstEquipList = null;
		
		base.OnDestroy();
	}

	public void OpenPreviewPopup(UI_Unit_CardInfo uiUnitCard, int iRecipePID, int iCardLevel, byte byEnhance) {
		OpenEvent();
		if (_lstEquipList == null) {
			Init();
		}
		if (_lstEquipList != null) {
			// 레시피 가져옴.
			Info_Card_Reference.Master_Enhance_Recipe cRecipe = null;
			MonoSingleton<Info_Manager>.instance.Card_Reference.TryGetEnhanceRecipe(iRecipePID, out cRecipe);
			
			// 부위별 레이아웃에 정보 설정.
			foreach (UI_Unit_EquipPreviewList uiList in _lstEquipList) {
				// The pre-increment runs once per list, so the lists show successive levels: with
				// byEnhance 3 and three lists, they get 4, 5 and 6.
				uiList.SetData(uiUnitCard, iCardLevel, cRecipe, ++byEnhance);
			}
		}
	}

	protected override void CloseEvent () {
		base.CloseEvent();
	}
}
