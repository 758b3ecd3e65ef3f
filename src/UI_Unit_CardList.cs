/*
 * Builds the unit card list screen. Owned cards and the master-data cards the player lacks are
 * split into four source lists, each list is sorted by the current sort key, and the lists are
 * concatenated into lstShowCard according to the card filter. Attribute filters then remove
 * entries that do not match. The scroll panel reads lstShowCard through SetCellData, so any change
 * must be followed by SetData or RefreshData with the new count. Filter choices live in static
 * fields shared by all instances, and the steps must run as sort, concatenate, filter, because
 * sorting touches only the source lists.
 */
using UnityEngine;
using System.Collections.Generic;


public class UI_Unit_CardList : CachingMonoBehaviour, IScrollCellDataLinker
{
	public enum ECARD_FILTER : byte
	{
		ALL = 0,
		HAVE,
		NOTHAVE,
		END
	}

	public enum EORDER_FILTER : byte
	{
		ASCENDING = 0,
		DESCENDIGN,
		END
	}

	public enum ESORT_FILTER : byte
	{
		LEVEL = 0,
		GRADE,
		EVOLUTION,
		COST,
		BATTLEVALUE,
		ATK,
		MAGATK,
		DEF,
		MAGDEF
	}

	//monster info for Unit_List
	public class UnitCard_Info
	{
		/// <summary>
		/// Wraps an owned card; iSummonStone_NeedQTY is read after cardInfo is set because
		/// masterCharInfo goes through cardInfo.
		/// </summary>
		public UnitCard_Info(PlayerMyCharInfo haveCard_NotAllowNull)
		{
			iPID = haveCard_NotAllowNull.iCard_PID;

			bHave = true;
			cardInfo = haveCard_NotAllowNull;
			
			iSummonStone_NeedQTY = masterCharInfo.GetNeedSummonItemQty();
		}

		/// <summary>
		/// Looks up master data by PID; whatever the lookup leaves in master_Char, including null,
		/// is handled by initByMasterChar.
		/// </summary>
		public UnitCard_Info(int iCardPID)
		{
			Info_Char.Master_Char master_Char;
			MonoSingleton<Info_Manager>.instance.Char.TryGetCharData( iCardPID, out master_Char );

			initByMasterChar(master_Char);
		}

		public UnitCard_Info(Info_Char.Master_Char info)
		{
			initByMasterChar(info);
		}

		public int iPID { get; private set; }
		public bool bHave { get; private set; }

		public PlayerMyCharInfo cardInfo { get; private set; }
		/// <summary>
		/// Reads through cardInfo, so it is only usable once a constructor has set cardInfo.
		/// </summary>
		public Info_Char.Master_Char masterCharInfo { get { return cardInfo.charMasterRef; } }

		public int iSummonStone_PID
		{
			get {return masterCharInfo.iSummonStone_PID;}
		}
		public int iSummonStone_NeedQTY { get; private set; }

		public int iCost
		{
			get { return masterCharInfo.Cost; }
		}

		/// <summary>
		/// Sets up a not-owned entry with bHave false; a null master record becomes PID 0 with a
		/// zero need quantity and a fresh empty Master_Char, so CreateMyCharNotYet always receives
		/// a non-null record.
		/// </summary>
		private void initByMasterChar(Info_Char.Master_Char info)
		{
			bHave = false;

			if( info != null )
			{
				iPID = info.PID;

				iSummonStone_NeedQTY = info.GetNeedSummonItemQty();
			}
			else
			{
				iPID = 0;
				info = new Info_Char.Master_Char();

				iSummonStone_NeedQTY = 0;
			}

			cardInfo = PlayerMyCharInfo.CreateMyCharNotYet( info );
		}

		/// <summary>
		/// Returns 0 when cardInfo is null, otherwise the UID held by the owned or placeholder
		/// card.
		/// </summary>
		public long GetUID()
		{
			return cardInfo == null ? 0 : cardInfo.nCard_UID;
		}
	};


	// 싱글톤 처럼 작동 하도록 구현.
	static private UI_Unit_CardList				script_CardList;

// Sort_Card
	// 각종 모브 정보
	[SerializeField] private GameObject		Position_Filter;
	/// <summary>
	/// SetCardList hides both filter objects under every card filter value it handles.
	/// </summary>
	[SerializeField] private GameObject		Race_Filter;

