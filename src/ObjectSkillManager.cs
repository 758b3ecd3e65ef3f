/*
 * Owns the two spell-card account objects, one per side, created on first access, kept across
 * scene loads and given a parent character and spell list before battle. It also creates one
 * object-skill Char_Object per caster and skill, stored under a string key and kept disabled until
 * UseSkill starts its loop. The account's UseSpellSkill timers lead back into UseSkill here, and
 * NotifyInGameFinished destroys every object so the next battle starts fresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectSkillManager : MonoSingleton<ObjectSkillManager>
{
    public enum eAccountType
    {
        PLAYER,
        MONSTER,
    }

    Char_Object_Account _charObjectAccount_Player = null;
    Char_Object_Account _charObjectAccount_Monster = null;

    /// <summary>
    /// Creates a tagged GameObject with an account component on first read; this happens again
    /// after DeleteAllObjects nulls the field.
    /// </summary>
    public Char_Object_Account charObjectAccount_Player
    {
        get 
        {
            if (_charObjectAccount_Player == null)
            {
                GameObject player = new GameObject("charObjectAccount_Player");
                player.tag = Char.ObjectTag;

                DontDestroyOnLoad(player);
                _charObjectAccount_Player = player.AddComponent<Char_Object_Account>();

                _charObjectAccount_Player.Set_SummonerType(true);
            }

            return _charObjectAccount_Player;
        }
    }

    public Char_Object_Account charObjectAccount_Monster
    {
        get 
        {
            if (_charObjectAccount_Monster == null)
            {
                GameObject monster = new GameObject("charObjectAccount_Monster");
                monster.tag = Char.ObjectTag;

                DontDestroyOnLoad(monster);
                _charObjectAccount_Monster = monster.AddComponent<Char_Object_Account>();

                _charObjectAccount_Monster.Set_SummonerType(false);
            }

            return _charObjectAccount_Monster;
        }
    }

    /// <summary>
    /// Keys are the caster's hash string followed by the skill index or table-data hash string;
    /// caster hash 12 and index 34 give "1234".
    /// </summary>
    Dictionary<string, GameObject> dicCharObject = new Dictionary<string, GameObject>();

    public void NotifyInGameFinished( )
    {
        DeleteAllObjects();
    }

    public Char_Object_Account GetEnemyAccount(string tag)
    {
        // A player tag gives the monster account, a monster tag the player account, and any other
        // tag falls back to the player account.
        if (Char.IsPlayerTag(tag))
            return charObjectAccount_Monster;
        else if (Char.IsMonsterTag(tag))
            return charObjectAccount_Player;

        return charObjectAccount_Player;
    }

    public void CheckObjectSkill_Init(Char CastChar, Info_Skill.Master_Skill skillInfo)
    {
        // A positive table index wins; table data is used only when the index is zero or less, and
        // neither creates nothing.
        if (skillInfo.iObjectSkillTable_Index > 0) { InitSkill(CastChar, skillInfo.iObjectSkillTable_Index); }
        else if (skillInfo.objectSkillTableData != null) { InitSkill_EffectEditor(CastChar, skillInfo.objectSkillTableData); }
    }

    public void InitSkill( Char CastChar, int objectSkill_Index )
    {
        CreateSkill( CastChar, objectSkill_Index);

        // Rebuilds the key CreateSkill just added, then starts the object disabled.
        Char_Object charObject = dicCharObject[ CastChar.GetHashCode().ToString() + objectSkill_Index.GetHashCode().ToString()].GetComponent<Char_Object>();

        charObject.SetInitDisable();
    }

    void CreateSkill(Char CastChar, int objectSkill_Index )
    {
        // The index must exist in dicAddObject_Base; a missing key throws before anything is
        // created.
        Info_AddObject.cAddObject_Base cAddObject_Base = MonoSingleton<Info_Manager>.instance.AddObject.dicAddObject_Base[objectSkill_Index];
        GameObject addSkillObject = MonoSingleton<CharManager>.instance.CreateChar_Object(DisableCharObject, CastChar, cAddObject_Base, Char.ObjectTag);

        // Dictionary.Add throws on a duplicate key, so each caster and index pair is created once
        // until DeleteAllObjects clears the map.
        dicCharObject.Add(CastChar.GetHashCode().ToString() + objectSkill_Index.GetHashCode().ToString(), addSkillObject);
    }

    public void UseSkill( Char CastChar, int objectSkill_Index, int calledSkillID )
    {
        string mapKey = CastChar.GetHashCode().ToString() + objectSkill_Index.GetHashCode().ToString();
        // An unknown caster and index pair is ignored.
        if (dicCharObject.ContainsKey(mapKey))
        {
            Char_Object charObject = dicCharObject[mapKey].GetComponent<Char_Object>();

            charObject.OnSkillLoop(CastChar, calledSkillID, null);
        }
    }


    void InitSkill_EffectEditor(Char CastChar, ObjectTableData objectData)
    {
        CreateSkill_EffectEditor(CastChar, objectData);

        Char_Object charObject = dicCharObject[CastChar.GetHashCode().ToString() + objectData.GetHashCode().ToString()].GetComponent<Char_Object>();

        charObject.SetInitDisable();
    }

    void CreateSkill_EffectEditor(Char CastChar, ObjectTableData objectData)
    {
        Info_AddObject.cAddObject_Base cAddObject_Base = new Info_AddObject.cAddObject_Base(objectData);
        GameObject addSkillObject = MonoSingleton<CharManager>.instance.CreateChar_Object(DisableCharObject, CastChar, cAddObject_Base, Char.ObjectTag);

        dicCharObject.Add(CastChar.GetHashCode().ToString() + objectData.GetHashCode().ToString(), addSkillObject);
    }

    public void UseSkill_EffectEditor(Char CastChar, ObjectTableData objectData)
    {
        string mapKey = CastChar.GetHashCode().ToString() + objectData.GetHashCode().ToString();
        if (dicCharObject.ContainsKey(mapKey))
        {
            Char_Object charObject = dicCharObject[mapKey].GetComponent<Char_Object>();

            // The map key's hash is passed as the called skill ID, with the linked skill table
            // data.
            charObject.OnSkillLoop(CastChar, mapKey.GetHashCode(), objectData.goLinkSkillTableData_OnlyEffectEditor);
        }
    }

    public void UseSkill_OnlyEffectEditor(Char CastChar, ObjectTableData objectData)
    {
        string mapKey = CastChar.GetHashCode().ToString() + objectData.GetHashCode().ToString();
        // Unlike UseSkill_EffectEditor, this creates the object on demand and starts its loop
        // without SetInitDisable.
        if (!dicCharObject.ContainsKey(mapKey))
        {
            CreateSkill_EffectEditor(CastChar, objectData);
        }

        Char_Object charObject = dicCharObject[mapKey].GetComponent<Char_Object>();

        charObject.OnSkillLoop(CastChar, mapKey.GetHashCode(), objectData.goLinkSkillTableData_OnlyEffectEditor);
    }

    /// <summary>
    /// Handed to CreateChar_Object as the callback that deactivates the created object.
    /// </summary>
    void DisableCharObject(Char_Object charObject)
    {
        charObject.SetActive(false);
    }

    void DeleteAllObjects()
    {
        Dictionary<string, GameObject>.Enumerator it = dicCharObject.GetEnumerator();

        while (it.MoveNext())
            GameObject.Destroy(it.Current.Value);

        dicCharObject.Clear();

        // Nulling the fields lets the account properties create fresh accounts on the next read.
        if (_charObjectAccount_Player != null)
        {
            GameObject.Destroy(_charObjectAccount_Player.cachingGO);
            _charObjectAccount_Player = null;
        }

        if (_charObjectAccount_Monster != null)
        {
            GameObject.Destroy(_charObjectAccount_Monster.cachingGO);
            _charObjectAccount_Monster = null;
        }
    }

    public void SetParentCharObjectAccount_Set(eAccountType accountType = eAccountType.PLAYER, Char parentChar = null, bool bExceptionParentGO = true)
    {
        // Reading both properties creates any missing account; the enum value indexes the array,
        // PLAYER 0 and MONSTER 1.
        Char_Object_Account[] arrCharObjectAccount = { charObjectAccount_Player, charObjectAccount_Monster };

        Char_Object_Account charObjectAccount = arrCharObjectAccount[(int)accountType];

        SetParentCharObjectAccount(charObjectAccount, parentChar, bExceptionParentGO);
    }

    void SetParentCharObjectAccount(Char_Object_Account account, Char parentChar, bool bExceptionParentGO = true)
    {
        // False assigns the parent directly. True changes it only when the account's creator
        // already equals the given char, moving it to a random other char from GetLiveCharList for
        // that char's tag; with none left the parent stays.
        if (!bExceptionParentGO)
        {
            account.CreatorChar = parentChar;
            account.SetParentChar(parentChar);
        }
        else if (account.CreatorChar == parentChar && account.CreatorChar != null)
        {
            List<Char> liveTargetList = MonoSingleton<CharManager>.instance.GetLiveCharList(parentChar.IsPlayerTag(), false);

            liveTargetList.Remove(parentChar);

            if (liveTargetList.Count <= 0) return;

            int randomTargetIndex = Random.Range(0, liveTargetList.Count);

            account.CreatorChar = liveTargetList[randomTargetIndex];
            account.SetParentChar(liveTargetList[randomTargetIndex]);
        }
    }

    public void InitSkill_Account_Player(List<PlayerSpellInfo> lstSpell = null)
    {
        Char player_0 = MonoSingleton<CharManager>.instance.Get_Player_0();
        SetParentCharObjectAccount_Set(eAccountType.PLAYER, player_0, false);

        if (lstSpell == null)
        {
            lstSpell = MonoSingleton<Info_Manager>.instance.InGame.Get_MySpellSkillList();
        }

        // The parent is set first because LoadSkill_Object_Account copies CreatorChar into its
        // parent.
        charObjectAccount_Player.LoadSkill_Object_Account(lstSpell);
    }

    public void InitSkill_Account_Monster(List<PlayerSpellInfo> lstSpell = null)
    {
        Char monster_0 = MonoSingleton<CharManager>.instance.Get_Monster_0();
        // Without a first monster the account keeps its previous parent but still loads the spell
        // list.
        if (monster_0 != null)
        {
            SetParentCharObjectAccount_Set(eAccountType.MONSTER, monster_0, false);
        }

        if (lstSpell == null)
        {
            lstSpell = MonoSingleton<Info_Manager>.instance.InGame.Get_EnemySpellSkillList();
        }

        charObjectAccount_Monster.LoadSkill_Object_Account(lstSpell);
    }

    public void UseSkill_Account(bool bPlayer, ref SummonInfo.sDeckInfo sInfo)
    {
        UseSkill_Account(bPlayer, sInfo.iCardSlotIndex, sInfo.byEvolution, sInfo.iSlotCost, sInfo.iPID);
    }

    public void UseSkill_Account(bool bPlayer, int slotIndex, byte byEvolution, int iDeckSlotCost, int skillPID = 0)
    {
        // bPlayer picks the account and is also passed on as bMyTeam.
        Char_Object_Account account = (bPlayer)? charObjectAccount_Player : charObjectAccount_Monster;

        account.UseSpellSkill(bPlayer, slotIndex, byEvolution, iDeckSlotCost, skillPID);
    }

    public float Get_AccountSkill_DelayTime()
    {
        // Reports only the player account's remaining motion time, 1.5 seconds right after a cast.
        return charObjectAccount_Player.Get_SkillMotionTime();
    }
}
