/*
 * Loads the summon deck table from "Map/Summon_Deck_Table" in Data_Init and serves lookups by
 * table index. Get_SummonDeck_CheckSum adds every deck's Get_CheckSum into one integer, and each
 * deck can total the monster reward gold of its slots through Info_Map.
 */
using SRDef;
using System.Collections.Generic;
using System;

public class Info_Summon_Deck : InfoType {

	const string c_filePath = "Map/Summon_Deck_Table";

	public Dictionary<int, Master_SummonDeck> dicDeckInfo = new Dictionary<int, Master_SummonDeck>();

	public enum ESUMMON_ORDER {
		SEQUENCE = 1,
		RANDOM,
	}

	public enum ESUMMON_PATTERN {
		TICK_TIME = 1,
		HP_CHANGE_1,
		HP_CHANGE_2,
		ADD_MAXCOST,
		TICK_TIME2,
		TICK_TIME3,
		ALL_SUMMON,
		TICK_TIME_NOT_USECOST,
	}

	public override void Data_Init()
	{
		Init_SpellData();
	}

	public override void Data_Release()
	{
        Util.DicDeleteAll(ref dicDeckInfo);
	}

	private void Init_SpellData()
	{
		dicDeckInfo = LoadFile<Dictionary<int, Master_SummonDeck>>(c_filePath);
	}

	#region utility
	public bool TryGet_SummonDeck_List(int iTableIndex, out Master_SummonDeck sDeckTableInfo)
	{
		return dicDeckInfo.TryGetValue(iTableIndex, out sDeckTableInfo);
	}

	public bool Check_Exist_Data(int iTableIndex)
	{
		if (false == dicDeckInfo.ContainsKey(iTableIndex))
			return false;

		return true;
	}

    /// <summary>
    /// A plain sum, so it does not depend on dictionary order, and values swapped within or between
    /// decks can give the same total. Int addition wraps on overflow in the default unchecked
    /// context.
    /// </summary>
    public int Get_SummonDeck_CheckSum()
    {
        int iCheckSum = 0;

        var enumerator = dicDeckInfo.GetEnumerator();
        while( enumerator.MoveNext() )
        {
            var pair = enumerator.Current;
            var data = pair.Value;
            iCheckSum += data.Get_CheckSum();
        }
        return iCheckSum;
    }

	#endregion

    [Serializable]
    public class Master_SummonDeck
	{
		public readonly int iDeck_Index; //Field
        public readonly byte bySpell_Enhance;
		public readonly List<SummonDeck> lstSummonDeck;

        public Master_SummonDeck()
        {
        }

        /// <summary>
        /// Sums gold over every slot, spell slots included, passing false as the last argument for
        /// each.
        /// </summary>
        public int CalcStageMonsterRewardGold(Def.EGAME_MODE_TYPE gameMode, int iMobLevel) {
            int sum = 0;

            foreach (var data in this.lstSummonDeck) {
                sum += Info_Map.CalcMonsterRewardGoldByCharPID(gameMode, data.iPID, iMobLevel, false);
            }

            return sum;
        }

        public int Get_CheckSum()
        {
            int iCheckSum = 0;

            iCheckSum += this.iDeck_Index;
            iCheckSum += this.bySpell_Enhance;

            for (int i = 0; i < lstSummonDeck.Count; i++)
            {
                // Adds the slot type as its byte value, so a type numbered 2 adds 2 alongside the
                // PID.
                iCheckSum += (byte)this.lstSummonDeck[i].slotType;
                iCheckSum += this.lstSummonDeck[i].iPID;
            }

            return iCheckSum;
        }

		[Serializable]
		public struct SummonDeck
		{
			public readonly Def.EDECKSLOT_TYPE slotType;
			public readonly int iPID;

			public bool IsCard()	{ return Def.EDECKSLOT_TYPE.CARD == this.slotType; }
			public bool IsSpell()	{ return Def.EDECKSLOT_TYPE.SPELL == this.slotType; }
		}
	}
}
