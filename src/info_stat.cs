/*
 * Holds fixed-length stat arrays indexed by enums, and works out a character's or stage monster's
 * final stats, a battle power score, and display strings for stat names. ArtifactStat_Value adds
 * up stat values from the items tied to a card and from equipped artifacts.
 * CharStat_Result.CalcStatValues clears its array, then adds those artifact stats, artifact
 * enhance stats and the master's base status. It then adds STR/AGI/INT growth from level,
 * evolution and enhance, derives HP, attack, defense and critical from those main stats, and
 * applies stage monster multipliers last. MyCharTotalStat_BattlePower keeps growth, enhance and
 * artifact data between calls and turns a computed stat set into an integer battle power.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

	public class Info_Stat
	{

		/// <summary>
		/// Must equal EGROWTHSTAT_TYPE.STAT_COUNT, which is 3, because the growth arrays are sized
		/// from this literal and read through that enum.
		/// </summary>
		const int c_GrowthStatCount = 3; // 육성 기본 스탯

		/// <summary>
		/// 25 slots (STR through REDUCED_DAMAGE). The first 20 indices line up with
		/// EITEM_STAT_TYPE. That is why item stat arrays can be added into character arrays slot by
		/// slot.
		/// </summary>
		const int c_CharStatCount = (int)ECHAR_STAT_TYPE.STATUS_END;

		/// <summary>
		/// 5 multiplier slots, STR_AGI_INT through EVOL_STR_AGI_INT.
		/// </summary>
		const int c_StageMobStatCount = (int)ESTAGE_MOB_STAT.STAT_COUNT;

		/// <summary>
		/// 20 slots, STR through DEBUFF_RESIST. Many loops and bound checks below use this as the
		/// item stat range, even for arrays that hold one more slot.
		/// </summary>
		const int c_ItemStatCount = (int)EITEM_STAT_TYPE.STAT_COUNT;

		public enum EGROWTHSTAT_TYPE
		{
			STR,
			AGI,
			INT,

			STAT_COUNT
		}

		[System.Serializable]
		public class SizeFixedINTArray : SizeFixedArray<int>
		{
			public SizeFixedINTArray(int cntVal, int defVal) : base(cntVal, defVal)
			{
			}
			
			protected override void doAddValue(int i, int addVal)
			{
				Values[i] += addVal;
			}

			public void AddValue(SizeFixedFLOATArray aryFloat)
			{
				if(aryFloat == null)
					return;

				// Only the overlapping prefix is added, so arrays of different lengths never index
				// past either end. The (int) cast truncates toward zero, so 2.7 adds 2 and -2.7
				// adds -2.
				for (int i = 0, cnt = Math.Min(Length, aryFloat.Length); i < cnt; i++)
					doAddValue(i, (int)aryFloat[i]);
			}
		}

		[System.Serializable]
		public class SizeFixedFLOATArray : SizeFixedArray<float>
		{
			public SizeFixedFLOATArray(int cntVal, float defVal) : base(cntVal, defVal)
			{
			}

			protected override void doAddValue(int i, float addVal)
			{
				Values[i] += addVal;
			}

			public void AddValue(SizeFixedINTArray aryINT)
			{
				if(aryINT == null)
					return;

				// Same overlapping-prefix rule as the int version. Each int is widened to float
				// before it is added.
				for (int i = 0, cnt = Math.Min(Length, aryINT.Length); i < cnt; i++)
					doAddValue(i, (float)aryINT[i]);
			}
		}

		[System.Serializable]
		public class GrowthStat_ValuesFLOAT : SizeFixedFLOATArray
		{
			public GrowthStat_ValuesFLOAT() : base(c_GrowthStatCount, 0) {}
			/// <summary>
			/// Read-only access by enum. It forwards to the int indexer of the base array.
			/// </summary>
			public float this[EGROWTHSTAT_TYPE type] { get { return this[(int)type]; } }
		}
		[System.Serializable]
		public class GrowthStat_ValuesINT : SizeFixedINTArray
		{
			public GrowthStat_ValuesINT() : base(c_GrowthStatCount, 0) {}
			public int this[EGROWTHSTAT_TYPE type] { get { return this[(int)type]; } }
		}

		public enum ECHAR_STAT_TYPE
		{
			STR,
			AGI,
			INT,
			HP,
			ATK,
			MAGIC_ATK,
			DEF,
			MAGIC_DEF,
			CRITICAL,
			DEF_PEN,
			MAGIC_CRITICAL,
			MAGIC_DEF_PEN,
			LIFE_DRAIN,
			HIT_RATE,
			HP_RECOVERY,
			MP_RECOVERY,
			AVOID_RATE,
			HEAL_INCREASE,
			MP_USE_DECREASE,
			DEBUFF_RESIST,
			MP,
			ATK_SPEED,  // 공격 속도
			ATK_DELAY,  // 다음 평타까지 딜레이
			MOV_SPEED,  // 이동속도 
			REDUCED_DAMAGE, // 받는 피해 감소

			STATUS_END
		}

		[System.Serializable]
		public class CharStat_Values : SizeFixedFLOATArray
		{
			public CharStat_Values() : base(c_CharStatCount, 0) {}
			/// <summary>
			/// Allocates a full 25-slot array first, so CopyFrom fills an array of the same length
			/// as the source.
			/// </summary>
			public CharStat_Values(CharStat_Values src) : base(c_CharStatCount, 0) { CopyFrom(src); }

			// 이름으로 읽고 쓰는 스탯.
			public float HP { get { return Values[(int)ECHAR_STAT_TYPE.HP]; } set { Values[(int)ECHAR_STAT_TYPE.HP] = value; } }
			public float MP { get { return Values[(int)ECHAR_STAT_TYPE.MP]; } set { Values[(int)ECHAR_STAT_TYPE.MP] = value; } }
			public float Attack { get { return Values[(int)ECHAR_STAT_TYPE.ATK]; } set { Values[(int)ECHAR_STAT_TYPE.ATK] = value; } }
			public float Magic_Attack { get { return Values[(int)ECHAR_STAT_TYPE.MAGIC_ATK]; } set { Values[(int)ECHAR_STAT_TYPE.MAGIC_ATK] = value; } }
			public float Defense { get { return Values[(int)ECHAR_STAT_TYPE.DEF]; } set { Values[(int)ECHAR_STAT_TYPE.DEF] = value; } }
			public float Magic_Defense { get { return Values[(int)ECHAR_STAT_TYPE.MAGIC_DEF]; } set { Values[(int)ECHAR_STAT_TYPE.MAGIC_DEF] = value; } }
			public float Ciritical { get { return Values[(int)ECHAR_STAT_TYPE.CRITICAL]; } set { Values[(int)ECHAR_STAT_TYPE.CRITICAL] = value; } }
			public float DefPen { get { return Values[(int)ECHAR_STAT_TYPE.DEF_PEN]; } set { Values[(int)ECHAR_STAT_TYPE.DEF_PEN] = value; } }
			public float MagicCiritical { get { return Values[(int)ECHAR_STAT_TYPE.MAGIC_CRITICAL]; } set { Values[(int)ECHAR_STAT_TYPE.MAGIC_CRITICAL] = value; } }
			public float HealIncrease { get { return Values[(int)ECHAR_STAT_TYPE.HEAL_INCREASE]; } set { Values[(int)ECHAR_STAT_TYPE.HEAL_INCREASE] = value; } }
			public float AttackSpeed { get { return Values[(int)ECHAR_STAT_TYPE.ATK_SPEED]; } set { Values[(int)ECHAR_STAT_TYPE.ATK_SPEED] = value; } }
			public float AttackDelay { get { return Values[(int)ECHAR_STAT_TYPE.ATK_DELAY]; } set { Values[(int)ECHAR_STAT_TYPE.ATK_DELAY] = value; } }
			public float MoveSpeed { get { return Values[(int)ECHAR_STAT_TYPE.MOV_SPEED]; } set { Values[(int)ECHAR_STAT_TYPE.MOV_SPEED] = value; } }
			public float LifeDrain { get { return Values[(int)ECHAR_STAT_TYPE.LIFE_DRAIN]; } set { Values[(int)ECHAR_STAT_TYPE.LIFE_DRAIN] = value; } }

			/// <summary>
			/// Read-only enum access. Writes go through the named properties or through Values.
			/// </summary>
			public float this[ECHAR_STAT_TYPE type] { get { return this[(int)type]; } }
		}

		public enum ESTAGE_MOB_STAT
		{
			STR_AGI_INT = 0,// STR/AGI/INT 배율
			HP = 1,        // 체력 배율
			ATK = 2,       // 물리 공격력 배율
			DEF = 3,       // 물리 방어력 배율
			EVOL_STR_AGI_INT = 4,	// 진화/전직 STR/AGI/INT 배율

			STAT_COUNT
		}

		[System.Serializable]
		public class StageMonsterStat_Values : SizeFixedFLOATArray
		{
			/// <summary>
			/// Passes 1f as the default. The loop then writes that value into every slot, so a
			/// freshly built instance scales nothing when multiplied in.
			/// </summary>
			public StageMonsterStat_Values() : base(c_StageMobStatCount, 1f) 
			{
				// 배율값이니 모두 _defValue로 채워줌.
				for (int cntAll = Length, i = 0; i < cntAll; i++)
					Values[i] = _defValue;
			}

			public float this[ESTAGE_MOB_STAT type] { get { return this[(int)type]; } }
		}

		[System.Serializable]
		public class Stat_Values : SizeFixedINTArray
		{
			/// <summary>
			/// The length is left to the caller. Derived classes use 20 or 21, and AddToStringList
			/// assumes at least 20.
			/// </summary>
			public Stat_Values(int cntVal) : base(cntVal, 0) {}

			public int this[EITEM_STAT_TYPE type] { get { return this[(int)type]; } }
			/// <summary>
			/// Both enum overloads reach the same slot for the shared first 20 indices. For
			/// example, EITEM_STAT_TYPE.HP and ECHAR_STAT_TYPE.HP both read index 3.
			/// </summary>
			public int this[ECHAR_STAT_TYPE type] { get { return this[(int)type]; } }

			/// <summary>
			/// Sums every slot, including any extra slot past the item stat range. Signs cancel, so
			/// [3, -3, 5] gives 5.
			/// </summary>
			public override int Get_CheckSum()
			{
				int derivedChecksum = 0;
				for (int cntAll = Length, i = 0; i < cntAll; i++)
					derivedChecksum += Values[i];
				return derivedChecksum;
			}

			/// <summary>
			/// Virtual hook for the public name getters. ItemStat_Values overrides it to name its
			/// extra slot.
			/// </summary>
			protected virtual string getStatName(int statType)
			{
				return GetStatName(statType);
			}

			private string makeString(int statType, int val)
			{
				// Calls the static GetStatName directly rather than the virtual getStatName.
				// AddToStringList and ToString(int) therefore never see a derived class's naming.
				return makeString(GetStatName(statType), val);
			}

			protected string makeString(string statName, int val)
			{
				// Joins name and value with one space. A name "A" and value -5 give "A -5".
				return string.Format("{0} {1}", statName, val);
			}

			public string GetStringNameString(EITEM_STAT_TYPE statType)
			{
				return getStatName((int)statType);
			}

			public string GetStringNameString(ECHAR_STAT_TYPE statType)
			{
				return getStatName((int)statType);
			}

			public string GetStatNameString(int statType)
			{
				return getStatName(statType);
			}

			public List<string> ToStringList()
			{
				// Builds a new list on each call. Callers that already hold a list can use
				// AddToStringList instead.
				List<string> lstStatString = new List<string>();
				AddToStringList(ref lstStatString);
				return lstStatString;
			}

			public virtual void AddToStringList(ref List<string> lstStatString)
			{
				// Walks only the first c_ItemStatCount slots, whatever Length is. A 21-slot
				// ItemStat_Values never lists its last slot here, and zero-valued stats are left
				// out.
				for (int i = 0; i < c_ItemStatCount ; i++)
				{
					int val = Values[i];
					if (val != 0)	{ lstStatString.Add(makeString(i, val)); }
				}
			}

			public string ToString(EITEM_STAT_TYPE statType)
			{
				return ToString((int)statType);
			}

			public string ToString(ECHAR_STAT_TYPE statType)
			{
				return ToString((int)statType);
			}

			public virtual string ToString(int statType)
			{
				string strResult = string.Empty;
				// Indices outside 0..19 give an empty string without reading Values. Index 20 of
				// ItemStat_Values is therefore never formatted here.
				if (IsValidItemStatType(statType))
				{
					int val = Values[statType];
					if (val != 0)
						strResult = makeString(statType, val);
				}

				return strResult;
			}
		}

		public enum EITEM_STAT_TYPE
		{
			STR,
			AGI,
			INT,
			HP,
			ATK,
			MAGIC_ATK,
			DEF,
			MAGIC_DEF,
			CRITICAL,
			DEF_PEN,
			MAGIC_CRITICAL,
			MAGIC_DEF_PEN,
			LIFE_DRAIN,
			HIT_RATE,
			HP_RECOVERY,
			MP_RECOVERY,
			AVOID_RATE,
			HEAL_INCREASE,
			MP_USE_DECREASE,
			DEBUFF_RESIST,

			STAT_COUNT
		}

		public static int GetSpellBattlePower(byte bySpellEvolution, byte bySpellEnhance)
		{
			// Both terms grow with the square of their byte. Evolution 2 and enhance 3 give 4*159
			// + 9*12 = 636 + 108 = 744.
			return bySpellEvolution * bySpellEvolution * 159 + bySpellEnhance * bySpellEnhance * 12;
		}

		/// <summary>
		/// Entries follow EITEM_STAT_TYPE order, one per item stat, 20 in all. GetStatName indexes
		/// this array directly after a range check.
		/// </summary>
		static string[] s_StatStrKey = new string[]{
			"Stat1",
			"Stat2",
			"Stat3",
			"Stat4",
			"Stat6+Stat8",
			"Stat7+Stat8",
			"Stat6+Stat9",
			"Stat7+Stat10",
			"Stat6+Stat12",
			"Stat6+Stat13",
			"Stat7+Stat12",
			"Stat7+Stat13",
			"Stat16",
			"Stat14",
			"Stat4+Stat15",
			"Stat5+Stat15",
			"Stat17",
			"Stat18+Info7",
			"Stat19+Info8",
			"Stat20"
		};
		public static string GetCharStatusName(int iStatus)
		{
			string sAttValue = string.Empty;

			// Each case picks a string table key for one character stat. Any other value leaves
			// the key as string.Empty, and that key still goes to GetString below.
			switch ((ECHAR_STAT_TYPE)iStatus)
			{
				case ECHAR_STAT_TYPE.STR:					sAttValue = "Stat1";break;
				case ECHAR_STAT_TYPE.AGI:					sAttValue = "Stat2";break;
				case ECHAR_STAT_TYPE.INT:					sAttValue = "Stat3";break;
				case ECHAR_STAT_TYPE.HP:					sAttValue = "Stat4";break;
				case ECHAR_STAT_TYPE.ATK:					sAttValue = "Stat6+Stat8";break;
				case ECHAR_STAT_TYPE.MAGIC_ATK:				sAttValue = "Stat7+Stat8";break;
				case ECHAR_STAT_TYPE.DEF:					sAttValue = "Stat6+Stat9";break;
				case ECHAR_STAT_TYPE.MAGIC_DEF:				sAttValue = "Stat7+Stat10";break;
				case ECHAR_STAT_TYPE.CRITICAL:				sAttValue = "Stat6+Stat12";break;
				case ECHAR_STAT_TYPE.DEF_PEN:				sAttValue = "Stat6+Stat9"+"+"+"Stat13";break;
				case ECHAR_STAT_TYPE.MAGIC_CRITICAL:		sAttValue = "Stat7+Stat12";break;
				case ECHAR_STAT_TYPE.MAGIC_DEF_PEN:			sAttValue = "Stat7+Stat10"+"+"+"Stat13";break;
				case ECHAR_STAT_TYPE.LIFE_DRAIN:			sAttValue = "Stat16+Info24";break;
				case ECHAR_STAT_TYPE.HIT_RATE:				sAttValue = "Stat14";break;
				case ECHAR_STAT_TYPE.HP_RECOVERY:			sAttValue = "Stat4"+"+"+"Stat15";break;
				case ECHAR_STAT_TYPE.MP_RECOVERY:			sAttValue = "Stat5"+"+"+"Stat15";break;
				case ECHAR_STAT_TYPE.AVOID_RATE:			sAttValue = "Stat17"+"+(%)";break;
				case ECHAR_STAT_TYPE.HEAL_INCREASE:			sAttValue = "Stat18"+"+"+"Info9";break;
				case ECHAR_STAT_TYPE.MP_USE_DECREASE:		sAttValue = "Stat19"+"+"+"Info8";break;
				case ECHAR_STAT_TYPE.DEBUFF_RESIST:			sAttValue = "Stat20";break;
				case ECHAR_STAT_TYPE.MP: 					sAttValue = "Stat5"; break;
				case ECHAR_STAT_TYPE.ATK_SPEED:				sAttValue = "Stat21";break;
				case ECHAR_STAT_TYPE.ATK_DELAY:				sAttValue = "Stat22";break;
				case ECHAR_STAT_TYPE.MOV_SPEED:				sAttValue = "Stat23";break;
				case ECHAR_STAT_TYPE.REDUCED_DAMAGE:			sAttValue = "Stat67";break;
			}
			
			return MonoSingleton<Info_Manager>.instance.String.GetString(sAttValue);
		}

		public static bool IsValidItemStatType(int statType)
		{
			// True for 0..19. This is the range of both EITEM_STAT_TYPE and s_StatStrKey.
			return (statType >= 0 && statType < c_ItemStatCount);
		}

		public static string GetStatName(EITEM_STAT_TYPE statType)
		{
			return GetStatName((int)statType);
		}

		public static string GetStatName(int statType)
		{
			// The range check keeps s_StatStrKey from being indexed out of bounds. Out-of-range
			// types return string.Empty without a table lookup.
			return (IsValidItemStatType(statType) ? MonoSingleton<Info_Manager>.instance.String.GetString(s_StatStrKey[statType]) : string.Empty);
		}
        [System.Serializable]
        public class ItemStat_Values : Stat_Values
        {
            /// <summary>
            /// 21 slots: the 20 item stats plus one trailing slot at index 20, which getStatName
            /// names through getSkillLevelUpName.
            /// </summary>
            public ItemStat_Values() : base(c_ItemStatCount + 1) { }

            private string getSkillLevelUpName()
            {
                return MonoSingleton<Info_Manager>.instance.String.GetString("Stat26+Info7");
            }

            protected override string getStatName(int statType)
            {
                string sName;
                // Any index outside 0..19, not just 20, takes the skill-level name. A negative
                // index would get that name too.
                if (IsValidItemStatType(statType))
                    sName = base.getStatName(statType);
                else
                    sName = getSkillLevelUpName();

                return sName;
            }
        }
        [System.Serializable]
		public class ArtifactEnhanceStat_Values : SizeFixedFLOATArray
		{
			/// <summary>
			/// 21 slots, matching ItemStat_Values, so the trailing slot can also carry a value.
			/// </summary>
			public ArtifactEnhanceStat_Values() : base(c_ItemStatCount + 1, 0) {}

			public float this[EITEM_STAT_TYPE type] { get { return this[(int)type]; } }

			public override int Get_CheckSum()
			{
				int derivedChecksum = 0;
				for (int cntAll = Length, i = 0; i < cntAll; i++)
				{
					float val = Values[i];
					// Each value is truncated toward zero before summing. [1.9, -1.9, 2.5] gives 1
					// + (-1) + 2 = 2.
					if(val < 0)
						derivedChecksum += Convert.ToInt32(Math.Ceiling(val));
					else
						derivedChecksum += Convert.ToInt32(Math.Floor(val));
				}
				return derivedChecksum;
			}
		}
		public class ArtifactStat_Values : Stat_Values
		{
			/// <summary>
			/// Only the 20 item stats, without the trailing slot that ItemStat_Values has.
			/// </summary>
			public ArtifactStat_Values() : base(c_ItemStatCount) {}

			public void Set(Info_Item.Master_ArtifactEnhanceStat enhanceStatInfo, byte byArtifactEnhance)
			{
				// Clearing first means an enhance level of 0 leaves no leftover values from an
				// earlier Set.
				Clear();

				if (byArtifactEnhance > 0)
				{
					for (int cntStat = Math.Min(Length, enhanceStatInfo.Length), i = 0; i < cntStat; i++)
					{
						float val = enhanceStatInfo.GetStatValue(i);
						if(val != 0)
							Values[i] = Convert.ToInt32(val * byArtifactEnhance);
					}
				}
			}
		}
		
		/// 게임에서 한번 계산해 놓고 이후 특정 시점에 변경해 줄 수 있음.
		/// 캐릭터 돌파, 재생성 등을 통해서 변경됨.
		public class ArtifactStat_Value : ArtifactStat_Values
		{
			/// <summary>
			/// Starts from cleared values. AddValue and SubValue then build it up or take it down
			/// incrementally.
			/// </summary>
			public ArtifactStat_Value()
			{
				Clear();
			}

			/// PlayerChar 데이터를 기준으로 계산.
			public ArtifactStat_Value(int iRecipePID, byte byCharEnhance, PlayerSlotArtifactList artifactList)
			{
				Clear();

				// 장착한 카드의 전설 장비 효과 계산
				List<int> lstArtifactItemPID = MonoSingleton<Info_Manager>.instance.Card_Reference.Get_Artifact_Item_List(iRecipePID, byCharEnhance);
				// Items listed for the recipe at this enhance level are added first. Each PID is
				// looked up in the item table.
				foreach(int itempid in lstArtifactItemPID)
				{
					AddValue(itempid);
				}

				// 유물 장착한것 효과
				if(artifactList != null)
				{
					for (int i = 0, cntAll = artifactList.Length; i < cntAll; i++)
					{
						PlayerSlotArtifactInfo my = artifactList[i];
						// Slots with a PID of 0 or less, or without a master record, count as
						// empty and add nothing.
						if (my.iItemPID > 0 && my.itemMaster != null)
							AddValue(my.itemMaster);
					}
				}
			}

			private void AddValue(int itemPID)
			{
				Info_Item.Master_Item miv;
				// A PID missing from the item table is skipped silently. It does not cause an
				// error.
				if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(itemPID, out miv))
				{
					AddValue(miv);
				}
			}

			/// artifactStat 수치 join
			public void AddValue(Info_Item.Master_Item item)
			{
				if(item == null)
					return;

				// The item's stat values are added through the inherited AddValue overload, over
				// the overlapping slot range.
				AddValue(item.iStatValues);
			}

			public void SubValue(Info_Item.Master_Item item)
			{
				if(item == null)
					return;

				// Subtracts over the same overlapping range that AddValue covers. A matching
				// AddValue and SubValue pair for one item returns the slots to their earlier
				// values.
				for (int i = 0, cnt = Mathf.Min(Length, item.iStatValues.Length); i < cnt; i++)
					Values[i] -= item.iStatValues[i];
			}
		}

		/// CharStat 결과계산
		public class CharStat_Result : CharStat_Values
		{
			public CharStat_Result()
			{
				// Starts from cleared values. CalcStatValues also clears before each full
				// calculation.
				Clear();
			}

			#region CalcStat

			/// 장비 스탯 적용
			private void addArtifactEnhanceStat(PlayerSlotArtifactList artifactList)
			{
				if(artifactList == null)
					return;
				
				for (int i = 0, cnt = artifactList.Length; i < cnt; i++)
				{
					PlayerSlotArtifactInfo artifactInfo = artifactList[i];
					// Only occupied slots contribute their enhance stats, and each one adds its
					// values on top of what is already in the array.
					if (artifactInfo.iItemPID > 0)
						AddValue(artifactInfo.enhanceStat);
				}
			}
            // 주스텟을 계산하여 리턴
			private static void calcAddMainStat(int iCharLevel, Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat, out float fAddSTR, out float fAddAGI, out float fAddINT,
                float mobStatRatio = 0f)
			{
				// All three outputs start at zero, so a null evolGrowth and a null enhAddStat
				// together add nothing.
				fAddSTR = 0;
				fAddAGI = 0;
				fAddINT = 0;

                // 내 캐릭일 경우 진화 정보 참조
                // 몹일 경우 몹 스탯 배율을 곱함.
				if (evolGrowth != null)
				{
                    var str = evolGrowth.fStr;
                    var agi = evolGrowth.fAgi;
                    var _int = evolGrowth.fInt;

                    // A ratio of 0 or less means no scaling. That is the default, and the value
                    // CalcStatValues passes when there is no mobStat.
                    if (mobStatRatio > 0)
                    {
                        str = str * mobStatRatio;
                        agi = agi * mobStatRatio;
                        _int = _int * mobStatRatio;
                    }

                    // Growth is per level. fStr 2.5 at level 10 adds 25, or 30 with a ratio of
                    // 1.2. An enhance iSTR of 7 then makes it 37.
                    fAddSTR += str * iCharLevel;
                    fAddAGI += agi * iCharLevel;
                    fAddINT += _int * iCharLevel;
                }
				if (enhAddStat != null)
				{
					fAddSTR += enhAddStat.iSTR;
					fAddAGI += enhAddStat.iAGI;
					fAddINT += enhAddStat.iINT;
				}
			}
			private static float calcAddSTR(int iCharLevel, Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat,
                float mobStatRatio = 0f)
			{
				// Same STR formula as calcAddMainStat, computed alone for the stage monster HP
				// path, which needs only STR.
				float fAddStr = 0;

				if (evolGrowth != null)
                {
					float str = evolGrowth.fStr;
					if (mobStatRatio > 0)
						str *= mobStatRatio;
					fAddStr += str * iCharLevel;
				}
				if (enhAddStat != null)
					fAddStr += enhAddStat.iSTR;

				return fAddStr;
			}
			/// <param name="charMaster"> 캐릭터 정보 </param>
			/// <param name="iCharLevel"> 캐릭터 레벨 </param>
			/// <param name="evolGrowth"> 캐릭터 진화 관련 정보 </param>
			/// <param name="enhAddStat"> 캐릭터 강화 수치 </param>
			/// <param name="skillList"> 캐릭터 스킬 정보 (NULL일 경우 패시브 스킬 적용하지 않음.) </param>
			private void addMainStatAndCalcStats(Info_Char.Master_Char charMaster, int iCharLevel, Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat, PlayerSlotSkillList skillList,
                float mobStatRatio = 0f)
			{
				// On entry, Values already holds artifact, enhance and base status stats. This
				// method adds growth to STR/AGI/INT and then adds the derived stats onto what is
				// there.
				const int idxSTR = (int)ECHAR_STAT_TYPE.STR;
				const int idxAGI = (int)ECHAR_STAT_TYPE.AGI;
				const int idxINT = (int)ECHAR_STAT_TYPE.INT;

				const int idxHP = (int)ECHAR_STAT_TYPE.HP;
				const int idxATK = (int)ECHAR_STAT_TYPE.ATK;
				const int idxMAtk = (int)ECHAR_STAT_TYPE.MAGIC_ATK;
				const int idxDEF = (int)ECHAR_STAT_TYPE.DEF;
				const int idxMDEF = (int)ECHAR_STAT_TYPE.MAGIC_DEF;
				const int idxCri = (int)ECHAR_STAT_TYPE.CRITICAL;

                float fAddStr;
                float fAddAgi;
                float fAddInt;
                calcAddMainStat(iCharLevel, evolGrowth, enhAddStat, out fAddStr, out fAddAgi, out fAddInt, mobStatRatio);

                // str, agi and _int keep the main stats as they are before passive skills. Every
                // derived formula below reads these locals, not Values.
                float str = Values[idxSTR] + fAddStr;
                float agi = Values[idxAGI] + fAddAgi;
                float _int = Values[idxINT] + fAddInt;

                Values[idxSTR] = str;
                Values[idxAGI] = agi;
                Values[idxINT] = _int;

                // Passive buffs go in after the main stats are written but before the derived
                // stats are added. Any buff a skill writes to HP, ATK and the like is kept,
                // because the lines below add onto those slots.
                if (skillList != null)
                    skillList.ApplyPassiveSkillStatBuffToTotalStats(charMaster.masterAbilitySkill, this);

                // 체력
                Values[idxHP] += (str * 18f);

                // 물공
                int idxTotalAtk = idxATK;
                float totalAtk = Values[idxTotalAtk];
                // The main stat picked by the master adds to attack one-for-one. Any other
                // MainStat value adds nothing here, and only the AGI term below applies.
                switch (charMaster.MainStat)
                {
                    case Info_Char.E_MAIN_STAT.STR: totalAtk += str; break;
					case Info_Char.E_MAIN_STAT.AGI: totalAtk += agi; break;
					case Info_Char.E_MAIN_STAT.INT: totalAtk += _int; break;
				}
                // Each derived term is rounded on its own by Convert.ToInt32. With STR 100, AGI
                // 50, INT 20 and main stat STR: ATK +120, MAGIC_ATK +48, DEF +15+4=19, MAGIC_DEF
                // +2, CRITICAL +20.
                totalAtk += Convert.ToInt32(agi * 0.4f);
                Values[idxTotalAtk] = totalAtk;
                // 마공
                Values[idxMAtk] += Convert.ToInt32(_int * 2.4f);
                // 물방
                Values[idxDEF] += Convert.ToInt32(str * 0.15f) + Convert.ToInt32(agi * 0.08f);
                // 마방
                Values[idxMDEF] += Convert.ToInt32(_int * 0.1f);
                // 크리티컬
                Values[idxCri] += Convert.ToInt32(agi * 0.4f);
            }

			/// 몹 스탯 배율 적용
			private void multMobStat(StageMonsterStat_Values mobStat)
			{
				// No mobStat means no scaling. Slots not named below, such as LIFE_DRAIN or MP,
				// are never multiplied.
				if (mobStat == null)
					return;

				float fMainStatRate = mobStat[ESTAGE_MOB_STAT.STR_AGI_INT];
				Values[(int)ECHAR_STAT_TYPE.STR] *= fMainStatRate;
				Values[(int)ECHAR_STAT_TYPE.AGI] *= fMainStatRate;
				Values[(int)ECHAR_STAT_TYPE.INT] *= fMainStatRate;

				Values[(int)ECHAR_STAT_TYPE.HP] *= mobStat[ESTAGE_MOB_STAT.HP];

				float fAtkRate = mobStat[ESTAGE_MOB_STAT.ATK];
				Values[(int)ECHAR_STAT_TYPE.ATK] *= fAtkRate;
				Values[(int)ECHAR_STAT_TYPE.MAGIC_ATK] *= fAtkRate;
				// Both critical stats use the attack ratio, not a ratio of their own.
				Values[(int)ECHAR_STAT_TYPE.CRITICAL] *= fAtkRate;
				Values[(int)ECHAR_STAT_TYPE.MAGIC_CRITICAL] *= fAtkRate;

				float fDefRate = mobStat[ESTAGE_MOB_STAT.DEF];
				Values[(int)ECHAR_STAT_TYPE.DEF] *= fDefRate;
				Values[(int)ECHAR_STAT_TYPE.MAGIC_DEF] *= fDefRate;
			}

			/// 기본 스탯 계산 (유물 강화, 패시브 스킬, 몹 배율 제외)
			public void CalcBaseStatValues(PlayerCharInfo pci, ArtifactStat_Value artifactStat, Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat)
			{
				// Passes no artifact list, so no enhance stats. With no passive skills and no
				// mobStat, the result holds only artifact, base status, growth and derived stats.
				CalcStatValues(pci, artifactStat, null, evolGrowth, enhAddStat, false, null);
			}

			/// 최종 스탯 계산
			public void CalcStatValues(PlayerCharInfo pci, ArtifactStat_Value artifactStat, PlayerSlotArtifactList artifactList, Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat, bool bApplyPassiveSkillStat, StageMonsterStat_Values mobStat = null)
			{
				Info_Char.Master_Char charMaster = pci.charMasterRef;
				int iCharLevel = pci.iLevel;

				// The order matters: additive sources first, then growth and derived stats that
				// read the summed main stats, then mob multipliers that scale the finished values.
				Clear();
				AddValue(artifactStat);
				addArtifactEnhanceStat(artifactList);
				AddValue(charMaster.nStatus);

				// With a mobStat, the EVOL_STR_AGI_INT ratio scales only the growth part.
				// multMobStat then scales the whole main stat by STR_AGI_INT, so growth is
				// multiplied by both ratios.
				float mobStatRatio = (mobStat == null) ? 0f : mobStat[ESTAGE_MOB_STAT.EVOL_STR_AGI_INT];
				addMainStatAndCalcStats(charMaster, iCharLevel, evolGrowth, enhAddStat, bApplyPassiveSkillStat ? pci.SkillSlot : null, mobStatRatio);

				multMobStat(mobStat);
			}

            /// <summary>
            /// Computes only HP for a stage monster, following the HP steps of CalcStatValues with
            /// the monster's level, evolution, enhance and stat rates. A null charMaster returns 0.
            /// </summary>
            public int CalcStageMonsterHP(Info_Char.Master_Char charMaster, Info_Map.Master_StageMonsterSimple mobInfo, PlayerSlotArtifactList artifactList)
			{
				int resultHP = 0;

                // 캐릭 정보 없을 수 없음
                if (charMaster != null)
				{
                    // 캐릭 진화 정보
					Info_Char.EvolutionGrowth evolGrowth = (mobInfo.byEvolution < 1) ? null : charMaster.GetEvolutionGrowth(mobInfo.byEvolution);

                    // 캐릭 강화 수치
                    Info_Char.Master_EnhanceAddStat enhAddStat = null;
					MonoSingleton<Info_Manager>.instance.Char.TryGetEnhanceAddStat(mobInfo.byEnhance, out enhAddStat);

					// 캐릭 유물 스탯
					ArtifactStat_Value artifactStat = new ArtifactStat_Value(charMaster.iRecipe_PID, mobInfo.byEnhance, artifactList);

					// Built from the master and stage monster data, so the passive buffs below
					// come from that data and not from a player.
					PlayerSlotSkillList skillList = new PlayerSlotSkillList(null, charMaster, mobInfo, false); // 가짜 UI용 스킬 리스트라서 PlayerCharInfo는 NULL로.

					// 계산 순서 철저하게 맞출 것.
					int idxMAX_HP = (int)ECHAR_STAT_TYPE.HP;
					int idxSTR = (int)ECHAR_STAT_TYPE.STR;

					Clear();												// 초기화
					doAddValue(idxMAX_HP, artifactStat[idxMAX_HP]);			// 카드+카드장비+장착 유물에서 얻는 MAX_HP
					doAddValue(idxSTR, artifactStat[idxSTR]);				// 카드+카드장비+장착 유물에서 얻는 STR
					addArtifactEnhanceStat(artifactList);					// 유물 강화에 따른 스탯 증가치 적용
					doAddValue(idxMAX_HP, charMaster.nStatus[idxMAX_HP]);	// 몹 MAX_HP
					doAddValue(idxSTR, charMaster.nStatus[idxSTR]);			// 몹 STR

					// 스킬 패시브 스탯
					skillList.ApplyPassiveSkillStatBuffToTotalStats(charMaster.masterAbilitySkill, this);

					// 이하 CalcStat()과 다름: 몹 스탯 배율 반영.
					// 레벨, 진화, 강화 추가 스탯
					float fAddStrRateStatDetail = mobInfo.StatRates[ESTAGE_MOB_STAT.EVOL_STR_AGI_INT];
					// Growth STR is scaled by EVOL_STR_AGI_INT when that ratio is above 0, the
					// same as in calcAddMainStat.
					float fAddStr = calcAddSTR(mobInfo.iLevel, evolGrowth, enhAddStat, fAddStrRateStatDetail);

					// 체력 = 캐릭터 체력 + 최종 캐릭터 힘 * 18.
					float fHP = Values[idxMAX_HP] + (Values[idxSTR] + fAddStr) * 18f;

                    // 최종 HP계산 완료 (몹 체력 배율 적용).
                    fHP = fHP * mobInfo.StatRates[ESTAGE_MOB_STAT.HP];
					// Example: HP 500, STR 40 after passives, growth STR 25 gives 500 + 65*18 =
					// 1670. An HP ratio of 2 gives 3340, rounded to the nearest int.
					resultHP = Mathf.RoundToInt(fHP);
				}

				return resultHP;
			}
			
			/// 종합기술점 계산 - 이동/공격딜레이 등 특수한 스탯들은 제외
			public static float CalcBattlePower(float totalSTR, float totalAGI, float totalINT) 
			{
				// STR 100, AGI 50, INT 20 give 170 * 0.55 = 93.5.
				return (totalSTR + totalAGI + totalINT) * 0.55f;
			}
			#endregion
		}

		/// 장착 중인 카드 정보에 따른 유물 스탯
		public class MyCharTotalStat_BattlePower
		{
			/// <summary>
			/// The cached inputs are set in the constructor and changed only through the On*
			/// methods. Each later stat calculation reads them as they stand.
			/// </summary>
			private Info_Char.Master_Char _charMasterRef;
			private ArtifactStat_Value _artifactStat;
			private Info_Char.EvolutionGrowth _evolGrowth;
			private Info_Char.Master_EnhanceAddStat _enhAddStat;

			public MyCharTotalStat_BattlePower(Info_Char.Master_Char charMaster, byte byCharEvolution, byte byCharEnhance, PlayerSlotArtifactList artifactList)
			{
				_charMasterRef = charMaster;
				// Artifact stats are built once here. OnArtifactEquipOn and OnArtifactEquipOff
				// adjust them afterwards instead of rebuilding.
				_artifactStat = new ArtifactStat_Value(charMaster.iRecipe_PID, byCharEnhance, artifactList);
				// _charMasterRef must be set before this call, because OnCharEvolution reads it.
				OnCharEvolution(byCharEvolution);
				OnCharEnhance(byCharEnhance);
			}

			public static CharStat_Result CalcCharTatalStatAndBattlePower(PlayerCharInfo pci
					, PlayerSlotArtifactList artifactList, StageMonsterStat_Values mobStat, out int iTotalBattlePower)
			{
				Info_Char.Master_Char charMaster = pci.charMasterRef;
				int iCharLevel = pci.iLevel;
				byte byEvolution = pci.byEvolution;
				byte byEnhance = pci.byEnhance;
				PlayerSlotSkillList skillList = pci.SkillSlot;

                // A fresh helper is built for each call, so nothing cached is shared between
                // calls.
                MyCharTotalStat_BattlePower myCharStat = new MyCharTotalStat_BattlePower(charMaster, byEvolution, byEnhance, artifactList);
				CharStat_Result totalCharStat = new CharStat_Result();
                iTotalBattlePower = myCharStat.GetTatalStatAndBattlePower(pci, artifactList, ref totalCharStat, mobStat);
				return totalCharStat;
			}

			/// <summary> 유물을 장착했을 때 효과 처리 (단일 스탯 변경이 아닌 중첩 ㄱㄱ) </summary>
			public void OnArtifactEquipOn(Info_Item.Master_Item item)
			{
				// Adds onto the existing totals, so equipping two items stacks both. Stats change
				// only at the next CalcStatValues.
				_artifactStat.AddValue(item);
			}
			/// <summary> Effect of taking an artifact off </summary>
			public void OnArtifactEquipOff(Info_Item.Master_Item item)
			{
				// Should receive the same item that was passed to OnArtifactEquipOn, so the
				// subtraction cancels that addition.
				_artifactStat.SubValue(item);
			}
			/// <summary> 카드 진화시 관련 스탯 변경 처리 </summary>
			public void OnCharEvolution(byte byCharEvolution)
			{
				// Evolution below 1, or no master, clears the growth data. calcAddMainStat then
				// adds no level growth.
				_evolGrowth = (_charMasterRef == null || byCharEvolution < 1)	? null : _charMasterRef.GetEvolutionGrowth(byCharEvolution);
			}
			/// <summary> 카드 강화시 관련 스탯 변경 처리 </summary>
			public void OnCharEnhance(byte byCharEnhance)
			{
				_enhAddStat = null;
				// The field is filled through the out parameter. A null result means
				// calcAddMainStat adds no enhance bonus.
				MonoSingleton<Info_Manager>.instance.Char.TryGetEnhanceAddStat(byCharEnhance, out _enhAddStat);
			}

			/// <summary> 유물, 버프 등 전투력 영향을 주는 모든 요인의 신규 CharStat 계산 </summary>
			public void CalcCharTotalStatTo(PlayerCharInfo pci, PlayerSlotArtifactList artifactList, ref CharStat_Result totalCharStat)
			{
				// No mobStat is passed, so no stage monster multipliers apply. Whether passive
				// skills apply depends on Info_InGame.isApplyPassiveSkillStat.
				totalCharStat.CalcStatValues(pci, _artifactStat, artifactList, _evolGrowth, _enhAddStat, Info_InGame.isApplyPassiveSkillStat);
			}

			/// <summary> 스탯 UI 데이터 제공용 </summary>
			public void GetCharStatsForStatUI(PlayerCharInfo pci, PlayerSlotArtifactList artifactList, ref CharStat_Result totalStats, ref CharStat_Result baseStats)
			{
				// 전체 stat
				CalcCharTotalStatTo(pci, artifactList, ref totalStats);		// 최종

				// 기본 stat(장비 + 카드 + 진화 기본)
				baseStats.CalcBaseStatValues(pci, _artifactStat, _evolGrowth, _enhAddStat);
			}






			/// <returns> 계산된 전투력 </returns>
			public int GetTatalStatAndBattlePower(PlayerCharInfo pci, PlayerSlotArtifactList artifactList, ref CharStat_Result totalCharStat, StageMonsterStat_Values mobStat = null)
			{
				int iCharLevel = pci.iLevel;
				byte byEvolution = pci.byEvolution;
				byte byEnhance = pci.byEnhance;
				PlayerSlotSkillList skillList = pci.SkillSlot;

				// Fills totalCharStat first. The battle power below reads its final STR/AGI/INT,
				// after any mob multipliers.
				totalCharStat.CalcStatValues(pci, _artifactStat, artifactList, _evolGrowth, _enhAddStat, Info_InGame.isApplyPassiveSkillStat, mobStat);

				float str = totalCharStat[ECHAR_STAT_TYPE.STR];
				float agi = totalCharStat[ECHAR_STAT_TYPE.AGI];
				float _int = totalCharStat[ECHAR_STAT_TYPE.INT];

				float fMainStatImportance = Info_Stat.CharStat_Result.CalcBattlePower(str, agi, _int);          // 주스탯 중요도

                // Each evolution step adds a flat 193. Evolution 2 gives 386.
                float fCharLevel = byEvolution * 193; // 캐릭터 돌파 레벨
				float fCharEnhanceLevel = byEnhance * 109; // 캐릭터 강화 레벨

				// Grows with the square of the level. Level 10 gives 10*10*0.1 = 10.
				float fLevel = iCharLevel * iCharLevel * 0.1f;
				float fSkillLevel = skillList.GetSkillLevelSum() * 2;              // 모든 스킬 레벨 총합 x 2

                // 총 전투력 = 주스탯 중요도 + 캐릭터 돌파 레벨 + 캐릭터 강화 레벨 + 캐릭터 레벨 + 보유 스킬 레벨 총합
                float fTotalPower = fMainStatImportance + fCharLevel + fCharEnhanceLevel + fLevel + fSkillLevel;
                // Always rounds up. Main stats 93.5 + evolution 386 (2) + enhance 327 (3) + level
                // 10 (10) + skill sum 15*2 = 30 gives 846.5, returned as 847.
                return Convert.ToInt32(Math.Ceiling(fTotalPower));
			}
		}
	}