	// Have Card
	private List<UI_Unit_CardList.UnitCard_Info> lstHaveCard = new List<UnitCard_Info>();

	// Not Have Card
	private List<UI_Unit_CardList.UnitCard_Info> lstSummoner = new List<UnitCard_Info>();
	/// <summary>
	/// Holds lacked cards that cannot be summoned yet; lacked cards that pass CheckSummonable go to
	/// lstSummonableCard instead.
	/// </summary>
	private List<UI_Unit_CardList.UnitCard_Info> lstNotHaveCard = new List<UnitCard_Info>();
	
	[SerializeField] private List<UIFilter>		lstFilter = new List<UIFilter>();	//필터 버튼
	private List<UI_Unit_CardList.UnitCard_Info> lstSummonableCard = new List<UnitCard_Info>();

	private List<UnitCard_Info>		lstShowCard = new List<UnitCard_Info>();	//보여질 카드 리스트

	// 필터 처리용 칼럼
	static private ECARD_FILTER				eNowCard_Filter;	// 필터에서 선택되어있는 카드 타입
	static private Def.E_ATTRIBUTE			eNowColor_Filter;	// 필터에서 선택된 카드 색
	static private Info_Char.E_RARITY_TYPE	eNowRarity_Filter;	// 필터에서 선택된 카드 레어도
	static private Info_Char.E_ATTACK_TYPE	eNowPosition_Filter;// 필터에서 선택된 카드 포지션
	static private Info_Char.E_TRIBE		eNowRace_Filter;	// 필터에서 선택된 카드 종족
	static private EORDER_FILTER			eNowOrder_Filter;	// 오름차순과 내림차순
	static private ESORT_FILTER				eNowSort_Filter;	// 정렬 방식

	[SerializeField] UILabel				_uiLabelOwnCardCount;
	[SerializeField] UILabel				_uiLabelTotalCardCount;
	[SerializeField] private UIScrollPanel _unitScrollPanel;

	static private Dictionary<string, int> bil;

	/// <summary>
	/// Returns the last instance whose Awake ran, or null after its OnDestroy.
	/// </summary>
	static public UI_Unit_CardList GetScript() { return script_CardList; }

	/// <summary>
	/// Registers the instance and binds the scroll panel to this object as its cell data source. It
	/// then calls InitFilter(0) on each filter button and copies that button's iLastSelectKey into
	/// the static filter fields through SetFilterData.
	/// </summary>
	private void Awake()
	{
		script_CardList = this;

		_unitScrollPanel.InitScrollPanel(this);

		for (int i = 0; i < lstFilter.Count; i++)
		{
			lstFilter[i].InitFilter(0);

			SetFilterData(lstFilter[i]);
		}
	}

	protected override void OnDestroy()
	{
		script_CardList			= null;

		Position_Filter			= null;			//오브젝트 타입 제거
		Race_Filter				= null;

		_uiLabelOwnCardCount	= null;
		_uiLabelTotalCardCount	= null;

		_unitScrollPanel		= null;

		// 캐릭터 리스트 제거.
		Util.ListDeleteAll(lstHaveCard);
		Util.ListDeleteAll(lstSummoner);
		Util.ListDeleteAll(lstNotHaveCard);
		Util.ListDeleteAll(lstSummonableCard);
		Util.ListDeleteAll(lstFilter);
		Util.ListDeleteAll(lstShowCard);

		base.OnDestroy();
	}

	//UI_Unit_CardList를 화면에 보이게 하고 카드 리스트를 세팅 해줌.
	public void OpenCardList(bool bNeedToRestoreUI)
	{
		SetActive(true);

		InitCardTypeList();
		SetCardData(bNeedToRestoreUI);
	}

	public void ClosePopups()
	{
		if (_unitScrollPanel != null)
			_unitScrollPanel.OnClosePanel();
	}

