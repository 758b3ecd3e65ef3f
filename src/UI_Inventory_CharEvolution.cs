/*
 * Popup for using a card evolution item. It lists the player's non-summoner cards whose evolution
 * step equals the item's Consum_Value and lets one be picked. Selecting a cell moves the shared
 * marker onto it and records its card UID. The OK button is enabled only while the marker is
 * visible and the list is not empty. OnClickUse sends an item use request for that UID, and
 * Refresh rebuilds the list and clears the selection.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Inventory_CharEvolution : UI_Inventory_PopBase, IScrollCellDataLinker
{
    // Variable ---------------------
    [SerializeField]
    private UIScrollPanel mScroll_Card;

    [SerializeField]
    private Transform _trCardSelected;
    [SerializeField]
    private GameObject _goCardSelected;

    [SerializeField]
    private GameObject _goNotHaveTartget;

    [SerializeField]
    private UIButton mButton_OK;


    private List<PlayerMyCharInfo> lstUseAbleCard;

    private Info_Item.HaveItemInfo _itemData;

    private long lSelectCardUID;

    // Variable End ---------------------

    // 초기화
    public override void InitObject()
    {
        base.InitObject();

        mScroll_Card.InitScrollPanel(this);
        mScroll_Card.SetFuncOnSelected(OnSelected);
        mScroll_Card.SetFuncOnSelectedCellInvisibled(OnSelectedCellInvisibled);
    }

    protected override void OnDestroy()
    {
        mScroll_Card = null;
        _trCardSelected = null;
        _goCardSelected = null;
        mButton_OK = null;
        _goNotHaveTartget = null;

        base.OnDestroy();
    }

    public void OpenPopup(Info_Item.HaveItemInfo itemData)
    {
        // Initialisation happens lazily the first time the popup opens.
        if (false == mScroll_Card.isInitialized)
        {
            InitObject();
        }

        _itemData = itemData;
        // Zero means no card is chosen; OnClickUse sends nothing until OnSelected stores a UID.
        lSelectCardUID = 0;

        SetEvolutionChadList();

        _goNotHaveTartget.SetActive(lstUseAbleCard.Count == 0);

        SetButtonState();
        SetActive(true);

        mScroll_Card.SetData(lstUseAbleCard.Count);

        
    }

    public void Refresh()
    {
        SetEvolutionChadList();
        lSelectCardUID = 0;
        // Hiding the marker here leaves the OK button disabled by the following SetButtonState.
        _goCardSelected.SetActive(false);
        _goNotHaveTartget.SetActive(lstUseAbleCard.Count == 0);
        SetButtonState();
        mScroll_Card.SetData(lstUseAbleCard.Count);
    }

    public void ClosePopup()
    {
        // Returns the marker from the selected cell to the scroll panel's own transform before the
        // panel closes.
        _trCardSelected.parent = mScroll_Card.cachedTransform;
        _trCardSelected.localPosition = Vector3.zero;

        mScroll_Card.OnClosePanel();

        SetActive(false);
    }

    public void OnClickUse()
    {
        if (0 != lSelectCardUID)
        {
            List<SRNet.SValue_UID> lstCardUID = new List<SRNet.SValue_UID>();

            // One entry per target card: iValue 1 paired with the chosen card UID, sent together
            // with the item's own UID.
            lstCardUID.Add(new SRNet.SValue_UID
            {
                iValue = 1,
                lTarget_UID = lSelectCardUID
            });

            SRNet.NetManager_GS.instance.Send_Req_Item_Use(lstCardUID, _itemData.nUID);
        }
    }

    private void SetEvolutionChadList()
    {
        int AbleEvolution = _itemData.Consum_Value;
        // For example, an item with Consum_Value 2 lists only owned cards at evolution 2 that are
        // not summoners.
        lstUseAbleCard = Info_Manager.instance.Card.FindCard_All((PlayerMyCharInfo item) => { return item.byEvolution == AbleEvolution && !item.isSummoner; });
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        if (null != uiCell && lstUseAbleCard.Count > idxItem)
        {
            UI_Inventory_CharCard cell = uiCell as UI_Inventory_CharCard;
            cell.SetCharCardData(lstUseAbleCard[idxItem]);
        }
    }

    public void OnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData)
    {
        // scroll에서 선택된 객체 표시
        if (null != _goCardSelected)
        {
            _trCardSelected.parent = uiCell.cachingTR;
            _trCardSelected.localPosition = Vector3.zero;
            _goCardSelected.SetActive(false);

            // Switching the marker off and then on makes it run its enable handling again, even
            // when it was already visible.
            _goCardSelected.SetActive(true);

            UI_Inventory_CharCard cell = uiCell as UI_Inventory_CharCard;
            lSelectCardUID = cell.GetCardUID();
        }

        SetButtonState();
    }

    private void SetButtonState()
    {
        UIButtonColor.State State = UIButtonColor.State.Normal;
        // Only the marker and the empty-list object are consulted, so the button state must be
        // recomputed after either one changes.
        bool isBtnEnable = _goCardSelected.activeSelf && !_goNotHaveTartget.activeSelf;
        State = (isBtnEnable == true ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled);

        mButton_OK.enabled = isBtnEnable;
        mButton_OK.SetState(State, false);
        // Also turns off the press scale effect while the button is disabled.
        mButton_OK.GetComponent<UIButtonScale>().enabled = isBtnEnable;


    }

    public void OnSelectedCellInvisibled()
    {
        if (null != _goCardSelected)
        {
            _goCardSelected.SetActive(false);
        }
    }

}
