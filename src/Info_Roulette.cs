using static Info_Item;
using System;
using System.Collections.Generic;

/// <summary>
/// Table of roulette gifts keyed by PID; each gift is offered only once the user's level reaches
/// its required level.
/// </summary>
public class Info_Roulette : InfoType
{
    public enum E_REWARD_RECV_TYPE
    {
        MAIL	= 0,	// 메일함으로 발송
        APPLY	= 1,	// 즉시 적용 (ex) 근성, 푸시캠페인 등..
    }

	[Serializable]
	public class RouletteGift_Master
	{
		public readonly int             iPID            = 0;
		public readonly int             iItemPID        = 0;
		public readonly string          strIconName     = string.Empty;
		public readonly E_REWARD_RECV_TYPE    recvType     = E_REWARD_RECV_TYPE.MAIL;	// 지급방식
		public readonly int             iRewardQty      = 0;						// 보상수량
		public readonly int             iRewardReqUserLevel = 0;					// 보상가능유저레벨
		[NonSerialized] private Master_Item _masterItemRef  = null;                 // 아이템 마스터 정보

        /// <summary>
        /// Resolved lazily on first read. If the item PID is not found the reference stays null and
        /// the lookup is retried on every later read.
        /// </summary>
        public Master_Item masterItem
        {
            get
            {
                validateItemMaster();
                return _masterItemRef;
            }
        }

        void validateItemMaster()
        {
            if (_masterItemRef == null)
                MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iItemPID, out _masterItemRef);
        }

        public string GetItemName()
        {
            Master_Item itemMaster = masterItem;
            // Falls back to an empty name when the item master cannot be resolved.
            return itemMaster == null ? string.Empty : itemMaster.GetItemName();
        }

        /// <summary>
        /// 메일함 전달 타입 ?
        /// </summary>
        /// <returns>메일함으로 전달 true</returns>
        public bool IsRecvTypeMail()
        {
            return recvType == E_REWARD_RECV_TYPE.MAIL;
        }
	}

    private const string c_Gift_Table = "Gift_Table";
    private Dictionary<int, RouletteGift_Master> _dicRouletteGift = null;

	public Info_Roulette() { }
    public override void Data_Init()
    {
		Load_Gift_Table();

        base.Data_Init();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref _dicRouletteGift);
    }

    void Load_Gift_Table()
    {
        _dicRouletteGift = this.LoadFile<Dictionary<int, RouletteGift_Master>>(c_Gift_Table);
    }

    public bool TryGetGiftMaster(int iPID, out RouletteGift_Master master)
    {
        return _dicRouletteGift.TryGetValue(iPID, out master);
    }









    /// <summary>
    /// Collects every gift whose iRewardReqUserLevel is at or below the current user level. Order
    /// follows dictionary enumeration order, not PID order.
    /// </summary>
    public List<RouletteGift_Master> GetGiftList()
    {
        List<RouletteGift_Master> listRoulette = new List<RouletteGift_Master>();
        int userLevel = MonoSingleton<Info_Manager>.instance.User.GetLevel();
        Dictionary<int, RouletteGift_Master>.Enumerator itr = _dicRouletteGift.GetEnumerator();
        while(itr.MoveNext())
        {
            RouletteGift_Master master = itr.Current.Value;
            if (userLevel >= master.iRewardReqUserLevel)
                listRoulette.Add(master);
        }
        return listRoulette;
    }

    /// <summary>
    /// 랜덤 룰렛 리스트 가져오기
    /// 클라이언트 연출을 위해 더미데이터를 활용할수 있다(서버로 부터 실제 받는 정보는 Roulette_PID and recvRet 이 전부), 
    /// </summary>
    /// <param name="cntReqDummy">룰렛연출에 사용할 리스트 갯수</param>
    /// <param name="masterForceSet">보내진 아이템을 강제적으로 지정 할때 전달(서버가 보내준 데이터를 표현하고자 할때)</param>
    public List<RouletteGift_Master> GetRandomGiftListForRouletteResult(int cntReqDummy, RouletteGift_Master masterForceSet = null)
    {
        // The forced gift is removed so it cannot also be drawn as a filler entry.
        List<RouletteGift_Master> listMaster = GetGiftList();
        if (masterForceSet != null)
        {
            //강제로 넣을 보상은 지워줌.(자기자신보호를 위함)
            int rmvIndex = listMaster.FindIndex(item => item == masterForceSet);
            if (rmvIndex >= 0)
                listMaster.RemoveAt(rmvIndex);
        }

        // 실제 룰렛에 돌아가는 아이템만으로 무작위로 리스트를 구성 하기에는 비쥬얼상 부족 하므로 추가한다.
        int listCnt = listMaster.Count;
        // Pads the pool to cntReqDummy by duplicating random existing entries. Each new copy can
        // itself be picked later. An empty pool is left empty.
        for ( ; listCnt > 0 && listCnt < cntReqDummy; ++listCnt)
        {
            int randDummy = SR_Global.Rand(listCnt);
            listMaster.Add(listMaster[randDummy]);
        }

        //완성본 m_cntRouletteImg_Req 개수의 룰렛 리스트 완성!.
        List<RouletteGift_Master> listRoulette = new List<RouletteGift_Master>();
        // Draws cntReqDummy entries without replacement, so the result is a shuffle of the padded
        // pool. Example: a pool of 3 with a request of 8 is padded to 8, then all 8 are drawn in
        // random order.
        for(; cntReqDummy > 0 && listCnt > 0; --cntReqDummy)
        {
            int randDummy = SR_Global.Rand(listCnt);
            listRoulette.Add(listMaster[randDummy]);
            listMaster.RemoveAt(randDummy);
            --listCnt;
        }

        return listRoulette;
    }

	/// <summary>
	/// If iGiftPID is unknown, recvGiftMaster comes back null and the reel is built without forcing
	/// an entry.
	/// </summary>
	public List<RouletteGift_Master> GetGiftListForRouletteResult(int cntReqDummyDummy, int iGiftPID, out RouletteGift_Master recvGiftMaster)
	{
		RouletteGift_Master masterForceSet = TryGetGiftMaster(iGiftPID, out recvGiftMaster) ? recvGiftMaster : null;
		return GetRandomGiftListForRouletteResult(cntReqDummyDummy, masterForceSet);
	}
}
