/*
 * Filters a deck card list by slot type, card attribute and, for spells, whether the given
 * summoner owns them, then sorts the result by a chosen key and direction. The Set* methods change
 * the settings and OnOrder applies them, saving target, attribute and sort as a snapshot that
 * CancelOrder can return to. SaveOrderType and LoadOrderType store the four settings per game mode
 * as one comma-separated prefs string. The static comparers SortMethod_Default and
 * SortMethod_UnitPanel are also used by other screens, and SortCardList uses SortMethod_UnitPanel
 * to break ties.
 */
using System.Collections.Generic;

/*
 * 카드방 카드정렬
 */
//EORDER_TARGET 정렬 대상. CHAR, SPELL, ALL.
//EORDER_SORT 정렬 기준. level, enhance, evolution, cost, battlevalue.
public class SRCardList_Order
{
    public SRCardList_Order()
    {
        _target = EORDER_TARGET.ALL;
        _sort = EORDER_SORT.LEVEL;
        _attr = Def.E_ATTRIBUTE.NONE;
        ascending_order = false; // 내림차순부터.
    }

    public enum EORDER_SORT : byte
    {
        LEVEL = 0,
        ENHANCE,
        EVOLUTION,
        COST,
        BATTLEVALUE,
    }

    public enum EORDER_TARGET : byte
    {
        CHAR = 0,
        SPELL,
        ALL
    }

    public EORDER_TARGET _target { get; private set; }

    public EORDER_SORT _sort { get; private set; }

    public Def.E_ATTRIBUTE _attr { get; private set; }

    public bool ascending_order { get; private set; }

    /// <summary>
    /// Snapshot of the last applied target, sort and attribute, written by SetOrderOK when OnOrder
    /// finishes and read back by CancelOrder; ascending_order is not part of it.
    /// </summary>
    private EORDER_TARGET _prevTarget;
    private EORDER_SORT _prevSort;
    private Def.E_ATTRIBUTE _prevAttr;
    //=================================================================

    public void OnOrder(ref List<Info_Deck.CDeckCard> source, ref List<Info_Deck.CDeckCard> dest, int iSummonerPID)
    {
        Info_Spell info_spell = MonoSingleton<Info_Manager>.instance.Spell;

        dest.Clear();
        // dest is passed by ref, so after this the caller's variable points at the newly built
        // list.
        dest = new List<Info_Deck.CDeckCard>();
        foreach (Info_Deck.CDeckCard slot in source)
        {
            // With ALL every slot passes; otherwise the slot type's byte value is compared with
            // EORDER_TARGET, so CHAR (0) and SPELL (1) must share their numbering with
            // EDECKSLOT_TYPE.
            bool add_onList = (_target == EORDER_TARGET.ALL) ? true : ((byte)slot._type) == ((byte)_target);
            if (slot._type == Def.EDECKSLOT_TYPE.SPELL && add_onList == true)
            {
                // A spell slot that passed the type filter is kept only if Info_Spell reports it
                // on the summoner with iSummonerPID.
                add_onList = info_spell.IsSpellOnSummoner(iSummonerPID, slot._iPID);
            }

            if (add_onList == true)
            {
                //여기서 정렬 속성 체크.
                if (_attr == Def.E_ATTRIBUTE.NONE) //속성 제한이 없을 경우
                {
                    dest.Add(slot);
                }
                else //속성 제한이 있을 경우
                {
                    // Only cards whose attribute equals the chosen one stay; NONE skips this check
                    // entirely.
                    Def.E_ATTRIBUTE card_attr = slot.cardInfo.AttrType;
                    if (card_attr == _attr)
                        dest.Add(slot);
                }
            }
        }

        //필터 맞춘걸 게임 옵션에 따라 다시 정렬.
        dest.Sort(SortCardList);

        // The snapshot is taken only after a completed order, so settings changed later by the
        // setters can be undone with CancelOrder.
        SetOrderOK();
    }