	/// <summary>
	/// Each owned card goes to lstHaveCard when Info_Char.IsUnitPID accepts its PID and to
	/// lstSummoner otherwise. Each record from GetNotHaveCardPIDs goes to lstSummonableCard when
	/// CheckSummonable holds and to lstNotHaveCard otherwise. lstShowCard is left untouched, so
	/// SetCardList must run afterwards.
	/// </summary>
	public void InitCardTypeList()
	{
		lstHaveCard.Clear();
		lstSummoner.Clear();
		lstNotHaveCard.Clear();
		lstSummonableCard.Clear();

		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;

		
		//카드/소환수 분류
		var vecMyCard = infoMgr.Card.GetMyCardList();
		
		foreach(PlayerMyCharInfo model in vecMyCard)
		{
			int pid = model.iCard_PID;

			UnitCard_Info tmp = new UnitCard_Info( model );

			if (Info_Char.IsUnitPID(pid))
			{
				lstHaveCard.Add(tmp);
			}
			else
			{
				lstSummoner.Add(tmp);
			}
		}

		//보유, 소환가능, 미소환 리스트 분류

		var vecNotHaveCard = infoMgr.Char.GetNotHaveCardPIDs();

		foreach (Info_Char.Master_Char model in vecNotHaveCard)
		{
			UnitCard_Info tmp = new UnitCard_Info( model );
			
			// 소환 가능
			if (model.CheckSummonable())
			{
				lstSummonableCard.Add(tmp);
			}
			else
			{
				lstNotHaveCard.Add(tmp);
			}
		}
	}

	//분류에 따른 보여질 카드리스트 분류
	public void SetCardList()
	{
		lstShowCard.Clear();
		lstShowCard = new List<UnitCard_Info>();

		switch (eNowCard_Filter)
		{
			case ECARD_FILTER.ALL:
				lstShowCard.AddRange(lstSummonableCard);
				lstShowCard.AddRange(lstSummoner);
				lstShowCard.AddRange(lstHaveCard);
				lstShowCard.AddRange(lstNotHaveCard);
				Position_Filter.SetActive(false);
				Race_Filter.SetActive(false);
				break;

			case ECARD_FILTER.HAVE:
				lstShowCard.AddRange(lstSummonableCard);
				lstShowCard.AddRange(lstSummoner);
				lstShowCard.AddRange(lstHaveCard);
				Position_Filter.SetActive(false);
				Race_Filter.SetActive(false);
				break;

			case ECARD_FILTER.NOTHAVE:
				lstShowCard.AddRange(lstSummonableCard);
				lstShowCard.AddRange(lstNotHaveCard);
				Position_Filter.SetActive(false);
				Race_Filter.SetActive(false);
				break;
		}
	}


	//타입별 필터 적용
	public void SetTypeFilter()
	{
		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;

		if (eNowColor_Filter != Def.E_ATTRIBUTE.NONE)
		{
			//컬러
			lstShowCard.RemoveAll(item => infoMgr.Char.CheckColor(item.iPID, eNowColor_Filter) == false);
		}

		if (eNowRarity_Filter != Info_Char.E_RARITY_TYPE.NONE)
		{
			//레어도
			lstShowCard.RemoveAll(item => infoMgr.Char.CheckRarityType(item.iPID, eNowRarity_Filter) == false);
		}

		if (eNowPosition_Filter != Info_Char.E_ATTACK_TYPE.NONE)
		{
			//포지션
			lstShowCard.RemoveAll(item => infoMgr.Char.CheckAtkType(item.iPID, eNowPosition_Filter) == false);
		}

		if (eNowRace_Filter != Info_Char.E_TRIBE.NONE)
		{
			//종족
			lstShowCard.RemoveAll(item => infoMgr.Char.CheckMainType(item.iPID, eNowRace_Filter) == false);
		}
	}

	
	//정렬 필터 적용, 정렬 불가능한 유닛들, 빈슬롯은 여기서 걸러냄
	public void SetSortFilter()
	{
		lstHaveCard.Sort(SortCardList);
		
		lstSummoner.Sort(SortCardList);
			
		lstNotHaveCard.Sort(SortCardList);
		
		lstSummonableCard.Sort(SortCardList);
	}

