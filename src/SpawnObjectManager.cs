/*
 * Pre-builds, during stage loading, the characters, skill components, object characters and
 * summoned characters a battle will use, and keeps them inactive in pools so they can be handed
 * out later instead of being created mid-fight. PushSpawnObjectTo creates the parent containers
 * and fills a queue of load steps, each carrying a progress weight; running a character step calls
 * SpawnChar, which calls Init_Skill_Effect_Object, which walks the character's skills and every
 * skill they chain into and registers one or more instances of each. The Find_ methods hand out
 * pooled entries by setting bUse, while SummonedChar_Unused and
 * ReleaseUseSkill_Other_AND_OtherSummon clear it again. DeleteAllObject destroys the pooled
 * objects and containers, and Clear_ObjectData only empties the bookkeeping.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Awake keeps this manager alive across scene loads, so its pools are refilled for each stage by
/// PushSpawnObjectTo and emptied by UnLoad.
/// </summary>
public class SpawnObjectManager : MonoSingleton<SpawnObjectManager>
{
    /// <summary>
    /// Pool entry for a player or monster character spawned by SpawnChar; Find_Normal_Object sets
    /// bUse to true and nothing in this class sets it back, so each entry is handed out at most
    /// once.
    /// </summary>
    private class listSpawn_Normal_Charater_Info
    {
        public bool bUse;
        public int iPID;
        public GameObject go;
    }

    /// <summary>
    /// Pool entry for one prepared skill component: iPID is the owning card's PID, iSkillIndex the
    /// skill PID and strTagName the owner's tag copied at registration time.
    /// </summary>
    public class listSpawn_SkillObjectInfo
    {
        public bool bUse;
        public int iPID;
        public int iSkillIndex;
        public string strTagName;
        public Skill_Base skill;
    }

    /// <summary>
    /// Object character created for a skill that points into the add-object table; goParent is the
    /// character whose skill caused it to be created.
    /// </summary>
    private class listSpawn_Object_Charater_Info
    {
        public GameObject goParent;
        public GameObject goObjectChar;
    }

    /// <summary>
    /// Summoned character prepared for a skill; goParent is the summoning character and bUse marks
    /// it as handed out until SummonedChar_Unused clears it.
    /// </summary>
    private class listSpawn_Summon_Charater_Info
    {
        public GameObject goParent;
        public GameObject goSummonChar;
        public bool bUse;
        public int iPID;
    }

    /// <summary>
    /// Containers created by InitStageObject; pooled objects are parented under them, and
    /// DeleteAllObject destroys them and resets the fields to null.
    /// </summary>
    GameObject goParent_Normal_Object = null;
    GameObject goParent_SkillObject = null;
    GameObject goParent_Object_Char = null;
    GameObject goParent_Summon_Char = null;
    /// <summary>
    /// Besides grouping objects, this container carries the GraveManager component added in
    /// InitStageObject.
    /// </summary>
    GameObject goParent_Object_Grave = null;

    List<listSpawn_Normal_Charater_Info> listSpawn_Normal_Object = new List<listSpawn_Normal_Charater_Info>();
    List<listSpawn_SkillObjectInfo> listSpawn_SkillObject = new List<listSpawn_SkillObjectInfo>();
    /// <summary>
    /// The key is the owner GameObject's hash code, the skill PID and the owner's tag joined as
    /// text with no separator, e.g. hash 4821 and skill 35 give "482135" followed by the tag; each
    /// list holds every instance registered under that key, such as one per charge level.
    /// </summary>
    Dictionary<string, List<listSpawn_SkillObjectInfo>> DicSpawn_SkillObject_OTHER = new Dictionary<string, List<listSpawn_SkillObjectInfo>>();
    /// <summary>
    /// Same key format as the dictionary above, used for entries registered with bSummoned true,
    /// such as a summon's own skills and summon-end skills.
    /// </summary>
    Dictionary<string, List<listSpawn_SkillObjectInfo>> DicSpawn_SkillObject_OTHER_Summon = new Dictionary<string, List<listSpawn_SkillObjectInfo>>();
    Dictionary<int, listSpawn_SkillObjectInfo> DicSpawn_Skill_Object_Combination = new Dictionary<int, listSpawn_SkillObjectInfo>();

    List<listSpawn_Object_Charater_Info> listSpawn_Object_Char = new List<listSpawn_Object_Charater_Info>();
    List<listSpawn_Summon_Charater_Info> listSpawn_Summon_Char = new List<listSpawn_Summon_Charater_Info>();


    /// <summary>
    /// One queued load step: Count is its progress weight (1 unless a subclass sets it) and DoLoad
    /// runs the step, returning a coroutine only when the caller has something to wait on.
    /// </summary>
    public abstract class InGameLoadInfo
    {
        protected int _incStepProgress = 1;
        protected InGameLoadInfo()
        {
        }

        public int Count { get { return _incStepProgress; } }

        public abstract Coroutine DoLoad();
    }

    public class InGameMgrLoadInfo : InGameLoadInfo
    {
        public delegate void FuncLoad();

        FuncLoad _funcLoad;
        /// <summary>
        /// incStep defaults to 1, so a step built without it adds one unit of progress.
        /// </summary>
        public InGameMgrLoadInfo(FuncLoad func, int incStep = 1)
        {
            _funcLoad = func;
            _incStepProgress = incStep;
        }

        /// <summary>
        /// The delegate is dropped after its first run, so a second DoLoad call does nothing; the
        /// work is synchronous, so the return value is always null.
        /// </summary>
        public override Coroutine DoLoad()
        {
            if (_funcLoad != null)
            {
                _funcLoad();
                _funcLoad = null;
            }

            return null;
        }
    }

    /// <summary>
    /// Captures every argument at enqueue time so the character is spawned only when the loader
    /// reaches this step; its weight stays at the base default of 1.
    /// </summary>
    public class InGameCharLoadInfo : InGameLoadInfo
    {
        public delegate void FuncLoad(PlayerCharInfo card, Transform trParent, string namePrefix, int nameIndex, string szTag, bool bLoadCineBattleCryEfx);

        FuncLoad _funcLoad;
        PlayerCharInfo _cardInfo;
        Transform _trParent;
        string _namePrefix;
        int _nameIndex;
        string _tag;
        bool _bLoadCineBattleCryEfx;
        public InGameCharLoadInfo(FuncLoad func, PlayerCharInfo card, Transform trParent, string namePrefix, int nameIndex, string szTag, bool bLoadCineBattleCryEfx)
        {
            _cardInfo = card;
            _funcLoad = func;
            _trParent = trParent;
            _namePrefix = namePrefix;
            _nameIndex = nameIndex;
            _tag = szTag;
            _bLoadCineBattleCryEfx = bLoadCineBattleCryEfx;
        }

        /// <summary>
        /// One-shot like the other steps: the delegate is invoked with the stored arguments and
        /// then cleared.
        /// </summary>
        public override Coroutine DoLoad()
        {
            if (_funcLoad != null)
            {
                _funcLoad(_cardInfo, _trParent, _namePrefix, _nameIndex, _tag, _bLoadCineBattleCryEfx);
                _funcLoad = null;
            }

            return null;
        }
    }

    /// <summary>
    /// Step whose delegate starts a coroutine; DoLoad passes that coroutine back so the loader can
    /// wait for it, and any later call returns null.
    /// </summary>
    public class InGameCoroutineLoadInfo : InGameLoadInfo
    {
        public delegate Coroutine FuncLoad();

        FuncLoad _funcLoad;
        public InGameCoroutineLoadInfo(FuncLoad func, int incStep)
        {
            _funcLoad = func;
            _incStepProgress = incStep;
        }

        public override Coroutine DoLoad()
        {
            Coroutine co = null;

            if (_funcLoad != null)
            {
                co = _funcLoad();
                _funcLoad = null;
            }
            return co;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Objects are destroyed first, while the collections still reference them, then the
    /// collections are emptied; Clear_ObjectData also clears the combination dictionary, which
    /// DeleteAllObject destroys entries of but does not clear.
    /// </summary>
    public override void UnLoad()
    {
        DeleteAllObject();

        Clear_ObjectData();

        base.UnLoad();
    }

    /// <summary>
    /// Only empties the collections; no GameObject is destroyed, so calling this alone leaves any
    /// pooled objects in the scene with nothing referencing them here.
    /// </summary>
    public void Clear_ObjectData()
    {
        listSpawn_Normal_Object.Clear();
        listSpawn_SkillObject.Clear();
        DicSpawn_SkillObject_OTHER.Clear();
        DicSpawn_SkillObject_OTHER_Summon.Clear();
        DicSpawn_Skill_Object_Combination.Clear();
        listSpawn_Object_Char.Clear();
        listSpawn_Summon_Char.Clear();
    }

    /// <summary>
    /// Creates fresh containers on every call and overwrites the fields without destroying earlier
    /// ones; DeleteAllObject is what destroys them.
    /// </summary>
    private void InitStageObject()
    {
        goParent_Normal_Object = new GameObject("Spawn_Normal_Char");
        goParent_SkillObject = new GameObject("Spawn_Skill_Object");
        goParent_Object_Char = new GameObject("Spawn_Object_Char");
        goParent_Summon_Char = new GameObject("Spawn_Summon_Char");
        goParent_Object_Grave = new GameObject("Spawn_Object_Grave");

        // The grave container carries GraveManager; a later queued step calls
        // GraveManager.instance.OnLoadStageObject.
        GraveManager graveMgr = goParent_Object_Grave.AddComponent<GraveManager>();

        // Each container is a root object when marked, which DontDestroyOnLoad requires, and
        // everything parented under it survives scene loads with it.
        DontDestroyOnLoad(goParent_Normal_Object);
        DontDestroyOnLoad(goParent_SkillObject);
        DontDestroyOnLoad(goParent_Object_Char);
        DontDestroyOnLoad(goParent_Summon_Char);
        DontDestroyOnLoad(goParent_Object_Grave);

        // Starts the new stage with empty pools; the containers just created are not touched by
        // this.
        Clear_ObjectData();
    }

    /// <summary>
    /// Used as a load step with weight 3 that does no work, so the progress count moves before the
    /// first real step.
    /// </summary>
    void EmptyFunc() { }

    /// <summary>
    /// Containers are created immediately, but all other work is only queued; the return value is
    /// the progress total the caller measures against. Eight manager steps add 3 each (24), each
    /// monster adds 1 and the final stage step adds 10, while player steps are enqueued without
    /// adding to the total: with 4 players and 3 monsters this returns 24 + 3 + 10 = 37, although
    /// the queued steps' Count values sum to 41.
    /// </summary>
    public int PushSpawnObjectTo(ref Queue<InGameLoadInfo> queLoading)
    {
        int progressCount = 0;
        InitStageObject();
        queLoading.Enqueue(new InGameMgrLoadInfo(EmptyFunc, 3));
        progressCount += 3;
        // Instance method groups bind their target now, so StageManager, RaidManager and
        // GraveManager instances must already exist when this runs, not only when the step
        // executes.
        queLoading.Enqueue(new InGameMgrLoadInfo(StageManager.instance.LoadStageMap, 3));
        progressCount += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(RaidManager.instance.InitRaidManager, 3));
        progressCount += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(CharEffectInstMgr.OnLoadStageObject, 3));
        progressCount += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(GraveManager.instance.OnLoadStageObject, 3));
        progressCount += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(SpriteDataPackMgr.OnLoadStageObject, 3));
        progressCount += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(UI_InGameUI_Manager.OnLoadStageObject, 3));
        progressCount += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(ResultManager.OnLoadStageObject, 3));
        progressCount += 3;

        Info_Manager infoMgr = Info_Manager.instance;
        List<PlayerCharInfo> listPlayerCardInfo = new List<PlayerCharInfo>();
        List<PlayerCharInfo> listMonsterCardInfo = new List<PlayerCharInfo>();
        infoMgr.InGame.Fill_MyPlayerCardInfo(ref listPlayerCardInfo);
        infoMgr.InGame.Fill_MonsterCardInfo(ref listMonsterCardInfo);

        bool bLoadCineBattleCryEfx = false;
        // Battle-cry effects are preloaded only for player characters and only when the map mode
        // allows them; monsters always pass false.
        if (Info_Manager.instance.Map.IsCineBattleCryPlayableMode()) bLoadCineBattleCryEfx = true;

        Transform trParent = goParent_Normal_Object.transform;
        int nameIndex = 0;
        foreach (PlayerCharInfo card in listPlayerCardInfo)
        {
            // nameIndex++ numbers cards 0, 1, 2 in list order, e.g. the first becomes
            // "Summon_Card_<prefab>_0" inside SpawnCharObj.
            queLoading.Enqueue(new InGameCharLoadInfo(SpawnChar, card, trParent, "Summon_Card", nameIndex++, Char.PlayerTag, bLoadCineBattleCryEfx));
        }

        // Numbering restarts for monsters, which share the same parent container; their different
        // prefix keeps names apart from player cards.
        nameIndex = 0;
        foreach (PlayerCharInfo card in listMonsterCardInfo)
        {
            queLoading.Enqueue(new InGameCharLoadInfo(SpawnChar, card, trParent, "SpawnObject_Monster", nameIndex++, Char.MonsterTag, false));
            progressCount++;
        }

        // Last step: it returns a coroutine so the loader can wait for stage characters to finish
        // spawning, weighted 10.
        queLoading.Enqueue(new InGameCoroutineLoadInfo(StageManager.instance.SpawnStageChars, 10));
        progressCount += 10;

        return progressCount;
    }

    /// <summary>
    /// Creates an empty GameObject named after the master's prefab name and preloads its sprite
    /// data; no prefab is instantiated here.
    /// </summary>
    GameObject CharInstantiate(Info_Char.Master_Char masterChar, bool bLoadCineBattleCryEfx)
    {
        GameObject goChar = new GameObject(masterChar.PrefabName);
        SpriteDataPackMgr.Preload(masterChar, bLoadCineBattleCryEfx);
        return goChar;
    }

    /// <summary>
    /// Returns null when the card has no master data; otherwise the object ends up inactive under
    /// trParent and, when namePrefix is given, named "prefix_prefab_index", e.g.
    /// "SpawnObject_Monster_&lt;prefab&gt;_2".
    /// </summary>
    GameObject SpawnCharObj(PlayerCharInfo card, Transform trParent, string namePrefix = null, int nameIndex = 0, bool bLoadCineBattleCryEfx = false)
    {
        Info_Char.Master_Char masterChar = card.charMasterRef;
        if (masterChar == null)
            return null;

        GameObject go = CharInstantiate(masterChar, bLoadCineBattleCryEfx);
        if (go == null)
            return null;
        // Marked while still a root object, as DontDestroyOnLoad requires, and only then moved
        // under the container.
        Object.DontDestroyOnLoad(go);
        go.transform.parent = trParent;

        if (namePrefix != null)
        {
            StringBuilder szChar = new StringBuilder();
            szChar.AppendFormat("{0}_{1}_{2}", namePrefix, masterChar.PrefabName, nameIndex);
            go.name = szChar.ToString();
        }

        // Left inactive because Find_Normal_Object only hands out entries whose object is not
        // active.
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The tag must be assigned before Init_Skill_Effect_Object runs, because every skill entry it
    /// creates copies the owner's tag and later lookups match on that tag.
    /// </summary>
    void SpawnChar(PlayerCharInfo card, Transform trParent, string namePrefix, int nameIndex, string szTag, bool bLoadCineBattleCryEfx)
    {
        SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "{0}_{1}: {2}\n", namePrefix, nameIndex, card.iPID);

        GameObject chgo = SpawnCharObj(card, trParent, namePrefix, nameIndex, bLoadCineBattleCryEfx);
		if (chgo != null)
		{
	        chgo.tag = szTag;
            Init_Skill_Effect_Object(chgo, card);
	
	        listSpawn_Normal_Charater_Info normalCharacterInfo = new listSpawn_Normal_Charater_Info();
	        normalCharacterInfo.iPID = card.iPID;
	        normalCharacterInfo.go = chgo;
	        listSpawn_Normal_Object.Add(normalCharacterInfo);
		}
	}

    /// <summary>
    /// Returns the first entry whose object is inactive and matches PID and tag and that has not
    /// been handed out, marking it used; returns null when none matches.
    /// </summary>
    public GameObject Find_Normal_Object(int card_PID, string strTag)
    {
        foreach (listSpawn_Normal_Charater_Info item in listSpawn_Normal_Object)
        {
            // Unity's overloaded null comparison makes a destroyed object count as null here, so
            // entries whose object was destroyed fall through to the checks below, which also
            // require a live object.
            if (item.go != null && item.bUse == true)
                continue;

            if (item.iPID == card_PID && item.go != null && item.go.activeSelf == false)
            {
                if (!item.go.CompareTag(strTag))
                    continue;

                item.bUse = true;

                return item.go;
            }
        }

        return null;
    }

    public static void RemoveCharGameObject(GameObject goChar)
    {
        // DestroyImmediate removes the object at once rather than at the end of the frame, so it
        // is gone before the caller continues.
        Object.DestroyImmediate(goChar);
    }

    /// <summary>
    /// Children are destroyed explicitly before their containers, and skill references are set to
    /// null so any entry still held elsewhere sees no skill; memory release runs last.
    /// </summary>
    public void DeleteAllObject()
    {
        //normalObject
        foreach (listSpawn_Normal_Charater_Info item in listSpawn_Normal_Object)
        {
            if (item.go != null)
            {
                RemoveCharGameObject(item.go);
            }
        }
        listSpawn_Normal_Object.Clear();

        foreach (listSpawn_Object_Charater_Info item in listSpawn_Object_Char)
        {
            if (item.goObjectChar != null)
            {
                RemoveCharGameObject(item.goObjectChar);
            }
        }
        listSpawn_Object_Char.Clear();

        foreach (listSpawn_Summon_Charater_Info item in listSpawn_Summon_Char)
        {
            if (item.goSummonChar != null)
            {
                RemoveCharGameObject(item.goSummonChar);
            }
        }
        listSpawn_Summon_Char.Clear();

        //skillonlyType
        foreach (listSpawn_SkillObjectInfo item in listSpawn_SkillObject)
        {
            if (item.skill != null)
            {
                // Destroys the whole skill GameObject, not just the component, so every component
                // sharing that object goes with it.
                Object.DestroyImmediate(item.skill.gameObject);
                item.skill = null;
            }
        }
        listSpawn_SkillObject.Clear();

        {
            foreach (List<listSpawn_SkillObjectInfo> li in DicSpawn_SkillObject_OTHER.Values)
            {
                for (int iFor = 0; iFor < li.Count; iFor++)
                {
                    if (li[iFor].skill != null)
                    {
                        // Several entries can share one GameObject when multiple charge-level
                        // components were added to it; after the first is destroyed, the rest
                        // compare equal to null and are skipped.
                        Object.DestroyImmediate(li[iFor].skill.gameObject);
                        li[iFor].skill = null;
                    }
                }
            }
            DicSpawn_SkillObject_OTHER.Clear();
        }

        {
            foreach (List<listSpawn_SkillObjectInfo> li in DicSpawn_SkillObject_OTHER_Summon.Values)
            {
                for (int iFor = 0; iFor < li.Count; iFor++)
                {
                    if (li[iFor].skill != null)
                    {
                        Object.DestroyImmediate(li[iFor].skill.gameObject);
                        li[iFor].skill = null;
                    }                   
                }
            }
            DicSpawn_SkillObject_OTHER_Summon.Clear();
        }

        
        // Skill objects in the combination dictionary are destroyed, but the dictionary itself is
        // only emptied by Clear_ObjectData.
        foreach (listSpawn_SkillObjectInfo item in DicSpawn_Skill_Object_Combination.Values)
        {
            if (item.skill != null)
            {
                Object.DestroyImmediate(item.skill.gameObject);
                item.skill = null;
            }
        }

        // Containers go last; destroying a container also destroys anything still parented under
        // it.
        if (goParent_Normal_Object != null)
        {
            Object.DestroyImmediate(goParent_Normal_Object);
            goParent_Normal_Object = null;
        }

        if (goParent_SkillObject != null)
        {
            Object.DestroyImmediate(goParent_SkillObject);
            goParent_SkillObject = null;
        }

        if (goParent_Object_Char != null)
        {
            Object.DestroyImmediate(goParent_Object_Char);
            goParent_Object_Char = null;
        }

        if (goParent_Summon_Char != null)
        {
            Object.DestroyImmediate(goParent_Summon_Char);
            goParent_Summon_Char = null;
        }

        if (goParent_Object_Grave != null)
        {
            Object.DestroyImmediate(goParent_Object_Grave);
            goParent_Object_Grave = null;
        }

        GameManager.MemoryRelease();
    }

    /// <summary>
    /// Linear scan for the first unused entry with the same tag, card PID and skill PID, marked
    /// used on return; nothing in this class resets bUse for this list, so each entry is handed out
    /// once.
    /// </summary>
    public Skill_Base Find_Skill(int iPID, int iSkillIndex, string strTag)
    {
        int count = listSpawn_SkillObject.Count;
        for(int iFor =0;iFor < count;iFor++)
        {
            if (listSpawn_SkillObject[iFor].bUse == true)
                continue;
            if (listSpawn_SkillObject[iFor].strTagName != strTag)
                continue;

            if (listSpawn_SkillObject[iFor].iPID == iPID && listSpawn_SkillObject[iFor].iSkillIndex == iSkillIndex)
            {
                listSpawn_SkillObject[iFor].bUse = true;
                return listSpawn_SkillObject[iFor].skill;
            }                
        }
               
        return null;
    }

    /// <summary>
    /// The entry is picked by position, not by bUse, so chargeIndex must be below the list's count
    /// or the indexer throws; entries were added in charge-level order, so index 0 holds the
    /// level-1 instance.
    /// </summary>
    public Skill_Base Find_Skill_OtherCharge(GameObject go, int iSkillIndex, string strTag, int chargeIndex)
    {
        // The key must be rebuilt from the same GameObject, skill PID and tag used when the
        // entries were registered, or the lookup misses and null is returned.
        string hashKey = go.GetHashCode().ToString() + iSkillIndex.ToString() + strTag;
        
        if (DicSpawn_SkillObject_OTHER.ContainsKey(hashKey))
        {
            List<listSpawn_SkillObjectInfo> lo = DicSpawn_SkillObject_OTHER[hashKey];
            lo[chargeIndex].bUse = true;
            return lo[chargeIndex].skill;
        }
        return null;
    }

    /// <summary>
    /// Returns the first unused instance under the key and marks it used; null when the key is
    /// missing or every instance is in use.
    /// </summary>
    public Skill_Base Find_Skill_Other(GameObject go, int iSkillIndex, string strTag)
    {
        string hashKey = go.GetHashCode().ToString() + iSkillIndex.ToString() + strTag;

        if (DicSpawn_SkillObject_OTHER.ContainsKey(hashKey))
        {
            List<listSpawn_SkillObjectInfo> lo = DicSpawn_SkillObject_OTHER[hashKey];
            for(int iFor = 0; iFor < lo.Count; iFor++)
            {
                if (lo[iFor].bUse == false)
                {
                    lo[iFor].bUse = true;
                    return lo[iFor].skill;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup as Find_Skill_Other, but over instances registered for summoned characters.
    /// </summary>
    public Skill_Base Find_Skill_Other_Summon(GameObject go, int iSkillIndex, string strTag)
    {
        string hashKey = go.GetHashCode().ToString() + iSkillIndex.ToString() + strTag;

        if (DicSpawn_SkillObject_OTHER_Summon.ContainsKey(hashKey))
        {
            List<listSpawn_SkillObjectInfo> lo = DicSpawn_SkillObject_OTHER_Summon[hashKey];
            for (int iFor = 0; iFor < lo.Count; iFor++)
            {
                if (lo[iFor].bUse == false)
                {
                    lo[iFor].bUse = true;
                    return lo[iFor].skill;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// A null owner returns null at once. An entry whose recorded owner is null, including a
    /// destroyed owner, matches any owner passed in.
    /// </summary>
    public GameObject Find_Summonned_Object(GameObject goParent, int _PID, string strTag)
    {
        if (goParent == null)
            return null;

        foreach (listSpawn_Summon_Charater_Info item in listSpawn_Summon_Char)
        {
            if (item.goParent != null && goParent != item.goParent)
                continue;

            if (item.goSummonChar != null && item.bUse == true)
                continue;

            if (item.iPID == _PID && item.goSummonChar != null && item.goSummonChar.activeSelf == false)
            {
                if (!item.goSummonChar.CompareTag(strTag))
                    continue;

                item.bUse = true;

                return item.goSummonChar;
            }
        }
        return null;
    }

    /// <summary>
    /// Registers, in order, the base skill, each unit skill whose card slot holds a positive PID,
    /// the battle-cry summon, the ability skill, and then every skill reachable through chained
    /// links. An early return in the battle-cry part skips the ability skill and the chained walk.
    /// </summary>
    public void Init_Skill_Effect_Object(GameObject goParent, PlayerCharInfo card)
    {
        Info_Char.Master_Char masterChar = card.charMasterRef;
        if (card.charMasterRef == null)
        {
            Debug.LogError(string.Format("None Char PID : {0}", card.iPID));
            return;
        }

        int iPID = card.iPID;
        int BaseSkillPID = masterChar.BaseSkillPID;

        // Uses >= 0, unlike the other skill checks, so PID 0 is also looked up and only logs an
        // error when the table has no such entry.
        if (BaseSkillPID >= 0)
        {
			Info_Skill.Master_Skill skillMaster;
			if (Info_Manager.instance.Skill.TryGetSkillData(BaseSkillPID, out skillMaster))
			{
	            StringBuilder szChar = new StringBuilder();
	            szChar.AppendFormat("Spawn_{0}", Info_Manager.instance.String.GetString(skillMaster.strName));

	            GameObject skillGo = new GameObject(szChar.ToString());
	            // Requires InitStageObject to have created the skill container first.
	            skillGo.transform.parent = goParent_SkillObject.transform;

	            Skill_Base skillBase = SkillManager.instance.AddSkillComponentType(skillGo, skillMaster);
	            skillBase.InitSkill(goParent, 1, 0, skillMaster.iPID, null, 0);

				listSpawn_SkillObjectInfo spawnObj = new listSpawn_SkillObjectInfo();
				spawnObj.iPID = iPID;
				spawnObj.bUse = false;
				spawnObj.iSkillIndex = BaseSkillPID;
				spawnObj.skill = skillBase;
				spawnObj.strTagName = goParent.tag;

				listSpawn_SkillObject.Add(spawnObj);
			}
			else
			{
				SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Init_Skill_Effect_Object() SkillTable Not Found : {0}\n", BaseSkillPID);
			}
        }

        // The count comes from the master's skill list and card.SkillSlot is read at the same
        // index, so the card needs at least that many slots; the PID registered is the master's,
        // while the slot only decides whether to register it.
        for (int iFor = masterChar.UnitSkillPIDs.Count, iSkill = 0; iSkill < iFor; iSkill++)
        {
            if (card != null)
            {
                if (card.SkillSlot[iSkill].iSkillPID > 0)
                    Check_AddListSpawn_SkillObject(goParent, iPID, masterChar.UnitSkillPIDs[iSkill], iSkill);
            }
            else
                Check_AddListSpawn_SkillObject(goParent, iPID, masterChar.UnitSkillPIDs[iSkill], iSkill);
        }

        if (masterChar.BattleCrySkillPID > 0)
		{
            int skillPID = masterChar.BattleCrySkillPID;
			Info_Skill.Master_Skill skillMaster;
			// A missing battle-cry skill returns from the whole method, so the ability skill and
			// chained skills are not registered for this character.
			if (!Info_Manager.instance.Skill.TryGetSkillData(skillPID, out skillMaster))
			{
				SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Init_Skill_Effect_Object() SkillTable Not Found : {0}\n", skillPID);
				return;
			}

	        // Only a battle-cry skill with a summon index prepares anything here: one inactive
	        // summoned character, tagged like its owner and placed under the summon container.
	        if (skillMaster.iSummon_Card_Index > 0)
	        {
	            Info_Char.Master_Char masterelement;
	            if (!Info_Manager.instance.Char.TryGetCharData(skillMaster.iSummon_Card_Index, out masterelement))
	                return;

                GameObject summonChar = CharInstantiate(masterelement, false);
                if(summonChar == null)
                {
                    return;
                }
	            Char ch = summonChar.AddComponent<Char>();
	            summonChar.tag = goParent.tag;
	            summonChar.transform.parent = goParent_Summon_Char.transform;
	            summonChar.SetActive(false);
	            
                addSpawnSummonedChar(skillMaster.iSummon_Card_Index, ch, summonChar, goParent);
	        }
		}

        if(masterChar.AbilitySkillPID > 0)
        {
            // Passes the resolved master skill object, so the overload that skips the table lookup
            // is used, with slot 0.
            Check_AddListSpawn_SkillObject(goParent, iPID, masterChar.masterAbilitySkill, 0);
        }


        float gggg = Time.realtimeSinceStartup;
        
          // Walks the links of the base, unit, battle-cry and ability skills and registers every
          // skill they can trigger.
          Check_AddListSpawn_SkillObjectCustom(goParent, iPID, masterChar);
        
        gggg -= Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Lets CharManager prepare the summon's own skill objects, then adds it to the pool as unused.
    /// </summary>
    private void addSpawnSummonedChar(int pid, Char ch, GameObject goChar, GameObject goParentChar)
    {
        CharManager.instance.CheckNeedSetCharSkillObject(goChar, ch);

        SummonedChar_Add(pid, goChar, goParentChar, false);
    }

    /// <summary>
    /// Public so other code can register a summon directly, including one already marked as in use.
    /// </summary>
    public void SummonedChar_Add(int pid, GameObject goChar, GameObject goParentChar, bool bUsed)
    {
        listSpawn_Summon_Charater_Info item = new listSpawn_Summon_Charater_Info();
        item.bUse = bUsed;
        item.iPID = pid;
        item.goSummonChar = goChar;
        item.goParent = goParentChar;
        listSpawn_Summon_Char.Add(item);
    }

	/// <summary>
	/// Matches the pooled entry by the character's cached GameObject, marks it unused and moves it
	/// back under the summon container; if no entry matches, nothing changes.
	/// </summary>
	public void SummonedChar_Unused(Char ch)
	{
		var goElementChar = ch.cachingGO;
		foreach (listSpawn_Summon_Charater_Info item in listSpawn_Summon_Char)
		{
			if (item.goSummonChar == goElementChar)
			{
				item.bUse = false;
				ch.SetParent(goParent_Summon_Char.transform, false);
				break;
			}
		}
	}

    /// <summary>
    /// Hit skills go to the per-owner dictionaries, where several instances can be drawn; other
    /// skills go to the flat list through slot 0.
    /// </summary>
    void Check_AddListSpawn_SkillObject_Switch(GameObject goParent, int cardPID, int iSkillIndex, bool bIfHitSkill, bool bOtherSummoned = false, Info_Skill.Master_Skill calledSkillInfo = null)
    {
        if(bIfHitSkill)
        {
            Check_AddListSpawn_SkillObject_Other(goParent, cardPID, iSkillIndex, 0, bOtherSummoned, calledSkillInfo);
        }
        else
        {
            Check_AddListSpawn_SkillObject(goParent, cardPID, iSkillIndex, 0, calledSkillInfo);
        }
    }

    /// <summary>
    /// PIDs of zero or below are ignored; an unknown PID is logged and skipped.
    /// </summary>
    void Check_AddListSpawn_SkillObject(GameObject goParent, int cardPID, int iSkillIndex, int iSkillSlot, Info_Skill.Master_Skill calledSkillInfo = null)
    {
        if (iSkillIndex <= 0)
            return;

		Info_Skill.Master_Skill SkillData;
		if (!Info_Manager.instance.Skill.TryGetSkillData(iSkillIndex, out SkillData))
		{
			SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Init_Skill_Effect_Object() SkillTable Not Found : {0}\n", iSkillIndex);
            return;
		}

        Check_AddListSpawn_SkillObject(goParent, cardPID, SkillData, iSkillSlot, calledSkillInfo);
    }

    /// <summary>
    /// An add-object skill yields an object character; any other skill yields a skill component
    /// and, when it summons, an inactive summoned character.
    /// </summary>
    void Check_AddListSpawn_SkillObject(GameObject goParent, int cardPID, Info_Skill.Master_Skill skilldata, int iSkillSlot, Info_Skill.Master_Skill calledSkillInfo = null)
	{
        if (skilldata == null)
            return;

        if (skilldata.iObjectSkillTable_Index > 0)
        {
            // Read with the dictionary indexer, so a missing add-object index throws
            // KeyNotFoundException, which nothing here catches.
            Info_AddObject.cAddObject_Base objdata = Info_Manager.instance.AddObject.dicAddObject_Base[skilldata.iObjectSkillTable_Index];
            Info_Char.Master_Char mc;
            if (Info_Manager.instance.Char.TryGetCharData(objdata.iChar_PID, out mc))
            {
                GameObject go = CharInstantiate(mc, false);
                if(go == null)
                {
                    return;
                }
                StringBuilder szChar = new StringBuilder();
                // The suffix is the list count before this add, so the third object character
                // created gets "_2".
                szChar.AppendFormat("Object_Char_{0}_{1}", mc.PrefabName, listSpawn_Object_Char.Count);

                Object.DontDestroyOnLoad(go);
                go.tag = Char.ObjectTag;
                go.transform.parent = goParent_Object_Char.transform;
                go.name = szChar.ToString();
                go.SetActive(false);

                listSpawn_Object_Charater_Info item = new listSpawn_Object_Charater_Info();
                item.goParent = goParent;
                item.goObjectChar = go;

                listSpawn_Object_Char.Add(item);
            }
        }
        else
        {
            // The object is created with the plain skill name and renamed with the "Spawn_" prefix
            // right after.
            GameObject skillGo = new GameObject(Info_Manager.instance.String.GetString(skilldata.strName));

            StringBuilder szChar = new StringBuilder();
            szChar.AppendFormat("Spawn_{0}", Info_Manager.instance.String.GetString(skilldata.strName));
            skillGo.name = szChar.ToString();

            skillGo.transform.parent = goParent_SkillObject.transform;

            Skill_Base skillBase = SkillManager.instance.AddSkillComponentType(skillGo, skilldata);
            int uiEffectShowDelayMillisec = 1;
            skillBase.InitSkill(goParent, uiEffectShowDelayMillisec, iSkillSlot, skilldata.iPID, calledSkillInfo, 0);
            

            listSpawn_SkillObjectInfo spawnObj = new listSpawn_SkillObjectInfo();
            spawnObj.iPID = cardPID;
            spawnObj.bUse = false;
            spawnObj.iSkillIndex = skilldata.iPID;
            spawnObj.skill = skillBase;
            // The owner's current tag is copied, which is what Find_Skill compares against.
            spawnObj.strTagName = goParent.tag;

            listSpawn_SkillObject.Add(spawnObj);

            if (skilldata.iSummon_Card_Index > 0)
            {
                Info_Char.Master_Char charInfo;
                if (!Info_Manager.instance.Char.TryGetCharData(skilldata.iSummon_Card_Index, out charInfo))
                    return;

                GameObject go = CharInstantiate(charInfo, false);
                if(go == null)
                {
                    return;
                }
                Char ch = go.AddComponent<Char>();
                go.tag = goParent.tag;
                go.transform.parent = goParent_Summon_Char.transform;
                go.SetActive(false);

                
                addSpawnSummonedChar(skilldata.iSummon_Card_Index, ch, go, goParent);            
            }
        }
	}

    /// <summary>
    /// Creates the list the first time a key appears, so later registrations under the same key
    /// append more instances.
    /// </summary>
    void AddDicSpawnSkillObjectOther(string keyStr, listSpawn_SkillObjectInfo Info)
    {
        if (!DicSpawn_SkillObject_OTHER.ContainsKey(keyStr))
            DicSpawn_SkillObject_OTHER.Add(keyStr, new List<listSpawn_SkillObjectInfo>());

        DicSpawn_SkillObject_OTHER[keyStr].Add(Info);
    }

    void AddDicSpawnSkillObjectOther_Summon(string keyStr, listSpawn_SkillObjectInfo Info)
    {
        if (!DicSpawn_SkillObject_OTHER_Summon.ContainsKey(keyStr))
            DicSpawn_SkillObject_OTHER_Summon.Add(keyStr, new List<listSpawn_SkillObjectInfo>());

        DicSpawn_SkillObject_OTHER_Summon[keyStr].Add(Info);
    }

    void Check_AddListSpawn_SkillObject_Other(GameObject goParent, int _PID, int iSkillIndex, int count = 0, bool bSummoned = false, Info_Skill.Master_Skill calledSkillInfo = null)
    {
        if (iSkillIndex <= 0)
            return;

        if (!Info_Manager.instance.Skill.ContainsSkillData(iSkillIndex))
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Init_Skill_Effect_Object() SkillTable Not Found : {0}\n", iSkillIndex);
            return;
        }

        // Any exception in this block is logged as a warning and the rest is skipped; entries
        // already added before the failure stay registered.
        try
        {
            Info_Skill.Master_Skill mp = Info_Manager.instance.Skill.GetSkillData(iSkillIndex, false);           

            GameObject skillGo = new GameObject(Info_Manager.instance.String.GetString(mp.strName));

            StringBuilder szChar = new StringBuilder();
            szChar.AppendFormat("Spawn_{0}({1})", Info_Manager.instance.String.GetString(mp.strName), mp.iPID);
            skillGo.name = szChar.ToString();

            skillGo.transform.parent = goParent_SkillObject.transform;
            Skill_Base sb = null;
            
            // One instance per charge level: a maximum charge time of 5 with 1.5 per level gives
            // (int)3.33 = 3, 30 with 2 gives 15, capped at 10, and a zero in either value gives 1.
            // A negative ratio leaves iLoop at or below zero, so no instance is created.
            int iLoop = 1;
            if (calledSkillInfo != null)
            {
                if (calledSkillInfo.fStraightSkillCharge_MaxTimeSecond == 0 || mp.fStraightSkillCharge_1LevelPerSecond == 0)
                    iLoop = 1;
                else
                {
                    iLoop = (int)(calledSkillInfo.fStraightSkillCharge_MaxTimeSecond / mp.fStraightSkillCharge_1LevelPerSecond);
                    if (iLoop > 10)
                        iLoop = 10;
                }
            }
            for(int iFor =0; iFor < iLoop;iFor++)
            {
                // Each iteration adds another component to the same skill GameObject, so all
                // charge levels of this skill share one object; the last argument of InitSkill is
                // the level, starting at 1.
                sb = SkillManager.instance.AddSkillComponentType(skillGo, mp);

                int uiEffectShowDelayMillisec = 1;
                sb.InitSkill(goParent, uiEffectShowDelayMillisec, 0, mp.iPID, calledSkillInfo, (iFor+1));

                listSpawn_SkillObjectInfo spawnObj = new listSpawn_SkillObjectInfo();
                spawnObj.iPID = _PID;
                spawnObj.iSkillIndex = iSkillIndex;
                spawnObj.skill = sb;
                spawnObj.strTagName = goParent.tag;

                // Built from the requested skill PID and the owner's tag, matching the keys
                // Find_Skill_Other, Find_Skill_OtherCharge and
                // ReleaseUseSkill_Other_AND_OtherSummon rebuild.
                string hashKey = goParent.GetHashCode().ToString() + iSkillIndex.ToString() + goParent.tag;
                if (bSummoned)
                {
                    AddDicSpawnSkillObjectOther_Summon(hashKey, spawnObj);
                }
                else
                {
                    AddDicSpawnSkillObjectOther(hashKey, spawnObj);
                }
            }
           
            // Runs once after the loop, so a summoning skill prepares one summoned character no
            // matter how many charge levels it has.
            if (mp.iSummon_Card_Index > 0)
            {
                Info_Char.Master_Char charInfo;
                if (!Info_Manager.instance.Char.TryGetCharData(mp.iSummon_Card_Index, out charInfo))
                    return;

                GameObject go = CharInstantiate(charInfo, false);
                if(go == null)
                {
                    return;
                }
                Char ch = go.AddComponent<Char>();
                go.tag = goParent.tag;
                go.transform.parent = goParent_Summon_Char.transform;
                go.SetActive(false);

                
                addSpawnSummonedChar(mp.iSummon_Card_Index, ch, go, goParent);
            }
        }
        catch
        {
            Debug.LogWarning("Check_AddListSpawn_SkillObject_Other() TryCatch \n");
        }
    }

    public void Check_AddListSpawn_SkillObjectCustom(GameObject goParent, int _PID, Char charObj)
    {
        // Unwraps a live character to its master data, so a character created later can register
        // its chained skills too.
        Check_AddListSpawn_SkillObjectCustom(goParent, _PID, charObj.Info.masterRef);
    }

    /// <summary>
    /// Unit skills are passed by PID and resolved in CheckNeedInitSkillCustom, while the other
    /// three kinds pass master skill objects already resolved.
    /// </summary>
    public void Check_AddListSpawn_SkillObjectCustom(GameObject goParent, int _PID, Info_Char.Master_Char Info)
    {
        if (Info.BaseSkillPID > 0)
        {
            CheckNeedInitSkillCustom(goParent, _PID, Info.masterBaseSkill);
        }

        for (int iFor =0; iFor < Info.UnitSkillPIDs.Count;iFor++)
        {
            if (Info.UnitSkillPIDs[iFor] > 0)
            {
                CheckNeedInitSkillCustom(goParent, _PID, Info.UnitSkillPIDs[iFor]);
            }
        }

        if (Info.BattleCrySkillPID > 0)
        {
            CheckNeedInitSkillCustom(goParent, _PID, Info.masterBattleCrySkill);
        }

        if (Info.AbilitySkillPID > 0)
        {
            CheckNeedInitSkillCustom(goParent, _PID, Info.masterAbilitySkill);
        }
    }

    /// <summary>
    /// An unknown PID is skipped without any log, unlike the registration methods.
    /// </summary>
    void CheckNeedInitSkillCustom(GameObject goParent, int cardPID, int skillPID, bool bIfHitSkill = false, bool bOtherSummoned = false)
    {
		Info_Skill.Master_Skill mp;
        if (Info_Manager.instance.Skill.TryGetSkillData(skillPID, out mp))
        {
            CheckNeedInitSkillCustom(goParent, cardPID, mp, bIfHitSkill, bOtherSummoned);
        }
    }

	/// <summary>
	/// Recursive walk: for each linked skill it first follows that skill's own links, then
	/// registers the skill itself. There is no record of skills already visited, so a skill
	/// reachable along two paths is registered once per path.
	/// </summary>
	void CheckNeedInitSkillCustom(GameObject goParent, int cardPID, Info_Skill.Master_Skill skillInfo, bool bIfHitSkill = false, bool bOtherSummoned = false)
	{
        if (skillInfo != null)
        {
            if (skillInfo.iCharAniEventUseSkillPID > 0)
            {
                CheckNeedInitSkillCustom(goParent, cardPID, skillInfo.iCharAniEventUseSkillPID);
                Check_AddListSpawn_SkillObject_Switch(goParent, cardPID, skillInfo.iCharAniEventUseSkillPID, bIfHitSkill, bOtherSummoned);
            }

            
            // The three reaction slots are treated differently: slot 0 is walked and registered
            // once, slots 1 and 2 five times each, all as hit skills. For {101, 0, 205}, skill 101
            // gets one instance, 0 is skipped and 205 gets five under the owner's key.
            int[] arrReaction = new int[3];
            if(skillInfo.IsReActionSkillStyle(ref arrReaction))
            {
                for (int iFor = 0; iFor < arrReaction.Length; iFor++)
                {
                    if (arrReaction[iFor] <= 0)
                        continue;

                    if (iFor != 0)
                    {
                        for (int iForIf = 0; iForIf < 5; iForIf++)
                        {
                            CheckNeedInitSkillCustom(goParent, cardPID, arrReaction[iFor], true);
                            Check_AddListSpawn_SkillObject_Other(goParent, cardPID, arrReaction[iFor], 0, bOtherSummoned);
                        }
                    }
                    else
                    {
                        CheckNeedInitSkillCustom(goParent, cardPID, arrReaction[iFor], true);
                        Check_AddListSpawn_SkillObject_Other(goParent, cardPID, arrReaction[iFor], 0, bOtherSummoned);
                    }
                }
            }
            else
            {
                // A straight skill with a maximum charge time is always registered as a hit skill
                // and receives this skill as calledSkillInfo, which makes the registration create
                // one instance per charge level.
                if (skillInfo.iStraightSkillID > 0)
                {
                    CheckNeedInitSkillCustom(goParent, cardPID, skillInfo.iStraightSkillID);

                    //아무 반응도 하지 않는 횡스크롤 스킬이 Alawys인 경우에는 여기로 들어온다.
                    //모션에서 Attack_Straight 액션이 나가는 것으로 판단해서 미리 Init하기 때문.
                    //횡스크롤 Save_Num이 높을수록 많은 스킬 타격을 하여 Alawys인 경우에 체크 여기서 스킬 강화레벨의 Max에 맞춰 Init을 일단 다 해 놓는다.
                    if (skillInfo.fStraightSkillCharge_MaxTimeSecond > 0)
                    {
                        Check_AddListSpawn_SkillObject_Switch(goParent, cardPID, skillInfo.iStraightSkillID, true, bOtherSummoned, skillInfo);
                    }
                    else
                    {
                        Check_AddListSpawn_SkillObject_Switch(goParent, cardPID, skillInfo.iStraightSkillID, bIfHitSkill, bOtherSummoned);
                    }
                }
                        
                if (skillInfo.iBuffTable_Index > 0)
                {
                    Info_Skill.Master_SkillBuff msb;
                    if (Info_Manager.instance.Skill.TryGetSkillBuff(skillInfo.iBuffTable_Index, out msb))
                    {
                        if (msb.iBuffEndEvent_CallSkill_PID > 0)
                        {
                            // The buff-end skill is walked and registered five times, each time
                            // into the non-summon dictionary whatever bOtherSummoned is.
                            for (int iFor = 0; iFor < 5; iFor++)
                            {
                                CheckNeedInitSkillCustom(goParent, cardPID, msb.iBuffEndEvent_CallSkill_PID);
                                Check_AddListSpawn_SkillObject_Other(goParent, cardPID, msb.iBuffEndEvent_CallSkill_PID);
                            }
                        }
                    }
                }
                        
                if (skillInfo.skillActionTableData != null)
                {
                    SkillActionTableData sat = skillInfo.skillActionTableData;
                    if (sat != null)
                    {
                        // Every skill PID from the action table is walked and registered with this
                        // call's hit setting, always as a non-summon entry.
                        List<int> ilist = sat.GetSkillPIDAllList();
                        for (int iFor = 0; iFor < ilist.Count; iFor++)
                        {
                            CheckNeedInitSkillCustom(goParent, cardPID, ilist[iFor]);
                            Check_AddListSpawn_SkillObject_Switch(goParent, cardPID, ilist[iFor], bIfHitSkill);
                        }
                    }
                }

                if (skillInfo.iSummon_Card_Index > 0)
                {
                    //소환수로 타케팅해서 소환되어지는 CHAR에 직접 부여되어있는 스킬 ( 큰 입 등 타게팅 해서 나타나는 몬스터들의 스킬들이 특정 상태일 경우 연계되는 스킬) 
                    Info_Char.Master_Char Summon_masterData;
                    // The summon's own base and ability skills are walked as hit skills for the
                    // summon dictionary, still under the summoning owner's GameObject key.
                    if (Info_Manager.instance.Char.TryGetCharData(skillInfo.iSummon_Card_Index, out Summon_masterData))
                    {
                        if (Summon_masterData.BaseSkillPID > 0)
                            CheckNeedInitSkillCustom(goParent, cardPID, Summon_masterData.masterBaseSkill, true, true);

                        //패시브 스킬에 대한 custom 처리
                        if(Summon_masterData.AbilitySkillPID > 0)
                            CheckNeedInitSkillCustom(goParent, cardPID, Summon_masterData.masterAbilitySkill, true, true);
                    }

                    if (skillInfo.iSummon_End_CallSkillID > 0)
                    {
                        CheckNeedInitSkillCustom(goParent, cardPID, skillInfo.iSummon_End_CallSkillID);
                        // Summon-end skills are always registered into the summon dictionary.
                        Check_AddListSpawn_SkillObject_Other(goParent, cardPID, skillInfo.iSummon_End_CallSkillID, 0, true);
                    }
                }

                if (skillInfo.iDefensiveMatrixDestroy_CallSkillID > 0)
                {
                    CheckNeedInitSkillCustom(goParent, cardPID, skillInfo.iDefensiveMatrixDestroy_CallSkillID);
                    Check_AddListSpawn_SkillObject_Switch(goParent, cardPID, skillInfo.iDefensiveMatrixDestroy_CallSkillID, bIfHitSkill);
                }

                if (skillInfo.iTriggerTable_Index > 0)
                {
					// The trigger info is used without a null check, so the trigger index is
					// assumed to resolve.
					Info_Trigger.Master_Trigger mta = Info_Manager.instance.Trigger.GetTriggerInfo(skillInfo.iTriggerTable_Index);
                    if (mta.iCalledSkillPID > 0)
                    {
                        CheckNeedInitSkillCustom(goParent, cardPID, mta.iCalledSkillPID);
                        Check_AddListSpawn_SkillObject_Switch(goParent, cardPID, mta.iCalledSkillPID, bIfHitSkill);
                    }

                    //BuffInfo : 변신 타겟을 위해 추가 , 트리거 조건에서 변신 타겟으로 설정된 마스터 스킬이 있는 경우 추가
                    if (mta.iTargetWhat == (int)eDBuff_Trigger_TargetType.FollowUp_MonsterBecome)  //변신 타겟 체크
                    {
                        // iTargetBecome is treated as a skill PID here and walked and registered
                        // like the trigger's called skill.
                        CheckNeedInitSkillCustom(goParent, cardPID, mta.iTargetBecome);
                        Check_AddListSpawn_SkillObject_Switch(goParent, cardPID, mta.iTargetBecome, bIfHitSkill);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Works out which character owns the skill: Temp_CastChar first (also copied into CastChar),
    /// else CastChar, with ReactionSrcChar overriding both. It then clears bUse on the matching
    /// instance in the non-summon dictionary; if none matches, it looks up CastChar's character in
    /// the summon dictionary.
    /// </summary>
    public void ReleaseUseSkill_Other_AND_OtherSummon(Skill_Base skillBase)
    {
        if (skillBase == null)
            return;
        
        Char tempCh = null;
        if (skillBase.Temp_CastChar != null)
        {
            // The as cast yields null when the cast character is not a Char, leaving only
            // ReactionSrcChar or the summon lookup to find an owner.
            tempCh = skillBase.Temp_CastChar as Char;
            //스킬 강화 레벨 설정에 의해 넘겨받은 캐릭터 정보 임시 저장 사용들어가지 않았으면 Null일 것이다.
            skillBase.CastChar = skillBase.Temp_CastChar;
        }
        else
        {
            if(skillBase.CastChar != null)
                tempCh = skillBase.CastChar as Char;
        }

        if ( skillBase.ReactionSrcChar != null)
        {
            tempCh = skillBase.ReactionSrcChar;           
        }

        if(tempCh != null)
        { 
            // nSkillNum has to equal the skill PID used at registration, and cachingGO the
            // GameObject passed as owner, or the key misses and nothing is released.
            string hashKey = tempCh.cachingGO.GetHashCode().ToString() + skillBase.nSkillNum.ToString() + tempCh.tag;
            if (DicSpawn_SkillObject_OTHER.ContainsKey(hashKey))
            {
                List<listSpawn_SkillObjectInfo> lo = DicSpawn_SkillObject_OTHER[hashKey];
                for (int iFor = 0; iFor < lo.Count; iFor++)
                {
                    // Compared by reference, so only the exact instance that was handed out is
                    // freed; the method returns after the first match.
                    if ((Skill_Base)lo[iFor].skill == skillBase)
                    {
                        lo[iFor].bUse = false;
                        return;
                    }
                }
            }
        }

        if (skillBase.CastChar == null)
            return;

        tempCh = skillBase.CastChar.GetChar();
        if (tempCh != null)
        {
            string hashKey = tempCh.cachingGO.GetHashCode().ToString() + skillBase.nSkillNum.ToString() + tempCh.tag;
            if (DicSpawn_SkillObject_OTHER_Summon.ContainsKey(hashKey))
            {
                List<listSpawn_SkillObjectInfo> lo = DicSpawn_SkillObject_OTHER_Summon[hashKey];
                for (int iFor = 0; iFor < lo.Count; iFor++)
                {
                    if ((Skill_Base)lo[iFor].skill == skillBase)
                    {
                        lo[iFor].bUse = false;
                        return;
                    }
                }
            }
        }
    }

    protected override void OnDestroy()
    {
        // Only drops the references; objects still alive are not destroyed here.
        listSpawn_Normal_Object = null;
        listSpawn_SkillObject = null;
        DicSpawn_SkillObject_OTHER = null;
        DicSpawn_SkillObject_OTHER_Summon = null;
        DicSpawn_Skill_Object_Combination = null;

        listSpawn_Object_Char = null;
        listSpawn_Summon_Char = null;

        base.OnDestroy();
    }
}
