///-------------------------------------------------
/// 아이템 보상연출에 사용되는 데이터 정의 파일
/// 작성일 : 2015.02.02
///-------------------------------------------------
using System.Collections.Generic;
using System.Linq;
using SRNet;

/// <summary>
/// 보상아이템에 대한 정보입니다.
/// </summary>
public class RewardItemData
{
    public readonly int iPID;            // 보상아이템 번호
    public readonly int iDeltaQty;       // 변화량
    public readonly int iRealDeltaQty;       // 변화량
    public readonly bool bGetCardFromItem = false;
    public readonly byte byEvolution;

    /// <summary>
    /// A negative realDeltaQty means no real amount was given and the nominal delta is used
    /// instead.
    /// </summary>
    public RewardItemData(SItem item, int realDeltaQty)
    {
        iPID = item.iPID;
        iDeltaQty = item.iDeltaQty;
        iRealDeltaQty = (realDeltaQty < 0) ? iDeltaQty : realDeltaQty;
        bGetCardFromItem = (item.byGetCard == 0) ? false : true;
        byEvolution = 0;
    }

    public RewardItemData(SCard card)
    {
        iPID = card.iChar_PID;
        iDeltaQty = iRealDeltaQty = 0;
        bGetCardFromItem = false;
        byEvolution = card.byEvolution;
    }

    public RewardItemData(PlayerMyCharInfo card)
    {
        iPID = card.iCard_PID;
        iDeltaQty = iRealDeltaQty = 0;
        bGetCardFromItem = false;
        byEvolution = card.byEvolution;
    }

    /// <summary>
    /// An item with a positive delta can also count as a card when bGetCardFromItem is set; card
    /// entries have zero delta.
    /// </summary>
    public bool IsItem { get { return (iDeltaQty > 0); } }
    public bool IsCard { get { return bGetCardFromItem || (iDeltaQty <= 0); } }
}

/// <summary>
/// 네트워크로부터 받은 보상데이터들을 연출하기 쉽게 정리하는 클래스입니다.
/// </summary>
public class RewardItemDataPack
{
    /// <summary>
    /// 네트워크로부터 받은 데이터들을 넘겨받아 생성합니다.
    /// </summary>
    public static RewardItemDataPack Create(List<SItem> lstItem, Queue<int> queRealDeltaQty, List<SCard> lstCard)
    {
        int iItemCount = (lstItem == null) ? 0 : lstItem.Count;
        int iCardCount = (lstCard == null) ? 0 : lstCard.Count;
        // Returns null when there is neither an item nor a card, so callers must check for null.
        return (iItemCount + iCardCount > 0) ? new RewardItemDataPack(lstItem, queRealDeltaQty, lstCard) : null;
    }

    /// <summary>
    /// 네트워크로부터 받은 데이터들을 넘겨받아 생성합니다. (카드데이터 제외)
    /// </summary>
    public static RewardItemDataPack Create(List<SItem> lstItem, Queue<int> queRealDeltaQty)
    {
        return Create(lstItem, queRealDeltaQty, null);
    }

    /// <summary>
    /// 네트워크로부터 받은 카드데이스들을 넘겨받아 생성합니다;
    /// </summary>
    public static RewardItemDataPack Create(List<SCard> lstCard)
    {
        return Create(null, null, lstCard);
    }

    public static RewardItemDataPack Create(List<PlayerMyCharInfo> lstCard)
    {
        // A null list throws here, unlike the other Create overloads.
        if (lstCard.Count > 0)
        {
            return new RewardItemDataPack(lstCard);
        }

        return null;
    }

    public static RewardItemDataPack Create(PlayerMyCharInfo sCardInfo)
    {
        return new RewardItemDataPack(sCardInfo);
    }

    /// <summary>
    /// 모든 획득 아이템데이터를 리턴
    /// </summary>
    public int Count
    {
        get { return _lstRewardItem.Count; }
    }

    /// <summary>
    /// Pop특성에 의해 카드 획득데이터만 저장해놓은 큐가 비었는가?
    /// </summary>
    public bool IsCardQueEmpty
    {
        get { return (_queCard.Count == 0); }
    }