	// 카드 리스트 정렬. 추가적인 정렬 키 작업은 아래 스위치 문에
	// front, back을 둘다 소환불가 or 빈슬롯이거나 동일한 키의 카드 비교는
	// 그리드 정렬 기준을 따른다.
	private int SortCardList(UI_Unit_CardList.UnitCard_Info _front, UI_Unit_CardList.UnitCard_Info _back)
	{
		int isASC = 1;
		int isDES = -1;

		if (eNowOrder_Filter == EORDER_FILTER.ASCENDING)
		{
			isASC *= -1;
			isDES *= -1;
		}

		// The same PID compares equal without any lookups.
		if( _front.iPID == _back.iPID )
		{
			return 0;
		}

		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;

		switch (eNowSort_Filter)
		{
		case UI_Unit_CardList.ESORT_FILTER.BATTLEVALUE:
				// Two not-owned cards compare equal on battle value and skip the remaining
				// tie-breaks.
				if ((_front.bHave == false) && (_back.bHave == false))
				{
					return 0;
				}

				PlayerMyCharInfo myChar1 = _front.cardInfo;
				PlayerMyCharInfo myChar2 = _back.cardInfo;
				float iFrontBattle = myChar1.Calc_BattlePower_Card();
				float iBackBattle = myChar2.Calc_BattlePower_Card();
				
				// 전투력별 정렬
				if (iFrontBattle > iBackBattle) return isDES;
				if (iFrontBattle < iBackBattle) return isASC;

				// 전투력이 같다면 소환석 보유율별 정렬
				{
					int iFrontSummonStoneCount = infoMgr.Item.GetHaveItemQty(_front.iSummonStone_PID);
					int iFrontSummonStoneTotal = _front.iSummonStone_NeedQTY;
					// This is float division, so a need quantity of 0 gives infinity, or NaN when
					// nothing is held; NaN fails both comparisons below and falls through to the
					// base order. Example: 30 of 60 stones gives 0.5, which ranks above 10 of 40
					// (0.25) in descending order.
					float iFrontHaveRatio = (float)(iFrontSummonStoneCount) / (float)(iFrontSummonStoneTotal);

					int iBackSummonStoneCount = infoMgr.Item.GetHaveItemQty(_back.iSummonStone_PID);
					int iBackSummonStoneTotal = _back.iSummonStone_NeedQTY;
					float iBackHaveRatio = (float)(iBackSummonStoneCount) / (float)(iBackSummonStoneTotal);

					if (iFrontHaveRatio > iBackHaveRatio) return isDES;
					if (iFrontHaveRatio < iBackHaveRatio) return isASC;
				}

				// 소환석 보유율 같다면 기본 정렬 기준으로
				return SRCardList_Order.SortMethod_UnitPanel( _front.masterCharInfo, _back.masterCharInfo, true, true );
		case ESORT_FILTER.COST:
				int iFrontCost = _front.iCost;
				int iBackCost = _back.iCost;

				// 소환가능 코스트별 정렬
				if (iFrontCost > iBackCost) return isDES;
				if (iFrontCost < iBackCost) return isASC;

				// 코스트가 같다면 소환석 보유율별 정렬
				{
					int iFrontSummonStoneCount = infoMgr.Item.GetHaveItemQty(_front.iSummonStone_PID);
					int iFrontSummonStoneTotal = _front.iSummonStone_NeedQTY;
					float iFrontHaveRatio = (float)(iFrontSummonStoneCount) / (float)(iFrontSummonStoneTotal);

					int iBackSummonStoneCount = infoMgr.Item.GetHaveItemQty(_back.iSummonStone_PID);
					int iBackSummonStoneTotal = _back.iSummonStone_NeedQTY;
					float iBackHaveRatio = (float)(iBackSummonStoneCount) / (float)(iBackSummonStoneTotal);

					if (iFrontHaveRatio > iBackHaveRatio) return isDES;
					if (iFrontHaveRatio < iBackHaveRatio) return isASC;
				}

				// 소환석 보유율 같다면 기본 정렬 기준으로
				return SRCardList_Order.SortMethod_UnitPanel( _front.masterCharInfo, _back.masterCharInfo, true, false );
		case ESORT_FILTER.GRADE:
				int iFrontGrd = _front.cardInfo.byEnhance;
				int iBackGrd = _back.cardInfo.byEnhance;
				
				// 등급별 정렬
				if (iFrontGrd > iBackGrd) return isDES;
				if (iFrontGrd < iBackGrd) return isASC;
				
				// 등급이 같다면 소환석 보유율별 정렬
				{
					int iFrontSummonStoneCount = infoMgr.Item.GetHaveItemQty(_front.iSummonStone_PID);
					int iFrontSummonStoneTotal = _front.iSummonStone_NeedQTY;
					float iFrontHaveRatio = (float)(iFrontSummonStoneCount) / (float)(iFrontSummonStoneTotal);
					
					int iBackSummonStoneCount = infoMgr.Item.GetHaveItemQty(_back.iSummonStone_PID);
					int iBackSummonStoneTotal = _back.iSummonStone_NeedQTY;
					float iBackHaveRatio = (float)(iBackSummonStoneCount) / (float)(iBackSummonStoneTotal);
					
					if (iFrontHaveRatio > iBackHaveRatio) return isDES;
					if (iFrontHaveRatio < iBackHaveRatio) return isASC;
				}

				// 소환석 보유율 같다면 기본 정렬 기준으로
				return SRCardList_Order.SortMethod_UnitPanel( _front.masterCharInfo, _back.masterCharInfo, true, true );
		case ESORT_FILTER.EVOLUTION:
				int iFrontEvo = _front.cardInfo.byEvolution;
				int iBackEvo = _back.cardInfo.byEvolution;
				
				// 진화단계별 정렬
				if (iFrontEvo > iBackEvo) return isDES;
				if (iFrontEvo < iBackEvo) return isASC;
				
				// 진화단계가 같다면 소환석 보유율별 정렬
				{
					int iFrontSummonStoneCount = infoMgr.Item.GetHaveItemQty(_front.iSummonStone_PID);
					int iFrontSummonStoneTotal = _front.iSummonStone_NeedQTY;
					float iFrontHaveRatio = (float)(iFrontSummonStoneCount) / (float)(iFrontSummonStoneTotal);
					
					int iBackSummonStoneCount = infoMgr.Item.GetHaveItemQty(_back.iSummonStone_PID);
					int iBackSummonStoneTotal = _back.iSummonStone_NeedQTY;
					float iBackHaveRatio = (float)(iBackSummonStoneCount) / (float)(iBackSummonStoneTotal);
					
					if (iFrontHaveRatio > iBackHaveRatio) return isDES;
					if (iFrontHaveRatio < iBackHaveRatio) return isASC;
				}

				// 소환석 보유율 같다면 기본 정렬 기준으로
				return SRCardList_Order.SortMethod_UnitPanel( _front.masterCharInfo, _back.masterCharInfo, true, true );
		case ESORT_FILTER.LEVEL:
				int iFrontExp = _front.cardInfo.iExp;
				int iBackExp = _back.cardInfo.iExp;
				
				// 경험치별 정렬
				if (iFrontExp > iBackExp) return isDES;
				if (iFrontExp < iBackExp) return isASC;
				
				// 경험치가 같다면 소환석 보유율별 정렬
				{
					int iFrontSummonStoneCount = infoMgr.Item.GetHaveItemQty(_front.iSummonStone_PID);
					int iFrontSummonStoneTotal = _front.iSummonStone_NeedQTY;
					float iFrontHaveRatio = (float)(iFrontSummonStoneCount) / (float)(iFrontSummonStoneTotal);
					
					int iBackSummonStoneCount = infoMgr.Item.GetHaveItemQty(_back.iSummonStone_PID);
					int iBackSummonStoneTotal = _back.iSummonStone_NeedQTY;
					float iBackHaveRatio = (float)(iBackSummonStoneCount) / (float)(iBackSummonStoneTotal);
					
					if (iFrontHaveRatio > iBackHaveRatio) return isDES;
					if (iFrontHaveRatio < iBackHaveRatio) return isASC;
				}

				// 소환석 보유율 같다면 기본 정렬 기준으로
				return SRCardList_Order.SortMethod_UnitPanel( _front.masterCharInfo, _back.masterCharInfo, true, true );
		case ESORT_FILTER.ATK:
		case ESORT_FILTER.MAGATK:
		case ESORT_FILTER.DEF:
		case ESORT_FILTER.MAGDEF:
				// All four stat keys share this branch, and not-owned pairs compare equal here, as
				// they do under BATTLEVALUE.
				if ( ( _front.bHave == false ) && ( _back.bHave == false ) )
				{
					return 0;
				}

				Info_Stat.ECHAR_STAT_TYPE statType;

				// Maps the sort key to a stat type; MAGDEF is the remaining case.
				if (eNowSort_Filter == ESORT_FILTER.ATK)
				{
					statType = Info_Stat.ECHAR_STAT_TYPE.ATK;
				}
				else if (eNowSort_Filter == ESORT_FILTER.MAGATK)
				{
					statType = Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK;
				}
				else if (eNowSort_Filter == ESORT_FILTER.DEF)
				{
					statType = Info_Stat.ECHAR_STAT_TYPE.DEF;
				}
				else
				{
					statType = Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF;
				}

				PlayerMyCharInfo myChar3 = _front.cardInfo;
				PlayerMyCharInfo myChar4 = _back.cardInfo;
				float fFrontStat = myChar3.GetCharStat(statType);
				float fBackStat = myChar4.GetCharStat(statType);
				
				// 스탯 별 정렬
				if (fFrontStat > fBackStat) return isDES;
				if (fFrontStat < fBackStat) return isASC;
				
				// 스탯이 같다면 소환석 보유율별 정렬
				{
					int iFrontSummonStoneCount = infoMgr.Item.GetHaveItemQty(_front.iSummonStone_PID);
					int iFrontSummonStoneTotal = _front.iSummonStone_NeedQTY;
					float iFrontHaveRatio = (float)(iFrontSummonStoneCount) / (float)(iFrontSummonStoneTotal);
					
					int iBackSummonStoneCount = infoMgr.Item.GetHaveItemQty(_back.iSummonStone_PID);
					int iBackSummonStoneTotal = _back.iSummonStone_NeedQTY;
					float iBackHaveRatio = (float)(iBackSummonStoneCount) / (float)(iBackSummonStoneTotal);
					
					if (iFrontHaveRatio > iBackHaveRatio) return isDES;
					if (iFrontHaveRatio < iBackHaveRatio) return isASC;
				}

				// 소환석 보유율 같다면 기본 정렬 기준으로
				return SRCardList_Order.SortMethod_UnitPanel( _front.masterCharInfo, _back.masterCharInfo, true, true );
		}

		// Reached for any sort value without a case, leaving the order to List.Sort.
		return 0;
	}