    public void SetTargetFilter(EORDER_TARGET target)
    {
        _target = target;
    }

    public void SetColorFilter(Def.E_ATTRIBUTE target)
    {
        _attr = target;
    }

    public void SetSortFilter(EORDER_SORT target)
    {
        _sort = target;
    }

    public void SetAscendingOrder(bool bOnOff)
    {
        ascending_order = bOnOff;
    }

    /// <summary>
    /// Before any OnOrder call the snapshot fields still hold their zero values, which are CHAR and
    /// LEVEL.
    /// </summary>
    public void CancelOrder()
    {
        _target = _prevTarget;
        _attr = _prevAttr;
        _sort = _prevSort;
    }

    private void SetOrderOK()
    {
        _prevTarget = _target;
        _prevAttr = _attr;
        _prevSort = _sort;
    }

    public void SetDefaultState()
    {
        _target = EORDER_TARGET.ALL;
        _sort = EORDER_SORT.LEVEL;
        _attr = Def.E_ATTRIBUTE.NONE;
        ascending_order = false; // 내림차순부터.
    }

    /// <summary>
    /// Compares against the LEVEL descending state that SetDefaultState sets, so right after a
    /// reset this returns true.
    /// </summary>
    public bool IsDefault()
    {
        return (
           _target == EORDER_TARGET.ALL &&
           _attr == 0 &&
           _sort == EORDER_SORT.LEVEL &&
           ascending_order == false);
    }

    public void SaveOrderType(Def.EGAME_MODE_TYPE gameMode)
    {
        Info_User.PlayerPrefs_SetString(MakeOrderPrefKey(gameMode), MakeOrderString());
    }

    public void LoadOrderType(Def.EGAME_MODE_TYPE gameMode)
    {
        string strOrderData = Info_User.PlayerPrefs_GetString(MakeOrderPrefKey(gameMode), string.Empty);
        // Splitting an empty string yields one element, so the Length == 4 test also rejects a
        // missing key; a field that is not a number or True/False makes Convert throw instead of
        // falling back to defaults.
        string[] datas = strOrderData.Split(new char[] { ',' });

        if (datas != null &&
            strOrderData != string.Empty && datas.Length == 4)
        {
            // Example: "2,1,4,False" gives target ALL, attribute value 1, sort BATTLEVALUE and
            // descending order.
            _target = (EORDER_TARGET)System.Convert.ToByte(datas[0]);
            _attr = (Def.E_ATTRIBUTE)System.Convert.ToByte(datas[1]);
            _sort = (EORDER_SORT)System.Convert.ToByte(datas[2]);
            ascending_order = System.Convert.ToBoolean(datas[3]);
        }
        else
        {
            //저장된 키 밸류가 없을 때 default로 셋팅.
            SetDefaultState();
        }
    }

    private string MakeOrderPrefKey(Def.EGAME_MODE_TYPE gameMode)
    {
        // gameMode formats as its enum name, so each game mode keeps its own saved order.
        string strEmgBonusLogKey = System.String.Format("OrderType_{0}", gameMode);
        return strEmgBonusLogKey;
    }

    private string MakeOrderString()
    {
        // Enums are written as their byte values and the flag as True or False, which is the shape
        // LoadOrderType parses back.
        string strJoin = System.String.Format("{0},{1},{2},{3}", (byte)_target, (byte)_attr, (byte)_sort, ascending_order);
        return strJoin;
    }


    /**
	*	@brief  UI 카드 정렬
	*/
    public static void Deck_DefaultSort(ref List<Info_Deck.CDeckCard> source)
    {
        // Spell slots are pushed to the end; character slots are ordered by SortMethod_Default
        // with the summoner rule turned off.
        source.Sort(
            delegate (Info_Deck.CDeckCard front, Info_Deck.CDeckCard back)
            {
                // 스펠은 항상 맨 뒤
                if (front._type == Def.EDECKSLOT_TYPE.SPELL)
                    return 1;

                if (back._type == Def.EDECKSLOT_TYPE.SPELL)
                    return -1;

                // 기본 정렬
                return SRCardList_Order.SortMethod_Default(front.myCard, back.myCard, false);
            });
    }


