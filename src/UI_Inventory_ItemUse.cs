/*
 * Previews and applies experience-up items to the player's cards, one item at a time, and sends
 * all of them in a single request. OpenUseToCardPopup keeps only cards below the max experience
 * and wraps each one in a CardInfo, which works out the projected level and experience as items
 * are added or removed. SetCellData gives each scroll cell a CardInfo plus onItemUsedByCard and
 * onItemUnusedByCard as its callbacks. Each of those callbacks updates the card preview, the
 * shared running total _iAccumQty and the per-card counts in _lstUsedItemByCard. SetAccumQty then
 * refreshes the label and the Use button and reports the total to the caller's callback. Closing
 * with use sends the per-card list; cancelling resets it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//using Info_Item = Info.CInfoManager.CSubInfo_Item;

// 카드에 특정 아이템들(현재 경험치아이템들)을 사용하여 레벨업하는 팝업
public class UI_Inventory_ItemUse : UI_Inventory_PopBase, IScrollCellDataLinker
{
	public delegate void FuncOnItemUsed(int totQty);

    /// <summary>
    /// Preview state for one card. iExpAccum is the projected total experience. CalcLevel derives
    /// the level, the start experience of that level and the experience needed for the next level
    /// from it. The Prev values are a snapshot taken just before each change, so the state before
    /// and after one item can be compared.
    /// </summary>
    public class CardInfo
    {
        private readonly PlayerMyCharInfo _myCharRef;

        /// <summary>
        /// Total experience at which the current level begins. It is the base for iOffsetExp and
        /// the lower bound in CalcEnableDecCountIfNotChangeLevel.
        /// </summary>
        protected int iStartExp;
        int iCardMaxExp;
        int iCardMaxLevel;

        public long nUID { get { return _myCharRef.nCard_UID; } }
        public int iPID { get { return _myCharRef.iCard_PID; } }

        public int iUsedQty { get; private set; }
        public bool isEnableAccumExp { get; private set; }

        public int iExpAccum { get; private set; }

        public int iLevel { get; private set; }
        public int iExp { get; private set; }
        public int iLevelPrev { get; private set; }
        public int iExpPrev { get; private set; }
        public float fExpRatePrev { get; private set; }
        public int iNeedExpForLevelUp { get; private set; }


        /// <summary>
        /// Experience gained inside the current level; for example, iExp 1500 with iStartExp 1200
        /// gives 300.
        /// </summary>
        public int iOffsetExp { get { return iExp - iStartExp; } }
        /// <summary>
        /// The card's stored experience. DecExp uses it as a floor, so removing items never takes
        /// the preview below what the card already has.
        /// </summary>
        int iFixedExp { get { return _myCharRef.iExp; } }

        				public CardInfo(PlayerMyCharInfo infoCard, int maxExp, int maxLevel)
        {
            _myCharRef = infoCard;

            this.iCardMaxExp = maxExp;
            this.iCardMaxLevel = maxLevel;
            this.iUsedQty = 0;

            this.iExpAccum = infoCard.iExp;
            CalcLevel();
            SetPrevValues();
        }

        void CalcLevel()
        {
            // At or past the max experience, everything is clamped to the max level and
            // accumulation is switched off, so the next AddExp fails. With no level data, the card
            // keeps its stored level and accumulation is also switched off.
            iExp = iExpAccum;
            if (iExp >= iCardMaxExp) {
                iLevel = iCardMaxLevel;
                iExp = iCardMaxExp;
                iStartExp = iCardMaxExp;
                iNeedExpForLevelUp = 0;
                isEnableAccumExp = false;
                return;
            }

            LevelData ld = MonoSingleton<Info_Manager>.instance.Card.TryGetLevelDataByExp(iExp);
            if (ld != null) {
                iLevel = ld.Level;
                iStartExp = ld.StartExp;
                iNeedExpForLevelUp = ld.NeedExp;
                isEnableAccumExp = true;
            } else {
                iLevel = _myCharRef.iLevel;
                iStartExp = 0;
                iNeedExpForLevelUp = 0;
                isEnableAccumExp	 = false;
            }
        }

        public void SetPrevValues()
        {
            iLevelPrev = iLevel;
            iExpPrev = iExp;
            fExpRatePrev = GetExpRate();
        }

        public bool AddExp(int addExp) { return doAddExp(1, addExp); }
        public bool AddExpMult(int qty, int addExpOnce) { return doAddExp(qty, qty * addExpOnce); }

        bool doAddExp(int qty, int addExp)
        {
            // The add that reaches the max still succeeds, because CalcLevel switches accumulation
            // off afterwards; only the following add returns false.
            if (!isEnableAccumExp) return false;

            iUsedQty += qty;
            // The snapshot is taken before the change so the Prev values hold the state from
            // before this item.
            SetPrevValues();

            iExpAccum += addExp;
            CalcLevel();

            return true;
        }

        public bool DecExp(int decExp) { return doDecExp(1, decExp); }
        public bool DecExpMult(int qty, int decExpOnce) { return doDecExp(qty, qty * decExpOnce); }

        bool doDecExp(int qty, int decExp)
        {
            // Both values are clamped. For example, with iFixedExp 1000 and iExpAccum 1100,
            // DecExpMult(1, 300) gives 800, which is raised back to 1000.
            if (iUsedQty <= 0) return false;

            iUsedQty -= qty;
            if (iUsedQty < 0) iUsedQty = 0;
            SetPrevValues();

            iExpAccum -= decExp;
            if (iExpAccum < iFixedExp) iExpAccum = iFixedExp;
            CalcLevel();

            return true;
        }

        /// <summary>
        /// Ceiling division gives the number of items needed to reach the max, capped by cntItem.
        /// For example, max 10000, accumulated 9250 and 300 per item: the rest is 750, 750/300 = 2,
        /// the remainder is 150, so the result is 3.
        /// </summary>
        public int CalcEnableAddCount(int addExpOnce, int cntItem)
        {
            if (!isEnableAccumExp) return 0;

            int restExp = iCardMaxExp - iExpAccum;
            int localCntItem = (restExp / addExpOnce);
            if ((restExp % addExpOnce) > 0) localCntItem++;

            return Mathf.Min(localCntItem, cntItem);
        }

        /// <summary>
        /// Floor division of the experience above the level start, giving how many items can be
        /// removed without dropping a level. For example, accumulated 1900, start 1200 and 300 per
        /// item: 700/300 = 2.
        /// </summary>
        public int CalcEnableDecCountIfNotChangeLevel(int decExpOnce, int cntItem)
        {
            if (iUsedQty <= 0 || iExpAccum <= iStartExp) return 0;

            int restExp = iExpAccum - iStartExp;
            int localCntItem = (restExp / decExpOnce);

            return Mathf.Min(localCntItem, cntItem);
        }

        public float GetExpRate()
        {
            // Stays at 1 when accumulation is off or no further experience is needed, as at the
            // max level or when there is no level data.
            float expRate = 1f;

            if (isEnableAccumExp && iNeedExpForLevelUp > 0)
                expRate = LevelData.CalcExpRatio(iLevel, iExp, iStartExp, iNeedExpForLevelUp);

            return expRate;
        }
    }

    [SerializeField]
    private UIScrollPanel _cardScrollPanel;

    [SerializeField] UILabel Label_AccumQty;
    [SerializeField] UIButton Button_Use;
    [SerializeField] UILabel Label_Button_Use;

    /// <summary>
    /// Indexed by the scroll cell index in SetCellData.
    /// </summary>
    List<CardInfo> _lstCardInfo = new List<CardInfo>();


    private long _nItemUID;
    private int _iItemMaxQty;
    private int _iItemConsumValue;
    /// <summary>
    /// Items assigned across all cards. onItemUsedByCard keeps it at or below _iItemMaxQty.
    /// </summary>
    private int _iAccumQty;
    /// <summary>
    /// One entry per card UID, holding the number of items assigned to that card. The add and
    /// remove paths keep it in step with _iAccumQty.
    /// </summary>
    List<SRNet.SValue_UID> _lstUsedItemByCard = new List<SRNet.SValue_UID>();
    FuncOnItemUsed _fnOnItemUsed;



    protected override void OnDestroy()
    {
        _cardScrollPanel = null;

        Label_AccumQty = null;
        Button_Use = null;
        Label_Button_Use = null;

        Util.ListDeleteAll(_lstCardInfo);
        Util.ListDeleteAll(_lstUsedItemByCard);
        _fnOnItemUsed = null;
        base.OnDestroy();
    }


    public override void InitObject()
    {
        _cardScrollPanel.InitScrollPanel(this);
        base.InitObject();
    }




    public void OpenUseToCardPopup(Info_Item.HaveItemInfo haveItem, FuncOnItemUsed fn)
    {
        // Only experience-up items are handled; any other type logs a warning and the popup stays
        // closed.
        if (!haveItem.CheckItemType(Info_Item.EITEM_TYPE.EXP_UP_ITEM)) {
            Debug.LogWarning("OpenUseToCardPopup() : 현재 경험치 물약만 지원!! 다른 것 추가해야하면 코드 전반 수정 필요하다!!");
            return;
        }

        SetActive(true);

        _nItemUID = haveItem.nUID;
        _iItemMaxQty = haveItem.Qty;
        _iItemConsumValue = haveItem.Consum_Value;
        _fnOnItemUsed = fn;

        // The callback is set first, so the reset immediately reports a total of 0 to it.
        ResetAccumQty();


        Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;

        // 필요한 정보를 얻는다.
        List<PlayerMyCharInfo> lstMyCard = infoMgr.Card.GetMyCardList();
        if (null != lstMyCard) {
            // 정렬을 한다. 정렬 기준 : 전투력(내림차순) > 성급(오름차순) > 카드이미지PID(내림차순)
            lstMyCard.Sort((_front, _back) => SRCardList_Order.SortMethod_Default(_front, _back, true));
        }

        // 조회에 필요한 기준레벨, 최대레벨을 구한다.
        int maxLevel;
        int maxExp;
        // Fetched once and passed to every CardInfo, so all previews clamp against the same
        // limits.
        infoMgr.User.GetMaxCharLevelAndExp(out maxLevel, out maxExp);

        _lstCardInfo.Clear();
        foreach (var card in lstMyCard) {
            // Cards already at the max experience cannot take more, so they are left out of the
            // list.
            if (card.iExp >= maxExp) continue;
            _lstCardInfo.Add( new CardInfo(card, maxExp, maxLevel));
        }

        _cardScrollPanel.SetData(_lstCardInfo.Count);
    }


    public void OnButtonCancel()
    {
        CloseUseToCardPopup(false);
    }


    public void OnButtonUse()
    {
        CloseUseToCardPopup(true);
    }


    private void CloseUseToCardPopup(bool bUseItem)
    {
        // With nothing assigned, neither a request nor a reset happens. Cancelling resets before
        // the callback is cleared, so the caller is told 0.
        if (_lstUsedItemByCard.Count > 0)
        {
            if (bUseItem)
            {
                SRNet.NetManager_GS.instance.Send_Req_Item_Use(_lstUsedItemByCard, _nItemUID);
            }
            else
            {
                ResetAccumQty();
            }
        
            _lstUsedItemByCard.Clear();
        }

        _cardScrollPanel.OnClosePanel();

        _fnOnItemUsed = null;

        SetActive(false);
    }


    /// <summary>
    /// 카드에 아이템 사용
    /// </summary>
    bool onItemUsedByCard(CardInfo cardInfo)
    {
        // Owned stock is checked before card capacity, and the total and the per-card list change
        // only when both checks pass.
        int nResultQty = _iAccumQty + 1;
        if( !(nResultQty <= _iItemMaxQty) )
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast24", 0.5f); // 보유 수량이 모자라서 선택할 수 없습니다.
            return false;
        }

        if( !cardInfo.AddExp(this._iItemConsumValue) )
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast25", 0.5f); // 더이상 사용할 수 없습니다.
            return false;
        }

        SetAccumQty(nResultQty);

        // The first use on a card adds an entry with a count of 1; later uses raise that entry's
        // count.
        int findIdx = _lstUsedItemByCard.FindIndex(item=>item.lTarget_UID == cardInfo.nUID);
        if (findIdx < 0)
        {
            SRNet.SValue_UID stSvalueUID = new SRNet.SValue_UID();
            stSvalueUID.iValue = 1;
            stSvalueUID.lTarget_UID = cardInfo.nUID;

            _lstUsedItemByCard.Add(stSvalueUID);
        }
        else
        {
            var temp = _lstUsedItemByCard[findIdx];
            ++temp.iValue;
            _lstUsedItemByCard[findIdx] = temp;
        }

        return true;
    }


    /// <summary>
    /// 카드에 사용한 아이템 제거
    /// </summary>
    bool onItemUnusedByCard(CardInfo cardInfo)
    {
        // The total and the list change only when the card actually gave back experience. An entry
        // whose count falls to 0 is removed, so the request lists only cards that have items.
        if (_iAccumQty <= 0) {
            return false;
        }

        bool bResultChange = cardInfo.DecExp(this._iItemConsumValue);
        if (bResultChange) {
            SetAccumQty(_iAccumQty - 1);

            int findIdx = _lstUsedItemByCard.FindIndex(item => item.lTarget_UID == cardInfo.nUID);
            if (findIdx >= 0) {
                var temp = _lstUsedItemByCard[findIdx];
                --temp.iValue;
                if (temp.iValue > 0) {
                    _lstUsedItemByCard[findIdx] = temp;
                }
                else {
                    _lstUsedItemByCard.RemoveAt(findIdx);
                }
            }
        }

        return bResultChange;
    }


    void ResetAccumQty()
    {
        _lstUsedItemByCard.Clear();
        SetAccumQty(0);
    }

    void SetAccumQty(int accumQty)
    {
        // A total of 0 shows an empty label, a disabled button and grey colours. Every call,
        // including resets, is reported to the callback when one is set.
        _iAccumQty = accumQty;

        string str;
        bool bEnableBtn;
        Color colBtn;
        {
            if (_iAccumQty > 0) {
                str = string.Format("x{0}", _iAccumQty);
                bEnableBtn = true;
                colBtn = Color.white;
            }
            else {
                str = string.Empty;
                bEnableBtn = false;
                colBtn = new Color(0.5f, 0.5f, 0.5f);
            }
        }

        Label_AccumQty.text = str;
        Button_Use.enabled = bEnableBtn;
        Button_Use.defaultColor = colBtn;
        Button_Use.hover = colBtn;
        Label_Button_Use.color = colBtn;

        if (_fnOnItemUsed != null) {
            _fnOnItemUsed(_iAccumQty);
        }
    }


    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        // Cells of another type, or indexes outside the list, are ignored. The two handlers are
        // passed in so every click in a cell goes through the stock and capacity checks.
        UI_Inventory_UseToChar comp = uiCell as UI_Inventory_UseToChar;
        if (null == comp) {
            return;
        }

        if (idxItem < 0 || idxItem >= _lstCardInfo.Count) {
            return;
        }

        var cardInfo = _lstCardInfo[idxItem];
        comp.SetCharInfo(cardInfo, onItemUsedByCard, onItemUnusedByCard);
    }

}