	//필터버튼 클릭
	public void OnClickFilter(UIFilter gFilterItem)
	{
		SetFilterData(gFilterItem);

		SetCardData();
	}

	//필터 변수 변경
	private void SetFilterData(UIFilter gFilterItem)
	{
		string _strName = gFilterItem.name.Replace("Filter_", string.Empty);

		switch (_strName)
		{
		case "Card":
			if (eNowCard_Filter == (ECARD_FILTER)(byte)gFilterItem.iLastSelectKey) return;
			eNowCard_Filter = (ECARD_FILTER)(byte)gFilterItem.iLastSelectKey;
			break;

		case "Color":
			if (eNowColor_Filter == (Def.E_ATTRIBUTE)gFilterItem.iLastSelectKey) return;
			eNowColor_Filter = (Def.E_ATTRIBUTE)gFilterItem.iLastSelectKey;
			break;

		case "Rarity":
			if (eNowRarity_Filter == (Info_Char.E_RARITY_TYPE)(byte)gFilterItem.iLastSelectKey) return;
			eNowRarity_Filter = (Info_Char.E_RARITY_TYPE)(byte)gFilterItem.iLastSelectKey;
			break;

			// 포지션
		case "Position":
			if (eNowPosition_Filter == (Info_Char.E_ATTACK_TYPE)gFilterItem.iLastSelectKey) return;
			eNowPosition_Filter = (Info_Char.E_ATTACK_TYPE)gFilterItem.iLastSelectKey;
			break;

			// 종족
		case "Race":
			if (eNowRace_Filter == (Info_Char.E_TRIBE)gFilterItem.iLastSelectKey) return;
			eNowRace_Filter = (Info_Char.E_TRIBE)gFilterItem.iLastSelectKey;
			break;

			//정렬
		case "Order":
			if (eNowOrder_Filter == (EORDER_FILTER)(byte)gFilterItem.iLastSelectKey) return;
			eNowOrder_Filter = (EORDER_FILTER)(byte)gFilterItem.iLastSelectKey;
			break;

		case "Sort":
			if (eNowSort_Filter == (ESORT_FILTER)(byte)gFilterItem.iLastSelectKey) return;
			eNowSort_Filter = (ESORT_FILTER)(byte)gFilterItem.iLastSelectKey;
			break;
		}
	}