    /**
	* @brief - S&R 기본 정렬 (공용 메소드)
	*/
    public static int SortMethod_Default(PlayerCharInfo frontCard, PlayerCharInfo backCard, bool bImplySummonerCheck)
    {
        // When set, a summoner card sorts before a non-summoner before any other key is looked at.
        if (bImplySummonerCheck == true)
        {
            // 리더는 항상 맨 왼쪽
            if (frontCard.isSummoner == true && backCard.isSummoner == false)
                return -1;

            if (backCard.isSummoner == true && frontCard.isSummoner == false)
                return 1;
        }
        // 레벨, 진화, 강화, 전투력은 내림차순 정렬
        int frontLevel = frontCard.GetLevel();
        int backLevel = backCard.GetLevel();

        // Example: levels 5 and 3 return -1, so the level-5 card goes first; equal levels fall
        // through to enhance, evolution and battle power, each higher first.
        if (frontLevel > backLevel)
            return -1;

        if (frontLevel < backLevel)
            return 1;

        if (frontCard.byEnhance > backCard.byEnhance)
            return -1;

        if (frontCard.byEnhance < backCard.byEnhance)
            return 1;

        if (frontCard.byEvolution > backCard.byEvolution)
            return -1;

        if (frontCard.byEvolution < backCard.byEvolution)
            return 1;

        int frontCardBattlePower = frontCard.Calc_BattlePower_Card();
        int backCardBattlePower = backCard.Calc_BattlePower_Card();

        if (frontCardBattlePower > backCardBattlePower)
            return -1;

        if (frontCardBattlePower < backCardBattlePower)
            return 1;

        // The last tie-break puts the higher PID first; an equal PID gives 1.
        if (frontCard.iCard_PID > backCard.iCard_PID)
            return -1;

        return 1;
    }

    public static int SortMethod_Default(PlayerCharInfo frontCard, PlayerCharInfo backCard)
    {
        // Turns the summoner-first rule on.
        return SortMethod_Default(frontCard, backCard, true);
    }

    /**
	* @brief - 화면의 LevelUp/강화진화/카드조합/관리 화면들 정렬
	*/
    public static int SortMethod_UnitPanel(PlayerCharInfo frontCard, PlayerCharInfo backCard, bool isCheckAtt, bool isCheckCost)
    {
        // A missing card or master record on either side counts as equal.
        if (frontCard == null || frontCard.charMasterRef == null)
            return 0;

        if (backCard == null || backCard.charMasterRef == null)
            return 0;

        return SortMethod_UnitPanel(frontCard.charMasterRef, backCard.charMasterRef, isCheckAtt, isCheckCost);
    }

    public static int SortMethod_UnitPanel(Info_Char.Master_Char front_Char, Info_Char.Master_Char back_Char, bool isCheckAtt, bool isCheckCost)
    {
        if (isCheckAtt)
        {
            // Attribute order is ascending by enum value.
            if (front_Char.CardType.AttrType < back_Char.CardType.AttrType)
                return -1;

            if (front_Char.CardType.AttrType > back_Char.CardType.AttrType)
                return 1;
        }

        if (isCheckCost)
        {
            // Cost is ascending: costs 2 and 4 return -1, so the cheaper card comes first.
            if (front_Char.Cost < back_Char.Cost)
                return -1;

            if (front_Char.Cost > back_Char.Cost)
                return 1;
        }

        // The final tie-break puts the higher PID first.
        if (front_Char.PID > back_Char.PID)
            return -1;

        return 1;
    }

