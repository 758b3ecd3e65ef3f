/*
 * Drives one reward slot of the UI_ChestResultPop_Chest10 popup. It picks the card view or the
 * item view for a reward and hands that view to the popup to be filled. On flip it plays the
 * view's cover animation and asks the popup to recheck its flip and summon-stone state.
 * SetSlotData must run before OnFlip or IsFromCard_SummonStoen, because those use curSlot,
 * _chest10 and _itemData.
 */
using UnityEngine;
using SRNet;

public class UI_ChestResult_RewardSlot : CachingMonoBehaviour
{
	[SerializeField]
	private UI_ChestResult_Card _cardObj;
	[SerializeField]
	private UI_ChestResult_Item _itemObj;

	[SerializeField]
	private Transform infoTR;

	[SerializeField]
	private GameObject infoGO;

	private RewardItemData _itemData;

	private UI_ChestResult_RewardBase curSlot;

	private UI_ChestResultPop_Chest10 _chest10;

    public bool isFlip
    {
        // Reads false until SetSlotData has chosen a view.
        get { return curSlot == null ? false : curSlot.bFlip; }
    }
    
    protected override void OnDestroy()
	{
		_cardObj = null;
		_itemObj = null;
		_itemData = null;

		infoTR = null;
		infoGO = null;

		curSlot = null;

		_chest10 = null;

		base.OnDestroy();
	}

	private void Init()
    {
		// Before each new reward, this resets rotation and scale on the slot and on the info
		// transform and hides the info object.
		cachingTR.localRotation = Quaternion.identity;
		cachingTR.localScale = Vector3.one;

		infoTR.localRotation = new Quaternion(0.000f, 180.000f, 0.000f, 0.000f);
		infoTR.localScale = Vector3.one;

		infoGO.SetActive(false);
	}
	
	public void SetSlotData(UI_ChestResultPop_Chest10 chest10, RewardItemData data)
	{
		_chest10 = chest10;
		Init();
		
		SetActive(true);
		_itemData = data;
		
		// The card view serves card rewards and items that became a card (bGetCardFromItem). The
		// item view serves only plain items, so exactly one of the two is active.
		_cardObj.SetActive(!data.IsItem || data.bGetCardFromItem);
		_itemObj.SetActive(data.IsItem && !data.bGetCardFromItem);

		if (data.IsItem && !data.bGetCardFromItem)
		{
			curSlot = _itemObj;
		}
		else
		{
			curSlot = _cardObj;
		}

		chest10.SetSlotData(data, curSlot);
	}

	public void OnClosePopup()
	{
		_itemData = null;
	}
	
	public void OnClickCard()
    {
        OnFlip();
    }
	
	public bool IsFromCard_SummonStoen()
	{
		return _itemData.bGetCardFromItem;
	}

	public void OnFlip()
    {
        curSlot.OnPlayCoverAni();
		_chest10.IsAllFlip();

		_chest10.CheckSummonStone();
    }
}
