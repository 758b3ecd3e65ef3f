/*
 * Draws one day's attendance slot: the day number, a main reward shown as an item or as a card, an
 * optional bonus item, and a received or not-received state with a stamp. SetAttendReward fills
 * the slot. OnReceiveReward plays the stamp effect and, 1.3 seconds later, ReceiveEnd builds
 * reward packs from the stored reply and opens the card popup, the reward popup or both.
 */
using SRNet;
using System.Collections.Generic;
using UnityEngine;

public class UI_7DayAttend_Reward : CachingMonoBehaviour
{
    [SerializeField]
    private StateButton _state;
    [SerializeField]
    private UILabel _Label_Day;
    [SerializeField]
    private UILabel _Label_rewardQty;
    [SerializeField]
    private UILabel _Label_bonusQty;
    [SerializeField]
    private UILabel _Label_State;

    [SerializeField]
    private GameObject _stampGO;
    [SerializeField]
    private GameObject _efxStampGO;

    [SerializeField]
    private SRCardObjectCreator _rewardItemUI;
    [SerializeField]
    private SRCardObjectCreator _bonusItemUI;
    [SerializeField]
    private SRCardObject _cardUI;

    private Info.SReward _rewardItem;
    private Info.SReward _bonusItem;
    private int _iDay;
    /// <summary>
    /// Reply kept from OnReceiveReward until ReceiveEnd reads it.
    /// </summary>
    private SNew_User_Attendance_Reward _recvReward;

    /// <summary>
    /// Bonus position used when the main reward is a card; bonusDefaultPos is used for item
    /// rewards.
    /// </summary>
    private Vector3 bonusCardPos = new Vector3(40f, -65f);
    private Vector3 bonusDefaultPos = new Vector3(30f, -45f);

    #region MonoBehaviour Overrides
    protected override void OnDestroy()
    {
        _state = null;
        _Label_Day = null;
        _Label_rewardQty = null;
        _Label_bonusQty = null;
        _Label_State = null;
        _stampGO = null;
        _efxStampGO = null;
        _rewardItemUI =null;
        _bonusItemUI = null;
        _cardUI = null;

        base.OnDestroy();
    }
    #endregion

    #region Overrides
    public override bool IsActive()
    {
        return base.IsActive();
    }

    public override void SetActive(bool bActive)
    {
        base.SetActive(bActive);
    }
    #endregion

    public void SetAttendReward(Info.SReward rewardItem, Info.SReward bonusItem, int iDay, bool bReceived)
    {
        _rewardItem = rewardItem;
        _bonusItem = bonusItem;
        _iDay = iDay;

        // byObjectType 1 shows the main reward as an item. Any other value shows it as a card, and
        // the quantity is cast to byte and passed as the card's evolution.
        bool bCheckCard = _rewardItem.byObjectType == 1;

        _Label_Day.text = _iDay.ToString();

        // The bonus is always drawn through the item path, whatever the main reward type.
        SetItemRewardInfo(ref _bonusItemUI, ref _Label_bonusQty, _bonusItem.iPID, _bonusItem.iQty);

        _cardUI.gameObject.SetActive(bCheckCard == false);
        _rewardItemUI.SetActive(bCheckCard);

        bool bSevenDay = iDay == 7;
        Vector3 vecBonusTargetPos = bonusDefaultPos;
        if (bCheckCard)
        {
            SetItemRewardInfo(ref _rewardItemUI, ref _Label_rewardQty, _rewardItem.iPID, _rewardItem.iQty);
        }
        else
        {
            vecBonusTargetPos = bonusCardPos;
            SetCardRewardInfo(_rewardItem.iPID, (byte)_rewardItem.iQty);
        }

        // Day 7 keeps the bonus position set in the scene.
        if (bSevenDay == false)
            _bonusItemUI.trans_This.localPosition = vecBonusTargetPos;

        // 수령 여부 갱신
        SetAttendState(!bReceived);
    }

    private void SetCardRewardInfo(int iCardPID, byte byEvolution)
    {
        // The card object is initialised once, on first use.
        if (_cardUI.m_bInitObject == false)
            _cardUI.InitObject(true);

        _cardUI.SetCardData(SRCardObject.ECARD_TYPE.CHAR, iCardPID, 0, 0, byEvolution);
    }

    private void SetItemRewardInfo(ref SRCardObjectCreator itemUI, ref UILabel qtyLabel, int iItemPID, int iQty)
    {
        // A PID of zero or less hides the item view and leaves the quantity label unchanged.
        bool bCheckItem = iItemPID > 0;
        itemUI.SetActive(bCheckItem);
        if (bCheckItem)
        {
            itemUI.SetCardData(SRCardObject.ECARD_TYPE.ITEM, iItemPID);

            qtyLabel.text = string.Format("x{0}", Util.ConvNumberToStringWithComma(iQty));
        }
    }

    /// <summary>
    /// true means not yet received: the state button takes that state, the label shows the Event2
    /// string and the stamp is hidden. false shows the Result19 string and the stamp.
    /// </summary>
    public void SetAttendState(bool bState)
    {
        _state.SetState(bState);

        Info_String info = MonoSingleton<Info_Manager>.instance.String;
        var desc = bState ? info.GetString("Event2") : info.GetString("Result19");

        _Label_State.text = desc;

        _stampGO.SetActive(!bState);
    }


    public void OnReceiveReward(SNew_User_Attendance_Reward rewardData)
    {
        _recvReward = rewardData;
        _stampGO.SetActive(false);
        _efxStampGO.SetActive(true);
        // Invoke finds ReceiveEnd by its name, so renaming that method breaks the delayed call.
        Invoke("ReceiveEnd", 1.3f);
    }

    private void ReceiveEnd()
    {
        _stampGO.SetActive(true);

        // Item rewards returned by PeekRewardItem_FromCard are merged into the card pack, which is
        // created if there were no cards, so they appear in the card popup.
        RewardItemDataPack cardDatas = RewardItemDataPack.Create(_recvReward.lstCardList);
        RewardItemDataPack itemRewardPack = RewardItemDataPack.Create(_recvReward.lstItemList, null);
        List<RewardItemData> itemList;
        itemRewardPack.PeekRewardItem_FromCard(out itemList);
        foreach(var item in itemList)
        {
            if (cardDatas == null)
                cardDatas = new RewardItemDataPack();

            cardDatas.AddData(item);
        }

        SetAttendState(false);

        // With cards, the reward popup opens only after the card popup closes; otherwise it opens
        // at once.
        if (cardDatas != null && cardDatas.Count > 0)
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_GetCard.OpenGetCardPopup(cardDatas, () =>
            {
                MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.OpenRewardPopup(itemRewardPack);
            });
        }
        else
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.OpenRewardPopup(itemRewardPack);
        }
    }
}