	// 리스트 로드
	private void SetCardData( bool bNeedToRestoreUI = false )
	{
		// Reuses the cached source lists unless lstHaveCard is empty, so a player with no owned
		// unit cards rebuilds them on every call.
		if (lstHaveCard.Count == 0)
		{
			InitCardTypeList();
		}
		
		// 정렬 . 리스트
		SetSortFilter();
		
		// 견렬 리스트를 그대로 카드리스트에 가져옴
		// ECARD_FILTER ALL , HAVE , NONE과 비교
		SetCardList();
		
		// 타입 정렬
		// 컬러 , 레어도 , 포지션 , 종족 등의 분류
		SetTypeFilter();

		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;

		_uiLabelOwnCardCount.text = infoMgr.Card.GetCardCount().ToString();
		_uiLabelTotalCardCount.text = infoMgr.Char.GetUserCharCount().ToString();

		if (_unitScrollPanel != null)
		{
			// iIndex is the cell the scroll panel jumps to, and it stays 0 when no navigation
			// condition applies.
			int iIndex = 0;
			Info_NavigationData.ECONDITION_LOBBY_TYPE eCondition = Info_NavigationData.ECONDITION_LOBBY_TYPE.NONE;

			// 장비 소지 가능한 유닛으로 네비
			if (LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_EQUIP_ABLE_CARDLIST))
			{
				iIndex = FindItemEquipAbleCardIndex();
				// A result of -1 keeps eCondition at NONE but is still passed to SetData.
				if (iIndex != -1)
					eCondition = Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_EQUIP_ABLE_CARDLIST;
			}
			// 스킬업 가능한 유닛으로 네비 - 소환수로 시작함
			else if (LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.CHAR_SKILL_UP))
			{
				// Under ALL and HAVE the summonable cards lead lstShowCard, so their count is the
				// index of the first entry after them.
				iIndex = lstSummonableCard.Count;
				eCondition = Info_NavigationData.ECONDITION_LOBBY_TYPE.CHAR_SKILL_UP;
			}
			// 경험치 포션 사용 가능한 유닛으로 네비
			else if( LobbyNaviSystem.current.CheckCurNaviCondition( Info_NavigationData.ECONDITION_LOBBY_TYPE.EXP_POTION_USE_ABLE_CARDLIST ) )
			{
				// Unlike the equip case, this condition is raised even when no card qualifies and
				// the index is -1.
				iIndex = FindExpPotionUsableCardIndex();
				eCondition = Info_NavigationData.ECONDITION_LOBBY_TYPE.EXP_POTION_USE_ABLE_CARDLIST;
			}
			