    /// <summary>
    /// 인덱스로 획득데이터에 접근합니다.
    /// </summary>
    public RewardItemData this[int index]
    {
        // Indexes at or past Count return null; a negative index throws.
        get { return (index < Count) ? _lstRewardItem[index] : null; }
    }

    /// <summary>
    /// 획득 아이템 데이터만 모아놓은 큐를 꺼냅니다.
    /// </summary>
    public void PeekCardQueue(out Queue<RewardItemData> que)
    {
        // Hands over the current queue and starts an empty one, so each card is given out only
        // once.
        que = _queCard;
        _queCard = new Queue<RewardItemData>();
    }

    /// <summary>
    /// 획득 골드
    /// </summary>
    public int Gold
    {
        get { return _iGold;}
    }

    /// <summary>
    /// 획득데이터를 추가합니다.
    /// </summary>
    public void AddData(RewardItemData data)
    {
        _lstRewardItem.Add(data);

        // Cards are kept in both the list and the queue.
        if (data.IsCard)
            _queCard.Enqueue(data);
    }

    /// <summary>
    /// 골드 획득량만 증가시킵니다. (실제 획득 리스트에 골드정보는 추가하지 않고 있음;)
    /// </summary>
    public void AddGold(int iAddGold)
    {
        // Gold is only summed and never becomes a list entry, so Count leaves it out.
        _iGold += iAddGold;
    }

    /// <summary>
    /// 획득정보를 정리합니다.
    /// </summary>
    public void Release()
    {
        _lstRewardItem.Clear();
        // The pack cannot be used after Release; later calls on it throw.
        _lstRewardItem = null;
        _queCard.Clear();
        _queCard = null;
    }

    /// <summary>
    /// 획득아이템 정보를 랜덤하게 셔플링합니다.
    /// </summary>
    public void Shuffle()
    {
        Util.Shuffle(_lstRewardItem);
    }
    
#region "SPECIAL METHOD";

    /// <summary>
    /// 보유한 획득데이터중 카드뽑기에서 얻어진 데이터가 있는가?
    /// </summary>
    public bool ContainFromCard_SummonStone()
    {
        return (_lstRewardItem.FindIndex(item => { return item.bGetCardFromItem; }) != -1);
    }

    /// <summary>
    /// 보유한 획들데이터중 카드뽑기에서 얻어진 데이터를 꺼냅니다. 꺼내진 데이터들은 원본에서 제거됩니다.
    /// </summary>
    public void PeekRewardItem_FromCard(out List<RewardItemData> lst)
    {
        lst = _lstRewardItem.FindAll(item => { return item.bGetCardFromItem; });
        // Found entries are removed from the list but stay in the card queue.
        _lstRewardItem.RemoveAll(item => { return item.bGetCardFromItem; });
    }

#endregion

#region "PRIVATE";

    public RewardItemDataPack()
    {
    }

    private RewardItemDataPack(List<SItem> lstItem, Queue<int> queRealDeltaQty, List<SCard> lstCard)
    {        
        // 보상 아이템 받아옴
        if (lstItem != null)
        {
            foreach (SItem item in lstItem)
            {
                // Real amounts are matched to items in order; once the queue runs out, the rest
                // use -1.
                int iRealDeltaQty = (queRealDeltaQty == null || queRealDeltaQty.Count == 0) ? -1 : queRealDeltaQty.Dequeue();
                AddData(new RewardItemData(item, iRealDeltaQty));
            }
        }

        // 보상 칙오드 받아옴
        if (lstCard != null)
        {
            foreach (SCard card in lstCard)
            {
                AddData(new RewardItemData(card));
            }
        }
    }

    private RewardItemDataPack(List<PlayerMyCharInfo> lstCard)
    {
        foreach (var card in lstCard)
        {
            AddData(new RewardItemData(card));
        }
    }

    private RewardItemDataPack(PlayerMyCharInfo sCardInfo)
    {
        AddData(new RewardItemData(sCardInfo));
    }

    int _iGold;

    /// <summary>
    /// 네트워크로부터 받은 보상데이터
    /// </summary>
    List<RewardItemData> _lstRewardItem = new List<RewardItemData>();

    /// <summary>
    /// 획득 보상중 카드에 대한 데이터만 저장되는 큐입니다. (pop특성 존재)
    /// </summary>
    Queue<RewardItemData> _queCard = new Queue<RewardItemData>();

#endregion
}
