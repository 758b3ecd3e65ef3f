using UnityEngine;

// UI_Unit_EquipPreviewList의 부위별 레이아웃에 참조됨.
public class UI_Unit_EquipPreviewItem : CachingMonoBehaviour {
	[SerializeField] UITexture _texItem;
	[SerializeField] UITexture _texFrame;
	[SerializeField] BoxCollider _boxCol;
	[SerializeField] GameObject _goAlarm;
	[SerializeField] UILabel Label_PID;

	UITextureColorScaled _uiItemTexColored;
	
	UI_Unit_CardInfo _uiUnitCard;
	int _slotIndex;
	int _itemPID;
	Info_Item.Master_Item _itemData;
	PlayerSlotArtifactInfo.EEQUIP_STATE _eEquipState = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

	public int slotIndex { get { return _slotIndex; } }

	public int itemPID { get { return _itemPID; } }

	public PlayerSlotArtifactInfo.EEQUIP_STATE equipState { get { return _eEquipState; } }

	void Awake () {
		Label_PID.SetActive(false);
		_uiItemTexColored = new UITextureColorScaled(_texItem);
	}

	protected override void OnDestroy() {
		_texItem = null;
		_texFrame = null;
		_boxCol = null;
		_goAlarm = null;
		Label_PID = null;

		UITextureColorScaled.CleanUp(ref _uiItemTexColored);

		_uiUnitCard = null;
		_itemData = null;

		base.OnDestroy();
	}

	public void SetItemIcon(UI_Unit_CardInfo uiUnitCard, int idxSlot, int iPID, int iCardLevel) {
		_uiUnitCard = uiUnitCard;
		_slotIndex = idxSlot;
		_itemPID = iPID;

		// 아티팩트 정보 가져옴.
		// 먼저 보유 아이템 검색.
		Info_Item infoItem = MonoSingleton<Info_Manager>.instance.Item;
		
		// Owned items are looked up first so the equip check and colored icon can use the owned
		// copy; otherwise only master data is found.
		Info_Item.HaveItemInfo haveInfo = infoItem.TryGetHaveItem(_itemPID);
		
		if (haveInfo != null) {
			_itemData = haveInfo.masterRef;
		}
		else {
			// 보유 아이템에 없으면 리소스 참조정보에서 검색.
			infoItem.TryGetItem(_itemPID, out _itemData);
		}

		// 검색된 경우 슬롯 정보 설정.
		if (_itemData != null) {
			// 보유 아이템 상태여부 가져옴.
			var bHaveState = (haveInfo != null);
			// 장착여부 체크.
			var bCanEquip = bHaveState && _uiUnitCard.CheckCanEquipItem(haveInfo);

			// 아티팩트 장착 상태설정, 유형은 상태조정에서 다시 정함.
			_eEquipState
				= bCanEquip ? PlayerSlotArtifactInfo.EEQUIP_STATE.CAN_EQUIP
							: PlayerSlotArtifactInfo.EEQUIP_STATE.CANT_EQUIP_PROHIBIT_TYPE;

			// 입력 활성화.
			setEnableClick(true);

			// 장착체크 상태에 따른 경고아이콘 활성화.
			setAlarmActive(bCanEquip);

			// 아이템 아이콘 설정.
			IconUtil.SetItemIcon(_texItem, _texFrame, _itemData);
			
			// 장비 슬롯 컬러동기화
			_uiItemTexColored.SetActiveColored(bHaveState);
		}
		else {
			// An unknown PID leaves the slot empty and unclickable instead of keeping the old
			// icon.
			SetAsEmptySlot();
		}
	}

	/// <summary>
	/// Resets to slot index -1 and PID 0, and drops the card reference so a click on a cleared slot
	/// does nothing.
	/// </summary>
	public void SetAsEmptySlot() {
		_uiUnitCard = null;
		_slotIndex = -1;
		_itemPID = 0;
		_itemData = null;

		_eEquipState = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

		// 입력 비활성화.
		setEnableClick(false);

		// 경고아이콘 비활성화.
		setAlarmActive(false);

		// 아이템 아이콘 제거.
		if (_texItem != null) {
			_texItem.mainTexture = null;
		}
		if (_texFrame != null) {
			_texFrame.mainTexture = null;
		}	
	}
	
	void setEnableClick(bool bEnable) {
		if (_boxCol != null) {
			_boxCol.enabled = bEnable;
		}
	}

	void setAlarmActive(bool bActive) {
		// 아티팩트 정보 아이콘(경고)처리
		if(_goAlarm != null)
		{
			_goAlarm.SetActive(bActive);
		}
	}

	#region 이벤트 처리.
	/// <summary>
	/// Ignored on an empty slot, since _uiUnitCard is null there.
	/// </summary>
	public void OnClickItemSlot() {
		if (_uiUnitCard != null) {
			_uiUnitCard.OnClickEquipPreviewItemSlot(this);
		}
	}
	#endregion // 이벤트 처리.
}
