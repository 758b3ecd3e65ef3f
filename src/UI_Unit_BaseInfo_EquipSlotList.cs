/*
 * Builds and drives the row of equip slots in the unit info panel. Init stores the panel and the
 * gray shader, then passes onCreateSlot to the base Create. Each call of onCreateSlot initialises
 * a slot with its index and appends it, so list order follows creation index. SetEuqipItemList
 * pushes a card's equip states and recipe into the slots. The search helpers return the sibling
 * index of the first slot that matches. SetEnhanceEffect readies every slot's absorb effect and
 * then plays them one frame apart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class UI_Unit_BaseInfo_EquipSlotList : FlexibleList2D
{
    Shader                              _grayShader;
    UI_Unit_BaseInfo                    _uiUnitBaseInfo;
    List<UI_Unit_BaseInfo_EquipSlot>    _lstEquipSlot = new List<UI_Unit_BaseInfo_EquipSlot>();

    public void Init(UI_Unit_BaseInfo uiBaseInfo)
    {
        // Looked up once by name and shared by every slot. Unity's Shader.Find returns null when
        // the name is not found.
        _grayShader = Shader.Find("SR/Transparent Gray");
        _uiUnitBaseInfo = uiBaseInfo;
        Create(onCreateSlot);
    }

    void onCreateSlot(int idxSlot, GameObject goSlot)
    {
        UI_Unit_BaseInfo_EquipSlot eqItemSlot = goSlot.GetComponent<UI_Unit_BaseInfo_EquipSlot>();
        eqItemSlot.Init(_uiUnitBaseInfo, idxSlot);

        // A slot's position in this list is its creation index, the same index it was given in
        // Init.
        _lstEquipSlot.Add(eqItemSlot);
    }

    protected override void OnDestroy()
    {
        _grayShader = null;
        _uiUnitBaseInfo = null;
        _lstEquipSlot.Clear();
        _lstEquipSlot = null;

        base.OnDestroy();
    }

    // 착용 정보 셋팅 후 전체 장착 여부 반환
    public bool SetEuqipItemList(UI_Unit_CardInfoData cardDataRef)
    {
        // Starts true, and any slot that is not EQUIP_ON clears it. When the recipe is null the
        // loop is skipped, so the method returns true after blanking every slot.
        bool bAllEquipOn = true;

        PlayerSlotArtifactInfo.EEQUIP_STATE[] _eEquipStates = cardDataRef.GetEquipStates();
        int iSlotCount = _eEquipStates.Length;
        PlayerMyCharInfo myCharInfo = cardDataRef.myCharInfo;
        Info_Card_Reference.Enhance_Source enhanceRecipe = myCharInfo.enhaceRecipe;

        if (enhanceRecipe != null)
        {
            // The loop count comes from the states array, and slots are indexed by position, so
            // the list needs at least that many slots. Slot i gets recipe entry i and enhance
            // point i.
            for (int i = 0; i < iSlotCount; ++i)
            {
                int iItemPID = enhanceRecipe[i];
                PlayerSlotArtifactInfo.EEQUIP_STATE equipState = _eEquipStates[i];

                _lstEquipSlot[i].SetItem(iItemPID, equipState, myCharInfo.GetEnhancePoint(i), _grayShader);

                if (equipState != PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON)
                {
                    bAllEquipOn = false;
                }
            }
        }
        else
        {
            foreach (var item in _lstEquipSlot)
            {
                // PID 0 with UNKNOWN gives empty textures, hidden stars and the default dimmed
                // overlay.
                item.SetItem(0, PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN, 0, _grayShader);
            }
        }
        return bAllEquipOn;
    }

    public int FindEquipEnableSlotIndex()
    {
        foreach (var item in _lstEquipSlot)
        {
            if (item.GetEquipStage() == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
            {
                // Returns the transform's sibling index, not the list index. Returns -1 when no
                // slot is EQUIP_ENABLE.
                return item.transform.GetSiblingIndex();
            }
        }
        return -1;
    }

	public int FindItemEnhanceSlotIndex()
	{
		foreach (var item in _lstEquipSlot)
		{
			if (item.IsEquipItemEnhance())
			{
				return item.transform.GetSiblingIndex();
			}
		}
		return -1;
	}

    public void SetEnhanceEffect()
    {
        foreach (var item in _lstEquipSlot)
        {
	        // Every slot copies its textures before any slot starts to play.
	        item.SetReadyAbsorbEfx();
        }
        StartCoroutine(co_PlayAbsorbEfx());
    }

    IEnumerator co_PlayAbsorbEfx()
    {
	    // Waits one frame, then starts one slot per frame. Each slot's own tween delay adds to
	    // this: slot 2 starts on the third frame and its tweens wait another 0.2 s.
	    yield return null;
		foreach (var item in _lstEquipSlot)
        {
	        item.PlayAbsorbEfx();
	        yield return null;
        }
    }

    public bool CheckAllEquipOn()
    {
        bool bAllEquipOn = true;
        // Stops at the first slot that is not equipped. An empty list returns true.
        foreach (var item in _lstEquipSlot)
        {
            if (item.CheckEquipOn() == false)
            {
                bAllEquipOn = false;
                break;
            }
        }
        return bAllEquipOn;
    }

    public void PlayPutOnEffect(int idxSlot)
    {
        // Only the upper bound is checked before the slot is indexed.
        if (idxSlot < _lstEquipSlot.Count)
            _lstEquipSlot[idxSlot].PlayPutOnEffect();
    }

    public void HidePutOnEffect()
    {
        foreach (var item in _lstEquipSlot)
        {
            item.HidePutOnEffect();
        }
    }
}
