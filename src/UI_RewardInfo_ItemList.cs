/*
 * Fills an NGUI grid with reward slots cloned from a hidden template. The slots are pooled across
 * calls: the pool grows as needed and is never trimmed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_RewardInfo_ItemList : CachingMonoBehaviour
{
    [SerializeField]
    private UIGrid _uiGrid;

    [SerializeField]
    private GameObject _prefab;

    [SerializeField]
    private int _itemCountPerLine = 5;

    private List<UI_RewardInfo_RewardSlot> _lstRewardSlot = new List<UI_RewardInfo_RewardSlot>();

    private void Awake()
    {
        // The template is hidden, so clones start inactive until SetReward turns them on.
        _prefab.SetActive(false);
    }


    protected override void OnDestroy()
    {
        _uiGrid = null;
        _prefab = null;

        Util.ListDeleteAll(_lstRewardSlot);

        base.OnDestroy();
    }

    public void SetItemList(List<UI_RewardInfo_Popup.SRewardInfo> lstReward)
    {
        int rwdCnt = lstReward.Count;
        int curSlotCnt = _lstRewardSlot.Count;

        // New slots are made only when there are more rewards than pooled slots.
        if (curSlotCnt < rwdCnt)
        {
            Transform trGrid = _uiGrid.cachedTransform;
            while (curSlotCnt < rwdCnt)
            {
                GameObject slotObj = GameObject.Instantiate<GameObject>(_prefab);
                Transform trSlot = slotObj.transform;
                trSlot.parent = trGrid;
                trSlot.localPosition = Vector3.zero;
                trSlot.localScale = Vector3.one;
                UI_RewardInfo_RewardSlot slot = slotObj.GetComponent<UI_RewardInfo_RewardSlot>();
                _lstRewardSlot.Add(slot);
                ++curSlotCnt;
            }
        }

        int i = 0;
        for (; i < rwdCnt; ++i)
        {
            _lstRewardSlot[i].SetReward(lstReward[i]);
        }

        // Slots left over from an earlier, longer list are hidden rather than destroyed.
        for (; i < curSlotCnt; ++i)
        {
            _lstRewardSlot[i].SetActive(false);
        }

        // This is ceiling division of the reward count by _itemCountPerLine. For example, 12
        // rewards at 5 per line gives 2 + 1 = 3. Setting repositionNow makes the grid lay out the
        // slots again.
        _uiGrid.maxPerLine = (rwdCnt / _itemCountPerLine) + ((rwdCnt % _itemCountPerLine) > 0 ? 1 : 0);
        _uiGrid.repositionNow = true;
    }

    public void SetHideAll()
    {
        foreach (UI_RewardInfo_RewardSlot slot in _lstRewardSlot)
        {
            slot.SetActive(false);
        }
    }
}