    /// <summary>
    /// Comparer for OnOrder. It first groups characters before spells in both directions, then
    /// compares the chosen key and breaks ties with SortMethod_UnitPanel.
    /// </summary>
    private int SortCardList(Info_Deck.CDeckCard front, Info_Deck.CDeckCard back)
    {
        // When ascending_order is false, iAsc is -1, so a larger key returns -1 and sorts first
        // (descending); when it is true, both signs flip.
        int iAsc = (ascending_order == true) ? 1 : -1;
        int iDesc = (ascending_order == true) ? -1 : 1;

        //같은 경우는 정렬할 필요 없음.
        if (front._iPID == back._iPID && front._type == back._type)
            return 0;

        //스펠은 제일 뒤로.
        if ((byte)front._type == (byte)Def.EDECKSLOT_TYPE.CHAR && back._type == Def.EDECKSLOT_TYPE.SPELL)
        {
            // Characters come before spells no matter which direction is chosen.
            return -1;
        }
        else if ((byte)back._type == (byte)Def.EDECKSLOT_TYPE.CHAR && front._type == Def.EDECKSLOT_TYPE.SPELL)
        {
            return 1;            
        }

        switch (_sort)
        {
            case EORDER_SORT.BATTLEVALUE:
                // Two spells count as equal under battle value.
                if(front._type == Def.EDECKSLOT_TYPE.SPELL && back._type == Def.EDECKSLOT_TYPE.SPELL)
                {
                    return 0;                        
                }

                float fr_BattleValue = front.cardInfo.iCardBattlePower;
                float ba_BattleValue = back.cardInfo.iCardBattlePower;

                if (fr_BattleValue > ba_BattleValue)
                    return iAsc;

                if (fr_BattleValue < ba_BattleValue)
                    return iDesc;

                // Multiplying by iDesc keeps SortMethod_UnitPanel's order when descending and
                // reverses it when ascending.
                return SortMethod_UnitPanel(front.myCard, back.myCard, true, true) * iDesc;

            case EORDER_SORT.COST:
                int fr_Cost = front.cardInfo.iCost;
                int ba_Cost = back.cardInfo.iCost;

                if (fr_Cost > ba_Cost)
                    return iAsc;

                if (fr_Cost < ba_Cost)
                    return iDesc;

                //추가조건
                return SortMethod_UnitPanel(front.myCard, back.myCard, true, false) * iDesc;

            case EORDER_SORT.ENHANCE:
                byte fr_Enhance = front.cardInfo.byEnhance;
                byte ba_Enhance = back.cardInfo.byEnhance;

                if (fr_Enhance > ba_Enhance)
                    return iAsc;

                if (fr_Enhance < ba_Enhance)
                    return iDesc;

                //추가조건
                return SortMethod_UnitPanel(front.myCard, back.myCard, true, true) * iDesc;

            case EORDER_SORT.EVOLUTION:
                byte fr_Evolution = front.cardInfo.byEvolution;
                byte ba_Evolution = back.cardInfo.byEvolution;

                if (fr_Evolution > ba_Evolution)
                    return iAsc;

                if (fr_Evolution < ba_Evolution)
                    return iDesc;

                //추가조건
                return SortMethod_UnitPanel(front.myCard, back.myCard, true, true) * iDesc;

            case EORDER_SORT.LEVEL:
                //해당의 level 정보만 가지고 정렬한다.
                int fr_iLevel = 0;
                int ba_iLevel = 0;

                // A spell slot counts as level 0, so two spells fall through to the
                // SortMethod_UnitPanel tie-break.
                if ((byte)front._type == (byte)Def.EDECKSLOT_TYPE.CHAR)
                    fr_iLevel = front.myCard.iLevel;

                if ((byte)back._type == (byte)Def.EDECKSLOT_TYPE.CHAR)
                    ba_iLevel = back.myCard.iLevel;

                if (fr_iLevel > ba_iLevel)
                    return iAsc;

                if (fr_iLevel < ba_iLevel)
                    return iDesc;

                return SortMethod_UnitPanel(front.myCard, back.myCard, true, true) * iDesc;
        }

        // Reached only for an _sort value outside the listed cases, which then counts as equal.
        return 0;
    }
}
