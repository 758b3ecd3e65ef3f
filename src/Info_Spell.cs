/*
 * Loads three master tables for spells, summoner experience tiers and spell enhance steps, and
 * keeps the player's owned spells in a dictionary keyed by spell PID. Data_Init must run before
 * any lookup, because each table dictionary is replaced by the loaded file and the owned-spell
 * dictionary starts empty. Owned spells come from server replies (list, inprint, evolution,
 * enhance) or the tutorial helper, and all new entries go through addToMySpellDic. Seal and open
 * checks compare a spell's required level and grade with the summoner's tier. The tier is found
 * from the summoner card's train exp through the experience table. Master_Spell carries a
 * non-serialized link to an owned entry, which the sort reads and ClearAllMySpells cuts.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Linq;

public class Info_Spell : InfoType
{
  private const string c_fileSpell_Table = "Spell_Table";
  private const string c_fileSpellSummonerExp_Table = "SpellSummonerExp_Table";
  private const string c_fileSpellEnhanceCost_Table = "SpellEnhanceCost_Table";
  /// <summary>
  /// Byte-sized grades whose declared order matters, since CheckSeal compares them with &lt;=. A
  /// higher grade satisfies every lower requirement.
  /// </summary>
  public enum ESUMMON_GRADE : byte
  {
    LIGHT = 0,
    SAINT,
    PROFESSOR,
    ARCMAGE,
    END,
  }

  /// <summary>
  /// Drops all but the last five digits, then the last two. For example, 1234567 gives 34567 and
  /// then 345.
  /// </summary>
  static public int ConvSkillToSpellPID( int iSkillPID ){ return (iSkillPID % 100000) / 100; }
  /// <summary>
  /// Keeps the last two digits as the evolution step. For example, 1234567 gives 34567 and then 67.
  /// </summary>
  static public byte ConvSkillPIDToEvolution( int iSkillPID ){ return Convert.ToByte(iSkillPID % 100000 % 100); }
  // -------------------------------------------------

  private Dictionary<int, Master_Spell> _dicMasterSpell = new Dictionary<int, Master_Spell>();
  /// <summary>
  /// Summoner experience tiers keyed by table number, as read back by TryGetSummonerExpInfo.
  /// </summary>
  private Dictionary<int, Master_SummonExp> dicSummonerExpInfo = new Dictionary<int, Master_SummonExp>();
  /// <summary>
  /// Enhance steps keyed by step number. Its Count is reported as the maximum enhance step.
  /// </summary>
  private Dictionary<byte, Master_SpellEnhance> dicMaster_SpellEnhance = new Dictionary<byte, Master_SpellEnhance>();

  /// <summary>
  /// Owned spells keyed by spell PID, so a player holds at most one entry per PID.
  /// </summary>
  private Dictionary<int, PlayerSpellInfo> _dicMySpell = new Dictionary<int, PlayerSpellInfo>();

  public override void Data_Init()
  {
    Init_SpellData();
    Init_SummonerExpInfoData();
    Init_SummonerEnhanceCostData();

    _dicMySpell = new Dictionary<int, PlayerSpellInfo>();
  }
  public override void Data_Release()
  {
    Util.DicDeleteAll(ref _dicMasterSpell);
    Util.DicDeleteAll(ref dicSummonerExpInfo);
    Util.DicDeleteAll(ref dicMaster_SpellEnhance);
    Util.DicDeleteAll(ref _dicMySpell);
  }

  void Init_SpellData()
  {
    string path = c_fileSpell_Table;
    // LoadFile comes from InfoType and its result replaces the whole dictionary.
    _dicMasterSpell = LoadFile<Dictionary<int, Master_Spell>>(path);
  }
  void Init_SummonerExpInfoData()
  {
    string path = c_fileSpellSummonerExp_Table;
    dicSummonerExpInfo = LoadFile<Dictionary<int, Master_SummonExp>>(path);
  }
  void Init_SummonerEnhanceCostData()
  {
    string path = c_fileSpellEnhanceCost_Table;
    dicMaster_SpellEnhance = LoadFile<Dictionary<byte, Master_SpellEnhance>>(path);
  }

  // -------------------------------------------------
  public bool TryGetSpellInfo( int iSpellPID, out Master_Spell spellInfo )
  {
    return _dicMasterSpell.TryGetValue(iSpellPID, out spellInfo);
  }

  public string GetSpiritNameText(int iSpellPID)
  {
    Info_Spell.Master_Spell spellInfo;
    if ( TryGetSpellInfo(iSpellPID, out spellInfo) )
    {
      return Info_Manager.instance.String.GetString(spellInfo.strSpiritName);
    }
    return string.Empty;
  }

  /// <summary>
  /// Returns the lowest-level spell of this summoner that the given level cannot open yet. If a
  /// summoner's spells need levels 1, 5 and 10 and iSumLevel is 5, the spell needing level 10 comes
  /// back. The method returns false when every spell is already open or the summoner has none.
  /// </summary>
  public bool TryGetNextOpenSpell( int iSummonerPID, int iSumLevel, out Master_Spell info )
  {
    info = null;

    var list = from entry in _dicMasterSpell
                    where (entry.Value.iNeedSummonerPID == iSummonerPID)
                    orderby entry.Value.iNeedLevel
                    select entry;

    foreach (var pair in list)
    {
      Master_Spell spell = pair.Value;
      if ( spell.IsEnableOpen(iSumLevel) == false )
      {
        info = spell;
        break;
      }
    }

    return info != null;
  }

  // -------------------------------------------------
  public bool TryGetSpellInfoBySkillPID( int iSkillPID, out Master_Spell spellInfo )
  {
    int spellPID = ConvSkillToSpellPID(iSkillPID);
    return TryGetSpellInfo(spellPID, out spellInfo);
  }

  // 반환 - 영혼석 pid, 못찾으면 -1
  public int GetSpellInfoBySkillPID( int iSkillPID )
  {
    int iSpellPID = ConvSkillToSpellPID(iSkillPID);
    // Answers with the converted spell PID only when the master table has that spell, and with -1
    // otherwise.
    return _dicMasterSpell.ContainsKey(iSpellPID) ? iSpellPID : -1;
  }

  // -------------------------------------------------
  public int GetSpellCost(int iSpellPID)
  {
    Info_Spell.Master_Spell spellInfo;
    return TryGetSpellInfo(iSpellPID, out spellInfo) ? spellInfo.iUseCost : 0;
  }

  public Def.E_ATTRIBUTE GetSpellAttribute(int iSpellPID)
  {
    Info_Spell.Master_Spell spellInfo;
    return TryGetSpellInfo(iSpellPID, out spellInfo) ? spellInfo.eAttribute : Def.E_ATTRIBUTE.NONE;
  }
  
  // -------------------------------------------------
  public bool TryGetSummonerExpInfo( int iNum, out Master_SummonExp info )
  {
    return dicSummonerExpInfo.TryGetValue(iNum, out info);
  }

  /// <summary>
  /// Walks the table in enumeration order and keeps the last tier whose iCom_StartExp is at or
  /// below iExp, stopping at the first tier above it. With start values 0, 100 and 300 and an iExp
  /// of 150, the 100 tier is chosen. An iExp below the first start leaves info null and returns
  /// false.
  /// </summary>
  public bool TryGetSummonerClassInfo( int iExp, out Master_SummonExp info )
  {
    info = null;
    var iter = dicSummonerExpInfo.GetEnumerator();
    while (iter.MoveNext())
    {
      var pair = iter.Current;

      if (iExp < pair.Value.iCom_StartExp)
        break;

      info = pair.Value;
    }
    return (info != null);
  }

  // 소환수 해금에 필요한 소환사 정보
  public Master_SummonExp GetNeedSummonerSummonExp(int iSummonerPID)
  {
    Info_Spell.Master_SummonExp gradeinfo = null;
    Info_Manager mInfo = Info_Manager.instance;
    // When the player does not hold the summoner card, no tier is looked up and null is returned.
    PlayerMyCharInfo card = mInfo.Card.GetMyCardByPID(iSummonerPID, true);
    if( card != null )
      mInfo.Spell.TryGetSummonerClassInfo(card.iSummonTrainExp, out gradeinfo);
    return gradeinfo;
  }

  // 영혼강화 단계 정보
  public bool TryGetMaster_SpellEnhance( byte byEnhance, out Master_SpellEnhance info )
  {
    return dicMaster_SpellEnhance.TryGetValue(byEnhance, out info);
  }

  /// <summary>
  /// Assumes the enhance table holds one row per step, so the row count is the top step.
  /// </summary>
  public int GetMaxSpellEnhance()
  {
    return dicMaster_SpellEnhance.Count;
  }

  // -------------------------------------------------
  // 나의 영혼석 정보
  private void addToMySpellDic(PlayerSpellInfo psi)
  {
    // Dictionary.Add throws on a duplicate PID, so a caller that may already own the spell must
    // check first, as Recv_Rpy_Spell_Inprint does.
    _dicMySpell.Add(psi.iSpell_PID, psi);
  }

  private PlayerSpellInfo addMySpell( SRNet.SSpell spell )
  {
    PlayerSpellInfo newInfo = PlayerSpellInfo.CreatePlayerSpellInfo(this, ref spell, true);

    addToMySpellDic(newInfo);

    return newInfo;
  }

  /// <summary>
  /// Builds a network spell record by hand so that tutorial spells follow the same creation path as
  /// server-sent ones.
  /// </summary>
  public PlayerSpellInfo AddMySpellForTutorial(long lSpell_UID, int iSpell_PID, byte Enhance, byte Evolution)
  {
    SRNet.SSpell ssp = new SRNet.SSpell();

    ssp.lSpell_UID = lSpell_UID;
    ssp.iSpell_PID = iSpell_PID;
    ssp.byEnhance = Enhance;
    ssp.byEvolution = Evolution;

    return addMySpell(ssp);
  }

  // -------------------------------------------------
  public bool TryGetMySpell( int iPID, out PlayerSpellInfo info )
  {
    return _dicMySpell.TryGetValue(iPID, out info);
  }

  /// <summary>
  /// Linear scan, because the dictionary is keyed by PID and not by UID.
  /// </summary>
  public bool TryGetMySpell( long lUID, out PlayerSpellInfo info )
  {
    info = null;
    var e = _dicMySpell.GetEnumerator();
    while (e.MoveNext())
    {
      PlayerSpellInfo psi = e.Current.Value;
      if (psi.lSpell_UID == lUID)
      {
        info = psi;
        break;
      }
    }
    return info != null;
  }

  public bool IsHaveSpell(int iPID)
  {
    return _dicMySpell.ContainsKey(iPID);
  }

  /// <summary>
  /// Returns 0 when the spell is not owned.
  /// </summary>
  public long GetMySpellUID(int iPID)
  {
    PlayerSpellInfo psi;
    if( TryGetMySpell(iPID, out psi) )
      return psi.lSpell_UID;
    return 0L;
  }

  public byte GetMySpellEvolutionStep(int iPID)
  {
    PlayerSpellInfo psi;
    if (TryGetMySpell(iPID, out psi))
      return psi.byEvolution;
    return 0;
  }

  public byte GetMySpellEnhanceStep(int iPID)
  {
    PlayerSpellInfo psi;
    if (TryGetMySpell(iPID, out psi))
      return psi.byEnhance;
    return 0;
  }

  public void GetMySpellEvolutionAndEnhanceStep(int iPID, out byte byEvolutionStep, out byte byEnhanceStep)
  {
    PlayerSpellInfo psi;
    if (TryGetMySpell(iPID, out psi))
    {
      byEvolutionStep = psi.byEvolution;
      byEnhanceStep = psi.byEnhance;
    }
    else 
    {
      // An unowned PID reports both steps as 0.
      byEvolutionStep = byEnhanceStep = 0;
    }
  }

  public void GetMySpellEvolutionAndEnhanceStep(long nUID, out byte byEvolutionStep, out byte byEnhanceStep)
  {
    PlayerSpellInfo psi;
    if (TryGetMySpell(nUID, out psi))
    {
      byEvolutionStep = psi.byEvolution;
      byEnhanceStep = psi.byEnhance;
    }
    else
    {
      byEvolutionStep = byEnhanceStep = 0;
    }
  }

  private void ClearAllMySpells()
  {
    // Each owned entry is asked to cut its link before the dictionary is emptied.
    var iter = _dicMySpell.GetEnumerator();
    while(iter.MoveNext())
    {
      iter.Current.Value.CutLinkMySpellInfo();
    }

    _dicMySpell.Clear();
  }

  public void OnInGameTutorialFinished()
  {
    ClearAllMySpells();
  }

  // -------------------------------------------------
  public List<Master_Spell> GetSpellList(int iSummonerPID)
  {
    var list = new List<Master_Spell>();

    var iter = _dicMasterSpell.GetEnumerator();
    while (iter.MoveNext())
    {
      Info_Spell.Master_Spell spell = iter.Current.Value;
      if (spell.iNeedSummonerPID == iSummonerPID && spell.bUserSpell)
        list.Add(spell);
    }

    SortSpellList(iSummonerPID, ref list);
    return list;
  }

  public void SortSpellList(int iSummonerPID, ref List<Master_Spell> lstSpell)
  {
    Info_Spell.Master_SummonExp summonExp = GetNeedSummonerSummonExp(iSummonerPID);
    // Without a tier for the summoner, the list keeps its dictionary enumeration order.
    if (summonExp == null)
    {
      return;
    }

    // Owned spells come first. Among unowned ones, spells whose seal check passes come before the
    // rest. Ties are broken by iNeedLevel. Equal levels compare as 0, and the sort is unstable,
    // so their relative order is arbitrary.
    lstSpell.Sort((Info_Spell.Master_Spell front, Info_Spell.Master_Spell back) =>
    {
      bool isMyFront = front.IsExistInMySpell();
      bool isMyBack = back.IsExistInMySpell();
      // When both spells are owned, the seal check is skipped and only the level comparison
      // decides.
      if (isMyFront || isMyBack)
      {
        if (isMyFront != isMyBack)
        {
          return isMyFront ? -1 : 1;
        }
      }
      else
      {
        // Each CheckSeal here reuses the one tier looked up before the sort, so the summoner card
        // is not fetched again per comparison.
        bool isSealFront = front.CheckSeal(summonExp);
        bool isSealBack = back.CheckSeal(summonExp);
        if (isSealFront != isSealBack)
        {
          return isSealFront ? -1 : 1;
        }
      }

      return front.iNeedLevel.CompareTo(back.iNeedLevel);
    });
  }

  // -------------------------------------------------
    //덱을 위해서 나는 영혼석 리스트를 만드는겁니다.
  public void FillAsDeckCard(ref List<Info_Deck.CDeckCard> lstDeckCard )
  {
    // Appends one spell-slot deck card per owned spell UID, after whatever the list already holds.
    var iter = _dicMySpell.GetEnumerator();

    while (iter.MoveNext())
      lstDeckCard.Add(new Info_Deck.CDeckCard(Def.EDECKSLOT_TYPE.SPELL, iter.Current.Value.lSpell_UID));
  }

  /// <summary>
  /// True as soon as any unowned spell in the whole master table passes its own seal check. Each
  /// check looks up that spell's summoner card.
  /// </summary>
  public bool CheckSpellBookSealEnable()
  {
    bool bSealEnable = false;
    var iter = _dicMasterSpell.GetEnumerator();
    while (iter.MoveNext())
    {
      KeyValuePair<int, Master_Spell> infoPair = iter.Current;

      if (_dicMySpell.ContainsKey(infoPair.Key) == false &&
          infoPair.Value.CheckSeal() ){
        bSealEnable = true;
        break;
      }
    }
    return bSealEnable;
  }
  /// <summary>
  /// Returns the PID of the lowest-level unowned spell of this summoner whose seal check passes, or
  /// -1 when there is none.
  /// </summary>
  public int FindSpellBookSealEnablePID( int iSummonerPID ) 
  {
    var list = from entry in _dicMasterSpell
                    where (entry.Value.iNeedSummonerPID == iSummonerPID)
                    orderby entry.Value.iNeedLevel
                    select entry;

    foreach (var pair in list)
    {
      if (_dicMySpell.ContainsKey(pair.Key) == false &&
              pair.Value.CheckSeal())
      {
          return pair.Value.iPID;         
      }
    }
    return -1;
  }

  public bool IsSpellOnSummoner( int iSummonerPID, int SpellPID )
  {
    Master_Spell info = null;
    if (  TryGetSpellInfo(SpellPID, out info) ){

      return info.iNeedSummonerPID == iSummonerPID;
    }

    return false;
  }

  // -------------------------------------------------
  public void Recv_Rpy_Spell_List( SRNet.Rpy_Spell_List rpy )
  {
    var e = rpy.lstSpell.GetEnumerator();
    while (e.MoveNext())
      addMySpell(e.Current);
  }
  /// <summary>
  /// Inprint on an owned spell only updates its evolution step. Otherwise a new owned entry is
  /// built from the reply.
  /// </summary>
  public void Recv_Rpy_Spell_Inprint( SRNet.Rpy_Spell_Inprint rpy )
  {
    PlayerSpellInfo psi;

    if( TryGetMySpell(rpy.iSpell_PID, out psi) )
    {
      psi.Recv_Rpy_Spell_Evolution(rpy.byEvolution);
    }
    else
    {
      PlayerSpellInfo newInfo = PlayerSpellInfo.CreatePlayerSpellInfo(this, rpy, true);
      addToMySpellDic(newInfo);
    }
  }
  /// <summary>
  /// Returns the PID of the evolved spell, or 0 when the UID is not owned.
  /// </summary>
  public int Recv_Rpy_Spell_Evolution( SRNet.Rpy_Spell_Evolution rpy )
  {
    int spell_PID = 0;
    PlayerSpellInfo psi;

    if (TryGetMySpell(rpy.lSpell_UID, out psi))
    {
      psi.Recv_Rpy_Spell_Evolution(rpy.byEvolution);
      spell_PID = psi.iSpell_PID;
    }

    return spell_PID;
  }

  /// <summary>
  /// Returns null when no owned spell has the UID.
  /// </summary>
  public PlayerSpellInfo Recv_Rpy_Spell_Enhance( SRNet.Rpy_Spell_Enhance rpy )
  {
    PlayerSpellInfo psi = null;

    if (TryGetMySpell(rpy.lSpell_UID, out psi))
      psi.Recv_Rpy_Spell_Enhance(rpy.byEnhance);

    return psi;
  }
  // -------------------------------------------------
  [Serializable]
  public class SpellEvolutionCost
  {
    public readonly int iSpritStonePID;
    public readonly int iSpritStoneQty;
    public readonly int iGold;
  }

  [Serializable]
  public class Master_Spell
  {
    public readonly int iPID;
    public readonly string strSpellName;
    public readonly string strSpiritName;
    public readonly string strSpiritIcon;
    public readonly string strSpiritImage;
    public readonly string strSpellIcon;
    public readonly string strSkillCutEffectName;
    public readonly Def.E_ATTRIBUTE eAttribute;
    public readonly int iUseCost;
    public readonly bool bUserSpell;

    #region Specific
    public readonly int iNeedSummonerPID;
    public readonly ESUMMON_GRADE eNeedSummonGrade;
    public readonly int iNeedLevel;
    public readonly int iInprintCost_Gold;
    public readonly int iInprintCost_Dia;
    #endregion

    /// <summary>
    /// Private tables are filled only by deserialization. Their index follows the evolution or
    /// enhance step, as the getters below show.
    /// </summary>
    readonly private int[] EvolutionSkillPIDs;
    readonly private SpellEvolutionCost[] EvolutionCosts;

    readonly private float[] EnhanceValues;

    /// <summary>
    /// Kept out of serialization so that runtime ownership never reaches the loaded table data.
    /// </summary>
    [NonSerialized]
    private PlayerSpellInfo _mySpellInfo;


    // -----------------------------------------------
    public void LinkMySpellInfo( PlayerSpellInfo spi ){ _mySpellInfo = spi; }
    public void CutLinkMySpellInfo(){ _mySpellInfo = null; }
    public PlayerSpellInfo GetMySpellInfo() { return _mySpellInfo; }
    public bool IsExistInMySpell() { return _mySpellInfo != null; }

    // -----------------------------------------------
    public int GetSkillPID(byte byEvolution)
    {
      // Evolution 0 and 1 both read index 0, and step n otherwise reads index n-1. With three
      // entries, step 3 reads index 2, while step 4 gives index 3 and falls back to index 0. A
      // missing array yields 0.
      int iRet = 0;

      if (EvolutionSkillPIDs != null)
      {
        if( byEvolution > 0 )
          --byEvolution;

        int iMax = EvolutionSkillPIDs.Length;
        if (byEvolution < iMax)
          iRet = EvolutionSkillPIDs[byEvolution];
        else
          iRet = EvolutionSkillPIDs[0];
      }
      return iRet;
    }

    /// <summary>
    /// Returns true only at full evolution, when there is no next cost. Otherwise it reads the cost
    /// at index evolution-1; for example, step 2 reads EvolutionCosts[1]. Step 0, a missing array,
    /// or an index past the end leaves evolCost null.
    /// </summary>
    public bool GetEvolutionCost(byte byEvolution, out SpellEvolutionCost evolCost)
    {
      evolCost = null;
      bool bFull = false; 
      if (EvolutionCosts != null && byEvolution > 0)
      {
        if (Def.ValCheck.IsFullEvolution(byEvolution) == true)
        {
          bFull = true;
        }
        else
        {
          var nextProcEvolution = (byEvolution - 1);
          if (nextProcEvolution < EvolutionCosts.Length)
            evolCost = EvolutionCosts[nextProcEvolution];          
        }
      }
      return bFull;
    }


    //강화 단계에 따른 값을 돌려줌
    public float GetEnhanceValue(byte byEnhnace)
    {
      float fAdd = 0f;
      // Steps past the table are clamped to its last entry. With four values, step 7 reads index
      // 3. An empty table gives 0.
      int iMax = EnhanceValues.Length;
      if (iMax > 0)
      {
        int iIdx = System.Math.Min(byEnhnace, iMax-1);
        fAdd = EnhanceValues[iIdx];
      }

      return fAdd;
    }

    public bool CheckSeal()
    {
      // A spell with no summoner requirement (PID at or below 0) never counts as unsealable.
      if (iNeedSummonerPID <= 0)
        return false;

      var summonExp = Info_Manager.instance.Spell.GetNeedSummonerSummonExp(iNeedSummonerPID);
      if (summonExp == null)
        return false;

      return CheckSeal(summonExp);
    }

    public bool CheckSeal(Info_Spell.Master_SummonExp summonExp)
    {
      if (summonExp == null)
        return false;

      // Both the summoner level and the grade must reach the spell's requirement.
      return iNeedLevel <= summonExp.iSumLevel &&
        eNeedSummonGrade <= summonExp.eSummonGrade;
    }

    public bool IsEnableOpen( int iSumLevel )
    {
      // Only the level is compared here; the grade requirement is not checked.
      return iNeedLevel <= iSumLevel;
    }
  }

  /// <summary>
  /// One tier row. TryGetSummonerClassInfo reads iCom_StartExp, and CheckSeal reads iSumLevel and
  /// eSummonGrade.
  /// </summary>
  [Serializable]
  public class Master_SummonExp
  {
    public readonly int iNum;
    public readonly ESUMMON_GRADE eSummonGrade;
    public readonly int iSumLevel;
    public readonly int iSummonExp;
    public readonly int iStartExp;
    public readonly int iEndExp;
    public readonly int iCom_StartExp;
    public readonly int iCom_EndExp;
    public readonly int iGoldCost;
    public readonly int iCrystalCost;
  }

  [Serializable]
  public class SpellEnhanceNeedItem
  {
    public readonly int itemPID;
    public readonly int itemValue;
  }

  [Serializable]
  public class Master_SpellEnhance
  {
    public readonly byte byEnhance;	//	강화 단계
    public readonly float fOpenProb;		//	강화 성공 확률
    public readonly float fHideProb;     //  감추기 확률

    public readonly List<SpellEnhanceNeedItem> lstNeedItem;			//	강화에 필요한 아이템 리스트
    public readonly int iGoldCost;			//	강화에 필요한 골드
    public readonly int iDiaCost;

    public bool IsItemOn()
    {
      // Starts as true, so an empty need list counts as satisfied.
      bool bAllOn = true;
      var itemInfo = Info_Manager.instance.Item;
      foreach ( var item in lstNeedItem ){
        
        // Fails as soon as one item is short; needing 5 while holding 4 gives false.
        if( item.itemValue > itemInfo.GetHaveItemQty(item.itemPID) ){
          bAllOn = false;
          break;
        }
      }

      return bAllOn;
    }
  }
}
