/*
 * Popup for using a character selection item. It lists every character from Char.GetUserCardPIDs,
 * wrapped as UnitCard_Info, that matches the item's selection rule, and lets one be picked.
 * Consum_Value chooses the rule from SELECT_CHAR_TYPE, and Consum_Value2 gives its parameter.
 * Selecting a cell records both its card UID and its PID. The OK button follows marker visibility
 * and list emptiness, as in the evolution popup. OnClickUse sends an item use request carrying the
 * chosen PID.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Inventory_CharSelection : UI_Inventory_PopBase, IScrollCellDataLinker
{
    /// <summary>
    /// These values are compared against the item's Consum_Value to choose the filter in
    /// SetSelectionCharList.
    /// </summary>
    public enum SELECT_CHAR_TYPE
    {
        TRIBE = 1,      // 캐릭터 종족 시약
        RARITY = 2,     // 별 등급 시약
        SUMMONER = 3    // 캐릭터 소환수 시약 (소환권)
    }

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

    [SerializeField] private UILabel titleName = null;


    private List<PlayerMyCharInfo> lstUseAbleCard;

    private Info_Item.HaveItemInfo _itemData;

    private long lSelectCardUID;
    private int selectedCardPID;
    // Variable End ---------------------

    #region Temp



    private List<UI_Unit_CardList.UnitCard_Info> lstAllCard = new List<UI_Unit_CardList.UnitCard_Info>();
    #endregion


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
        if (false == mScroll_Card.isInitialized)
        {
            InitObject();
        }

        _itemData = itemData;
        lSelectCardUID = 0;
        // Both selection values are reset; the OK request is gated on selectedCardPID.
        selectedCardPID = 0;

        SetSelectionCharList();

        _goNotHaveTartget.SetActive(lstAllCard.Count == 0);

        Info_Manager.instance.String.SetLabel(titleName, itemData.Name);

        SetButtonState();
        SetActive(true);

        mScroll_Card.SetData(lstAllCard.Count);
    }

    public void Refresh()
    {
        // The list is rebuilt, but the stored selection and the button state are left as they
        // were.
        SetSelectionCharList();
        mScroll_Card.SetData(lstAllCard.Count);
    }

    public void ClosePopup()
    {
        _trCardSelected.parent = mScroll_Card.cachedTransform;
        _trCardSelected.localPosition = Vector3.zero;

        mScroll_Card.OnClosePanel();

        SetActive(false);
    }

    public void OnClickUse()
    {
        if (selectedCardPID != 0)
        {
            List<SRNet.SValue_UID> lstCardUID = new List<SRNet.SValue_UID>();

            // The chosen PID is placed in lTarget_UID, widened to long, with iValue 1 and the
            // item's UID.
            lstCardUID.Add(new SRNet.SValue_UID
            {
                iValue = 1,
                lTarget_UID = selectedCardPID
            });

            SRNet.NetManager_GS.instance.Send_Req_Item_Use(lstCardUID, _itemData.nUID);
        }
    }

    private void SetSelectionCharList()
    {
        // 현재 백엔드에 캐릭터 리스트 전부 가져오도록 요청되는 함수가 없습니다.
        // 그렇기 때문에, 채석장의 전체 리스트를 받아와서 사용하였습니다.

        lstAllCard.Clear();

        lstAllCard = new List<UI_Unit_CardList.UnitCard_Info>();

        Info_Manager info_Manager = MonoSingleton<Info_Manager>.instance;

        List<PlayerMyCharInfo> myCharList = info_Manager.Card.GetMyCardList();                      // 내가 보유한 캐릭터 리스트
        List<Info_Char.Master_Char> userCardList = info_Manager.Char.GetUserCardPIDs();             // 인게임에 존재하는 캐릭터 리스트


        // For example, Consum_Value 2 with Consum_Value2 4 keeps only characters whose rarity, as
        // a byte, is 4. A Consum_Value outside 1 to 3 leaves the list empty.
        int selectType = _itemData.Consum_Value;
        int selectParam = _itemData.Consum_Value2;

        foreach (Info_Char.Master_Char masterCharInfo in userCardList)
        {
            UI_Unit_CardList.UnitCard_Info cardInfo = new UI_Unit_CardList.UnitCard_Info(masterCharInfo);


            // Characters for which IsHeavenlyIslandBoss returns true are never offered, whatever
            // the rule.
            if (info_Manager.Char.IsHeavenlyIslandBoss(cardInfo.cardInfo.iCard_PID))
            {
                continue;
            }
            

            // 종족 시약이었다면
            if (selectType == (int)SELECT_CHAR_TYPE.TRIBE)
            {
                if (selectParam == (int)cardInfo.cardInfo.GetTribe())
                {
                    lstAllCard.Add(cardInfo);
                    continue;
                }
            }
            // 별 등급 시약이었다면
            else if (selectType == (int)SELECT_CHAR_TYPE.RARITY)
            {
                if (selectParam == (byte)cardInfo.cardInfo.GetRarity())
                {
                    lstAllCard.Add(cardInfo);
                    continue;
                }
            }
            // 소환수 시약(소환권) 이었다면
            else if (selectType == (int)SELECT_CHAR_TYPE.SUMMONER)
            {
                // The summoner rule ignores Consum_Value2.
                if (cardInfo.cardInfo.isSummoner == true)
                {
                    lstAllCard.Add(cardInfo);
                    continue;
                }
            }
        }
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        if (null != uiCell && lstAllCard.Count > idxItem)
        {
            UI_Inventory_CharCard cell = uiCell as UI_Inventory_CharCard;

            // Passes false so grade stars are hidden for these cards.
            cell.SetCharCardData(lstAllCard[idxItem].cardInfo, false);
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

            // Switching the marker off and then on reruns its enable handling, even if it was
            // already shown.
            _goCardSelected.SetActive(true);

            UI_Inventory_CharCard cell = uiCell as UI_Inventory_CharCard;
            lSelectCardUID = cell.GetCardUID();
            // The PID, not the UID, is what OnClickUse later sends.
            selectedCardPID = cell.PID;
        }
    

        SetButtonState();
    }

    private void SetButtonState()
    {
        UIButtonColor.State State = UIButtonColor.State.Normal;
        // OK is enabled only while the marker is shown and the list is not empty.
        bool isBtnEnable = _goCardSelected.activeSelf && !_goNotHaveTartget.activeSelf;
        State = (isBtnEnable == true ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled);

        mButton_OK.enabled = isBtnEnable;
        mButton_OK.SetState(State, false);
        mButton_OK.GetComponent<UIButtonScale>().enabled = isBtnEnable;


    }

    public void OnSelectedCellInvisibled()
    {
        // Called by the scroll panel through SetFuncOnSelectedCellInvisibled. It hides the marker
        // but keeps the stored selection values.
        if (null != _goCardSelected)
        {
            _goCardSelected.SetActive(false);
        }
    }

}