			// bNeedToRestoreUI replaces the navigation index with -1.
			_unitScrollPanel.SetData(lstShowCard.Count, bNeedToRestoreUI ? -1 : iIndex, true);

			if (eCondition != Info_NavigationData.ECONDITION_LOBBY_TYPE.NONE)
				LobbyNaviSystem.current.OnCondition(eCondition, iIndex, true);

			// Scrolling stays off while EventSysManager reports an active navigation.
			_unitScrollPanel.isEnableScroll = !MonoSingleton<EventSysManager>.instance.isActiveNavi;
		}
	}

	/// <summary>
	/// With no cards shown it falls back to a full OpenCardList. Otherwise it keeps the current
	/// lists and resets the panel count, and when selCardPID is positive it scrolls to that card if
	/// its cell is not visible. The lists are not re-sorted or re-filtered here.
	/// </summary>
	public void RefreshCardData(int selCardPID)
	{
		if (lstShowCard == null || lstShowCard.Count == 0)
		{
			OpenCardList(false);
		}
		else
		{
			if (_unitScrollPanel != null)
			{
				_unitScrollPanel.SetData(lstShowCard.Count, -1, false);

				int iSelCardIndex = -1;
				if (selCardPID > 0)
				{
					iSelCardIndex = lstShowCard.FindIndex(card => card.iPID == selCardPID);

					if (!_unitScrollPanel.IsVisibleCell(iSelCardIndex))
					{
						_unitScrollPanel.SetVisibleData(iSelCardIndex, false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the lstShowCard index of the first card with any EQUIP_ENABLE state, or -1 if none
	/// has one.
	/// </summary>
	private int FindItemEquipAbleCardIndex()
	{
		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;

		int iIndex = 0;

		foreach (UnitCard_Info info in lstShowCard)
		{
			var aryEquipStates = infoMgr.Card.GetEquipStates(info.iPID, true);

			foreach (PlayerSlotArtifactInfo.EEQUIP_STATE eState in aryEquipStates)
			{
				if (eState == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
					return iIndex;
			}

			iIndex++;
		}

		return -1;
	}

	/// <summary>
	/// Returns the first index whose card has a positive UID and experience below the user's
	/// maximum character experience, or -1.
	/// </summary>
	private int FindExpPotionUsableCardIndex()
	{
		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;

		for (int i = 0; i < lstShowCard.Count; i++)
		{
			bool b2 = (lstShowCard[i].cardInfo.nCard_UID > 0) && (lstShowCard[i].cardInfo.iExp < MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp());
			if (b2)
				return i;
		}

		return -1;
	}

	/// <summary>
	/// Wraps around the shown list: with 3 cards, next from index 2 gives index 0, and previous
	/// from index 0 gives index 2. The input PID comes back unchanged when fewer than two cards are
	/// shown or the PID is not in the list.
	/// </summary>
	public int GetPrevOrNextCard(int cardPID, bool toNext)
	{
		int nextPID = cardPID;

		int count = lstShowCard.Count;

		if (count > 1)
		{
			int idx = lstShowCard.FindIndex(item => item.iPID == cardPID);

			if (idx >= 0)
			{
				int tempIdx = idx;
				int maxIndex = (count - 1);

				if (toNext)
				{
					tempIdx = (idx < maxIndex) ? (idx + 1) : 0;
				}
				else
				{
					tempIdx = (idx > 0) ? (idx - 1) : maxIndex;
				}

				nextPID = lstShowCard[tempIdx].iPID;
			}
		}

		return nextPID;
	}
	
	/// <summary>
	/// Runs the same pipeline as SetCardData but always rebuilds the source lists and calls
	/// RefreshData(-1) without any navigation handling.
	/// </summary>
	public void Recv_Rpy_Card_Evolution()
	{
		InitCardTypeList();
		
		// 정렬 . 리스트
		SetSortFilter();
		
		// 견렬 리스트를 그대로 카드리스트에 가져옴
		// ECARD_FILTER ALL , HAVE , NONE과 비교
		SetCardList();
		
		// 타입 정렬
		// 컬러 , 레어도 , 포지션 , 종족 등의 분류
		SetTypeFilter();
		
		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
		
		_uiLabelOwnCardCount.text	= infoMgr.Card.GetCardCount().ToString();
		_uiLabelTotalCardCount.text = infoMgr.Char.GetUserCharCount().ToString();
		
		_unitScrollPanel.RefreshData(-1);
	}
	
	/// <summary>
	/// Scroll panel callback for cell idxItem; cells that are not UI_Unit_Card, and indices outside
	/// lstShowCard, are left unchanged.
	/// </summary>
	public void SetCellData (UIScrollCell uiCell, int idxItem) 
	{
		UI_Unit_Card unitCard = uiCell as UI_Unit_Card;
		if(unitCard == null)
		{
			return;
		}

		if(idxItem >= 0 && idxItem < lstShowCard.Count)
		{
			unitCard.SetCardData(lstShowCard[idxItem]);
		}
	}
}
