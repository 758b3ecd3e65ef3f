/*
 * Manages the characters of a battle stage as a singleton. It builds Char components on pooled or
 * new GameObjects, parents them under one persistent root, and tracks them in several places: live
 * lists split by player and monster tag, fixed Player/Monster slot arrays, card lists, reset lists
 * for reuse, and a dead list. Card summons wait in a timed spawn queue, and Update moves them into
 * the live lists while no summoner has died. Stage aura buffs are stored as scaled snapshots and
 * reapplied to all live characters on the Update after one is added. The class also tracks
 * skill-pause casters, temporary render sort orders and map start slots; ClearInGameData resets
 * per-stage state and ClearAll drops everything.
 */
using System.Collections;
using System.Collections.Generic;              
using UnityEngine;
using System.Linq;

public class CharManager : MonoSingleton<CharManager>  {

	/// <summary>
	/// Holds the start slots for one position type. It keeps the slot with the largest posY as the
	/// back slot and the slot with the smallest posY as the front slot, so two guardians that share
	/// this type can be spread apart.
	/// </summary>
	private class MonsterStartPosInfo
	{
		private Info_Map.CharStartPosInfo yMaxAsBack;
		private Info_Map.CharStartPosInfo yMinAsFront;

		public MonsterStartPosInfo()
		{
		}

		/// <summary>
		/// The strict comparisons keep the first slot seen when two slots tie. After a single slot
		/// is added, back and front both point to that slot. Example: adding slots with posY 10, 30
		/// and 20 leaves back = 30 and front = 10.
		/// </summary>
		public void AddPosInfo(Info_Map.CharStartPosInfo pos)
		{
			if (yMaxAsBack == null ||
				yMaxAsBack.posY < pos.posY)
			{
				yMaxAsBack = pos;
			}

			if (yMinAsFront == null ||
				yMinAsFront.posY > pos.posY)
			{
				yMinAsFront = pos;
			}
		}

		/// <summary>
		/// Handles exactly two guardians only. Any other count, or a type with no slots added,
		/// returns false, and the caller then lets each character place itself. The start positions
		/// are read from the slots, shifted by the map start X, and passed with each slot's attack
		/// delay.
		/// </summary>
		public bool InitMonsterGuardianPos(List<Char> lstGuardian, int iMapStartPosX, bool bAutoSummonMode)
		{
			if (yMinAsFront == null ||
				yMaxAsBack == null)
			{
				return false;
			}

			// A group of one, three or more has no front/back split, so it is refused.
			if (lstGuardian.Count != 2)
			{
				return false;
			}

			// The X offset is added after reading, e.g. a slot at x 300 on a map starting at 1280
			// gives 1580.
			Vector3 vecMaxAsBack = yMaxAsBack.vecStartPos;
			vecMaxAsBack.x += iMapStartPosX;

			Vector3 vecMinAsFront = yMinAsFront.vecStartPos;
			vecMinAsFront.x += iMapStartPosX;

			//이미 소트되어 있는 상태
			lstGuardian[0].InitMonsterGuardianPos(ref vecMaxAsBack, yMaxAsBack.fAttackDelayTime, bAutoSummonMode);
			lstGuardian[1].InitMonsterGuardianPos(ref vecMinAsFront, yMinAsFront.fAttackDelayTime, bAutoSummonMode);
			return true;
		}
	}

    //-- Const Field--
    private const int MAX_POS = 10;      
	private const int MAX_SPAWN_PLAYER = 5;          // 1행에 최대 5개 특수소환 배치
    private const int MAX_SERVANT_COUNT = 2;         // 최대 Servant(SummonedChar) 수


    public enum CHAR_OBJECT_TYPE
    {
        NONE        = 0,
        SUMMONER    = 1,
        CARD        = 2,
        GUARDIAN    = 3,
        SERVANT     = 4,
        INRUSH      = 5,
    }

    /// <summary>
    /// Compared against sStagePassiveBuff.TeamTarget in Check_Condition_StageBuff to decide whom an
    /// aura reaches. Value 4 limits the aura to the highest-battle-power character with the
    /// caster's tag.
    /// </summary>
    public enum eTeamTarget
    {
        MY_TEAM					= 1,
        OTHER_TEAM				= 2,
        MY_SELF					= 3,
        BATTLEPOWER_MYTEM_TOP	= 4,
    }

	/// <summary>
	/// Snapshot of one active aura buff, built in Add_StageBuff. The caster is keyed by its
	/// GameObject instance ID. The struct holds the range, team target and tag that
	/// Check_Condition_StageBuff reads, plus a cloned buff table whose values are already scaled by
	/// skill and character level.
	/// </summary>
	public struct sStagePassiveBuff
	{
		public int							Instance_ID;
		public Char							charInfo;
		public int							iApplySkillIndex;
		public float						fSkillRange;
		public int							TeamTarget;
		public string						Tag;
		public Info_Char.CharCardType		CardType;
		public int							iTargetInfoTable;
		public int							iEnemyTargetInfoTable;
		public string						strCastEffectPathName;
		public Info_Skill.Master_SkillBuff	sBuffInfo;
	}

	/// <summary>
	/// One entry in the spawn queue. Because it is a struct, Update writes the entry back into the
	/// list after lowering fWaitDelayTime; changing a local copy alone would not count down.
	/// </summary>
	private struct tagWaitSpawnObject
	{
		public Char		spawnChar;
		public float	fWaitDelayTime;
	}


    //-- Field--
    private Transform			_trCharObjRoot = null;

    int         _iTargetCharacterSortOrder = 0;     // 한 턴에 Sort하는 목표 Character의 Order       
    
	Char		playerSummonerChar = null;          // 플레이어 공승사
    Char		monsterSummonerChar = null;         // 몬스터 공성사

	/// <summary>
	/// Live character with the highest iBattlePower for each tag. Set_BattlePower_MyTeam recomputes
	/// these whenever the live list changes. A value stays null when no character of that tag has
	/// positive power.
	/// </summary>
	Char		charTopBattlePower_Player = null;
	Char		charTopBattlePower_Monster = null;

    Char        _monsterGuildDungeonInRush = null;  // 길드던전 InRush 몬스터 캐릭터

    byte		_isGuildDungeonInRushKillSucc = 0;  // 길드던전 Stage의 InRush몬스터 처치 성공 여부 (0:Fail 1:Succ)

	/// <summary>
	/// Next free index into Monster. SpawnMonster writes at this index and then increments it. Only
	/// ClearInGameData resets it to 0.
	/// </summary>
	int			MonsterCreateCount = 0;
    
    [System.NonSerialized]
    public Char			SelectCharacter = null;             // 무승부 시 체크를 위해
	[System.NonSerialized]
    public Char			SelectCharacter_Enemy = null;       // 무승부 시 체크를 위해
	[System.NonSerialized]
    public Char			SelectCharacter_Skill = null;       // 스킬 타겟팅 체크를 위해
	[System.NonSerialized]
    public Char			SelectCharacter_Skill_Enemy = null; // 스킬 타겟팅 체크를 위해
	[System.NonSerialized]
	private Char		SelectGraveChar = null;             // 무덤에 있는 캐릭터 고르기
	[System.NonSerialized]
	private Char		SelectGraveChar_Enemy = null;       // 무덤에 있는 캐릭터 고르기

	/// <summary>
	/// Set by Add_StageBuff. On the next Update, every stored buff is reapplied to all live players
	/// and monsters, and the flag is cleared.
	/// </summary>
	bool				bAuraBuffModify = false;			// 캐릭터 진입 시 발동.

	/// <summary>
	/// Set when a summoner dies. While it is true, Update stops releasing queued spawns for both
	/// sides, and in summoner-dead game-over mode Summon_CardPlayer refuses new summons.
	/// </summary>
	public bool			isSummonerDead = false;
	/// <summary>
	/// Caster passed to StartOtherUserPause. Both DelSkillMotionPlayer and PauseSkillComplete clear
	/// it.
	/// </summary>
	public Char			pauseSkillCaster = null;


	/// <summary>
	/// Characters whose renderer sort order was raised for a skill. ReSetSortOrderByTargetCharacter
	/// sets each back to 0 and empties the list.
	/// </summary>
	List<Char>				_listSetSortOrderTargetChar = new List<Char>();

	/// <summary>
	/// Callbacks that fire once, at the next character death in OnCharFadeOutAndDead, and are then
	/// discarded. AddDeleCharacterDeadState skips duplicates.
	/// </summary>
	List<deleCharacterDeadState>	_listDeleCharDeadState = new List<deleCharacterDeadState>();

	List<Char>				_listLiveCharacterInStage = new List<Char>();            // 스테이지에 업로드된 캐릭터 모음(사이드무보관리) /진행 중에 죽어서 리스트에서 제거된 케릭터는 배틀페이즈 종료 시 재배치된다
	List<Char>				_listLivePlayer = new List<Char>();                      // 스테이지에 진입된 플레이어 편                  
	List<Char>				_listLiveMonster = new List<Char>();                     // 스테이지에 진입된 몬스터 편



    //-- Field. Action Group(Setup Passive, Position...)--
    List<sStagePassiveBuff> listStageBuffList = new List<sStagePassiveBuff>();
	/// <summary>
	/// Skill objects waiting for the character that will be created on a given GameObject.
	/// AddNeedSetCharSkillObject fills it, and addCharComp resolves the entry once a character is
	/// created on that object.
	/// </summary>
	private Dictionary<GameObject, List<Skill_Base>> _dicNeedSetCharSkillObject = new Dictionary<GameObject, List<Skill_Base>>();

    // 아래 리스트는 최대한 중복 체크없이 넣어놓고 한다.
	List<tagWaitSpawnObject> _listWaitSpawn = new List<tagWaitSpawnObject>();            // 등장 딜레이 시간이 끝나 등장을 기다리는 캐릭터 모음. 이 리스트에 업로드된 캐릭터들은 공격이 불가능한 상태에 있다.
    

    // hashSet아님. 같은 위치의 두명을 구별하기 위한 키로 대체.
    Dictionary<Char, int>	dicUseSkillMyChar = new Dictionary<Char, int>();


    /// <summary>
    /// Fixed slots for player characters, sized MAX_POS. Index 0 holds the player summoner placed
    /// by SpawnMySummoner.
    /// </summary>
    Char[] Player = new Char[MAX_POS];
    [SerializeField]
    private Vector3 summonerPlayerPos = new Vector3(150f, -30, -50);

    /// <summary>
    /// Card characters created for the player. They stay listed after death so they can be reused
    /// or resurrected; the reset list holds dead ones that Summon_CardPlayer can reuse by card UID.
    /// </summary>
    List<Char> playerCardList = new List<Char>();
    List<Char> playerResetCardList = new List<Char>();


    [SerializeField]
    private Vector3 summonerMonsterPos = new Vector3(-150f, -30, -50);

    /// <summary>
    /// Monster-side card characters. Summon_CardMonster and SummonGuildDungeonInRushMonster search
    /// the matching reset list by PID.
    /// </summary>
    List<Char> monsterCardList = new List<Char>();
    List<Char> monsterResetCardList = new List<Char>();

    /// <summary>
    /// Monster slots, filled in order by SpawnMonster through MonsterCreateCount.
    /// </summary>
    Char[] Monster = new Char[MAX_POS];
    /// <summary>
    /// OnCharFadeOutAndDead adds characters here and OnCharResurrection removes them.
    /// GetDeadCharByCost and GetDeadCharByHighBattelPower read from it.
    /// </summary>
    List<Char> deadCharList = new List<Char>();

    [SerializeField]
    public float AttackStateSearchDelayTime = 1f;

    /// <summary>
    /// Start slots from map data: index 0 is the player side, index 1 the monster side.
    /// getMapStartPos marks a slot as taken through bUseFlag.
    /// </summary>
    List<Info_Map.CharStartPosInfo>                 listPlayerMapStartPos = new List<Info_Map.CharStartPosInfo>();
    List<Info_Map.CharStartPosInfo>                 listMonsterMapStartPos = new List<Info_Map.CharStartPosInfo>();
    /// <summary>
    /// Monster start slots grouped by position type. Init_MapStartPos rebuilds it, and
    /// InitMonsterGuardianPos reads it.
    /// </summary>
    private Dictionary<int, MonsterStartPosInfo>    _dicMonsterMapStartPosInfo = new Dictionary<int, MonsterStartPosInfo>();


    //-- Functions--
    void SetHeirarchyStratum(ref GameObject goChar, string tagChar, ref Vector3 pos)
	{
		// Creates one root object on first use, kept across scene loads, and parents every
		// character under it. Because of this, ClearAll can remove all characters by destroying
		// the root. Tag and world position are applied after reparenting.
		Transform trChar = goChar.transform;

		// After ClearAll destroys the root, the next character creation makes a new one.
		if (_trCharObjRoot == null)
		{
			GameObject goTemp = new GameObject("__CharObjRoot__");
			DontDestroyOnLoad(goTemp);

            _trCharObjRoot = goTemp.transform;
		}

		if (_trCharObjRoot != null)
			trChar.parent = _trCharObjRoot;

		goChar.tag = tagChar;
		trChar.position = pos;
	}

	/// <summary>
	/// Summoned characters are created with no card UID (-1), are not put in the spawn queue, and
	/// have their HP bar hidden. They are then bound to their parent and skill.
	/// </summary>
	T createSummonedCharBySkill<T>(
		Char charParent,
		int card_PID, PlayerCharInfo playerInfo, string tagChar, Info_Char.E_LOAD_TYPE loadType, 
		ref Vector3 pos,
		bool bAlterEgo, Info_Skill.Master_Skill skill, float	spriteInitScale) where T : Char
	{
		T charCreate = createChar<T>(-1L, card_PID, 
			tagChar, 
			loadType, 
			playerInfo, ref pos, false, true);

		if (charCreate != null)
			charCreate.SetAsSummonedChar( charParent, skill, bAlterEgo, spriteInitScale);

		return charCreate;
	}

	/// <summary>
	/// Tries a pooled object from SpawnObjectManager for this PID and tag first. If there is none
	/// it falls back to a new empty GameObject, so a character component is added in both cases.
	/// </summary>
	T createChar<T>(
		long                    card_UID,
		int                     card_PID,
		string                  tagChar,
		Info_Char.E_LOAD_TYPE   loadType,
        PlayerCharInfo          playerInfo,
		ref Vector3             pos,
		bool                    bWaitSpawnChar,
		bool					bHideHudHP) where T : Char
	{
		T charCreate = null;
		GameObject goChar = MonoSingleton<SpawnObjectManager>.instance.Find_Normal_Object(card_PID, tagChar);
		// A pool miss is not an error; the character simply builds on a fresh object.
		if (goChar == null) {
			goChar = new GameObject();
		}
		if (goChar != null) {
			charCreate = addCharComp<T>(goChar, card_UID, card_PID, tagChar, loadType, playerInfo, ref pos, bWaitSpawnChar, bHideHudHP);
		}

		return charCreate;
	}

	/// <summary>
	/// The order is fixed: activate, parent and place, add the Char component, initialize it from
	/// card data, then hand over any skill objects that were waiting for this GameObject. The
	/// handover needs the component to exist, so it comes last.
	/// </summary>
	private T addCharComp<T>(
		GameObject	goChar,
		long		card_UID,
		int			card_PID, 
		string		tagChar,  
		Info_Char.E_LOAD_TYPE	loadType,
		PlayerCharInfo	playerInfo, 
		ref Vector3 pos, 
		bool		bWaitSpawnChar,
		bool		bHideHudHP) where T : Char
	{
		goChar.SetActive(true);
		SetHeirarchyStratum(ref goChar, tagChar, ref pos);

		T charCreate = goChar.AddComponent<T>();              // 케릭터 컴포넌트 생성
		charCreate.OnCreateChar(
			card_UID, card_PID,
			loadType, playerInfo,
			bWaitSpawnChar, bHideHudHP);


		CheckNeedSetCharSkillObject(goChar, charCreate);

		return charCreate;
	}

    /// <summary>
    /// Player characters get the player tag and are named after their prefab. In Mode_A_Mana_Max
    /// stages the automatic skill gauge recovery time comes from the stage mode value; in every
    /// other stage it is 0.
    /// </summary>
    private Char CreatePlayerChar(
		long card_UID, 
		int card_PID, 
		PlayerCharInfo playerInfo, 
		ref Vector3 pos, 
		bool bWaitSpawnChar) 
	{
		Char charCreate =
		createChar<Char>(card_UID, card_PID,
			Char.PlayerTag, 
			Info_Char.E_LOAD_TYPE.PLAYER,
			playerInfo, ref pos, bWaitSpawnChar, false);

		if (charCreate == null) {
			return null;
		}
		charCreate.name = charCreate.Info.PrefebName;


		Info_Map.Master_Stage masterStage = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();
		// The stage info is read each time, so a character created in a later stage picks up that
		// stage's mode.
		if (masterStage.StageMode == Def.ESTAGE_MODE.Mode_A_Mana_Max) {
			charCreate.Set_AutoSkillGauageRecoveryTime(masterStage.iStageModeValue);
		}
		else {
			charCreate.Set_AutoSkillGauageRecoveryTime(0f);
		}

		return charCreate;
    }

    /// <summary>
    /// bRaidBoss is passed as createChar's bHideHudHP argument. Monsters always get the monster tag
    /// and no card UID.
    /// </summary>
    private Char CreateMonsterChar(int card_PID, PlayerCharInfo playerInfo, ref Vector3 pos, bool bWaitSpawnChar, bool bRaidBoss)
	{
		Char charCreate =
		createChar<Char>(-1, card_PID, 
			Char.MonsterTag, 
			Info_Char.E_LOAD_TYPE.MONSTER,
			playerInfo, ref pos, bWaitSpawnChar, bRaidBoss);

		return charCreate;
    }

	/// <summary>
	/// Builds a stage object character named after its PID, at the origin, under the shared root.
	/// It reuses a Char_Object already on the object if present, and returns the object deactivated
	/// so the caller decides when it appears.
	/// </summary>
	public GameObject CreateChar_Object(
		deleDisableObjectCallBack	deleteCallBack,
		Char						Creator,
		Info_AddObject.cAddObject_Base	addObject_Base,
		string						tagChar
	)
	{
		// GameObject
		GameObject goChar = new GameObject(addObject_Base.iChar_PID.ToString() );
		Vector3 vecDefaultPos = Vector3.zero;
		SetHeirarchyStratum(ref goChar, tagChar, ref vecDefaultPos);

		// Char_Object
		Char_Object charObject = goChar.GetComponent<Char_Object>();
		if(charObject == null)
		{
			charObject = goChar.AddComponent<Char_Object>();
		}
		charObject.OnCreateChar(Creator, addObject_Base, deleteCallBack);
		
		// DeActive
		goChar.SetActive(false);

		return goChar;
	}

	/// <summary>
	/// Summoner position is the serialized offset plus the team start X from StageManager. Example:
	/// the default offset x 150 with a start X of 1280 gives x 1430.
	/// </summary>
	private Vector3 calcMySummonerPos()
	{
		Vector3 vecPos = summonerPlayerPos;
		vecPos.x += MonoSingleton<StageManager>.instance.Get_MyTeamStartPosX();
		return vecPos;
	}

	/// <summary>
	/// The monster-side offset defaults to x -150, so with an enemy start X of 2560 the monster
	/// summoner stands at 2410.
	/// </summary>
	private Vector3 calcMonsterSummonerPos()
	{
		Vector3 vecPos = summonerMonsterPos;
		vecPos.x += MonoSingleton<StageManager>.instance.Get_EnemyStartPosX();
		return vecPos;
	}

	/// <summary>
	/// Empties the player live list, then creates the summoner from the current deck at the
	/// summoner position. On success it stores the summoner in Player[0], registers it live, sets
	/// its summon cost and selects it. If creation fails, the list stays empty and the selections
	/// are left as they were.
	/// </summary>
	public void SpawnMySummoner()
	{
		_listLivePlayer.Clear();

		Info_Deck.SummonerCard summonerCard = MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner;
		PlayerCharInfo playerInfo = summonerCard._cardData;
		Vector3 vecSpawnPos = calcMySummonerPos();

		Char charSummoner = CreatePlayerChar(summonerCard.UID, summonerCard.PID, playerInfo, ref vecSpawnPos, false);
		if(charSummoner == null)
		{
			return;
		}

		charSummoner.SetCreatedOnLoadingScene();
		charSummoner.SetAsMySummener();
		Player[0] = charSummoner;

		AddListLiveCharacterInStage(charSummoner);
		setPlayerSummoner(charSummoner);
		SelectCharacter = playerSummonerChar;

		if (MonoSingleton<StageManager>.instance.Check_UseDeckCardMP())
		{
			// 멀티용으로 스탯 변경되어 있는 녀석들의 것으로 참조해 주도록 처리
			charSummoner.SetCharState();
		}

		SelectCharacter_Enemy = null;
	}

	/// <summary>
	/// Creates a monster at the monster summoner position and adds it to the live and card lists.
	/// The first one flagged bSummoner becomes the boss summoner; the others become guardians,
	/// using a guild dungeon variant in that game mode. Every monster is also written to
	/// Monster[MonsterCreateCount], and that counter is reset only by ClearInGameData.
	/// </summary>
	public Char SpawnMonster(PlayerCharInfo playerInfo, bool bSummoner, bool bRaidBoss)
	{
		if(playerInfo == null)
		{
			return null;
		}

		StageManager	stageManager = MonoSingleton<StageManager>.instance;
		Vector3 vecSpawnPos = calcMonsterSummonerPos();

		Char charMonster = CreateMonsterChar(playerInfo.iPID, playerInfo, ref vecSpawnPos, false, bRaidBoss);
		if(charMonster == null)
		{
			return null;
		}

		AddListLiveCharacterInStage(charMonster);
		if(charMonster != null)
		{
			monsterCardList.Add(charMonster);
		}

		if (stageManager.Check_UseDeckCardMP())
		{
			// 멀티용으로 스탯 변경되어 있는 녀석들의 것으로 참조해 주도록 처리
			charMonster.SetCharState();
		}

		// Only the first bSummoner monster takes the boss role. A later one with the flag falls
		// through and becomes a guardian.
		if(monsterSummonerChar == null && bSummoner)
		{
			Set_Monster_Summoner(charMonster);
		}
		else if(MonoSingleton<Info_Manager>.instance.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON))
		{
			charMonster.SetAsGuildDungeonMonsterGauardian();
		}
		else
		{
			charMonster.SetAsGauardian(MonoSingleton<Info_Manager>.instance.InGame.enemyCharScale);
		}

		if(Monster.Length == 0)
		{
			Monster = new Char[MAX_POS];
		}

		// The slot index grows with each spawned monster, e.g. the third monster of a stage lands
		// in Monster[2].
		Monster[MonsterCreateCount] = charMonster;
		MonsterCreateCount++;

		return charMonster;
	}

	#region Public Functions
	/// <summary>
	/// Queues a skill to receive the character later created on go. Several skills can wait on the
	/// same object.
	/// </summary>
	public void AddNeedSetCharSkillObject(GameObject go, Skill_Base skillBase)
	{
		List<Skill_Base>	list;
		if(_dicNeedSetCharSkillObject.TryGetValue(go, out list) == false)
		{
			list = new List<Skill_Base>();
			_dicNeedSetCharSkillObject.Add(go, list);
		}

		list.Add(skillBase);
	}

	/// <summary>
	/// Called by addCharComp with the new character. It gives the character to every queued
	/// non-null skill and then removes the entry, so each queue is delivered only once.
	/// </summary>
	public void CheckNeedSetCharSkillObject(GameObject goChar, Char_Skill_Object charSkillObj)
	{
		List<Skill_Base>	list;
		if(_dicNeedSetCharSkillObject.TryGetValue(goChar, out list))
		{
			foreach(Skill_Base skillBase in list)
			{
				if(skillBase != null)
				{
					skillBase.SetCharSkillObjectCastChar(charSkillObj);
				}
			}

			// The entry is set to null before removal; after this, a later character on the same
			// object starts with an empty queue.
			_dicNeedSetCharSkillObject[goChar] = null;
			_dicNeedSetCharSkillObject.Remove(goChar);
		}
	}
	#endregion

#region Public Data Functions
	/// <summary>
	/// Number of live skill-summoned servants per side. SummonCharBySkill caps it at
	/// MAX_SERVANT_COUNT and raises it; OnSummonedCharDead lowers it, never below 0.
	/// </summary>
	public	int	playerServantCount
	{
		get;
		private set;
	}

	public	int	monsterServantCount
	{
		get;
		private set;
	}

	public	int	iWaitSpawnCount
	{
		get { return (_listWaitSpawn == null) ? 0 : _listWaitSpawn.Count; }
	}

	/// <summary>
	/// Running spawn counters read by Check_Summoner_EmptyArea, whose parity picks the front or
	/// back offset. Summon_CardPlayer advances the player counter; Check_Summoner_EmptyArea
	/// advances the monster counter itself.
	/// </summary>
	int		iPlayerCharSpawnPosIndex
	{
		get;
		set;
	}
	int		iMosterCharSpawnPosIndex
	{
		get;
		set;
	}

	/// <summary>
	/// Finds the character behind a hit object: its own Char first, else the creator of its
	/// Char_Object, else the creator of its Char_Object_Account. Returns null when none of these
	/// exist or the creator is null.
	/// </summary>
	public static Char GetComponentChar(GameObject goChar)
	{
		if(goChar == null)
		{
			Debug.LogWarning("GetComponentChar() : goChar is NULL!");
			return null;
		}

		Char charResult = goChar.GetComponent<Char>();
		if(charResult == null)
		{
			Char_Object charObject = goChar.GetComponent<Char_Object>();
			if(charObject == null)
			{
				Char_Object_Account charObjectAccount = goChar.GetComponent<Char_Object_Account>();
				if(charObjectAccount == null)
				{
					return null;
				}

				if(charObjectAccount.CreatorChar != null)
					charResult = charObjectAccount.CreatorChar;
			}
			else
			{
				if(charObject.CreatorChar != null)
					charResult = charObject.CreatorChar;
			}
		}

		return charResult;
	}

	/// <summary>
	/// Keeps only the skill-summoned characters from the caller's own live side.
	/// </summary>
	public List<Char> GetSummonedCharList(bool bPlayerChar)
	{
		List<Char>	listResult = new List<Char>();

		var listChar = GetLiveCharList(bPlayerChar);
		Char character = null;
		foreach(var objChar in listChar)
		{
			character = objChar;
			if(character.IsSummonedChar)
			{
				listResult.Add(character);
			}
		}

		return listResult;
	}

	/// <summary>
	/// Walks backward so RemoveAt does not shift entries not yet visited. It drops objects that are
	/// destroyed, have no Char, are marked as excluded from targeting, or are dead.
	/// </summary>
	public List<GameObject> GetFindObjectsWithTagList(string strTag)
	{
		// Cast를 List로 변경
		List<GameObject>	listFindObjWithTags = GameObject.FindGameObjectsWithTag(strTag).ToList();

		// 리스트 처리
		Char		charObject = null;
		// Example: with five objects, index 4 is checked first; removing it leaves indices 0 to 3
		// unchanged.
		for(int i = listFindObjWithTags.Count - 1; i >= 0; --i)
		{
			GameObject	goTarget = listFindObjWithTags[i];
			if(goTarget == null)
			{
				listFindObjWithTags.RemoveAt(i);
				continue;
			}

			charObject = goTarget.GetComponent<Char>();
			if(charObject == null)
			{
				listFindObjWithTags.RemoveAt(i);
				continue;
			}

			if(charObject.bExceptionTargetting == true)
			{
				listFindObjWithTags.RemoveAt(i);
				continue;
			}

			if(charObject.IsDead() == true)
			{
				listFindObjWithTags.RemoveAt(i);
				continue;
			}
		}

		return listFindObjWithTags;
	}

	/// <summary>
	/// Returns null, not an empty array, when nothing qualifies, so callers must null-check.
	/// </summary>
	public GameObject[] GetFindObjectsWithTag(string strTag)
	{
		GameObject[] goFindObjWithTags = GetFindObjectsWithTagList(strTag).ToArray();
		if(goFindObjWithTags.Length == 0)
		{
			return null;
		}

		return goFindObjWithTags;
	}

	void SummonStart(Char summonChar, Info_Skill.Master_Skill masterBattleCrySkill, List<Char> lstChar)
	{
		StartCoroutine(AddSkillMotionPlayer_BattleCry(summonChar, masterBattleCrySkill, lstChar));
	}

	/// <summary>
	/// True only when the character is registered and its stored skill index equals skillIndex.
	/// </summary>
	public bool IsSkillMotionPlayerData(Char skillChar, int skillIndex)
	{
		if(dicUseSkillMyChar.ContainsKey(skillChar) && dicUseSkillMyChar[skillChar] == skillIndex)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Registers a character as a skill-motion caster only once; a second call returns false, so
	/// its battle cry staging does not run twice. The dimmed pause background turns on only for the
	/// first caster.
	/// </summary>
	bool AddDicUseSkillMyChar(Char skillChar, int skillIndex, bool darkChange)
	{
		if(skillChar == null)
		{
			return false;
		}

		if(dicUseSkillMyChar.ContainsKey(skillChar))
		{
			return false;
		}

		dicUseSkillMyChar.Add(skillChar, skillIndex);
		int iCount = dicUseSkillMyChar.Count;
		
		// Count is 1 right after the first add. Later casters join a screen that is already
		// dimmed, and a darkChange of false skips dimming altogether.
		if(iCount <= 1 && darkChange == true)
		{
			// 카메라 늦게 나오는 문제로 1마리 체크 부분은 호출에서 빼냄(StartBattlePause_CharSkillActive 와 동일)
			CameraEffector.ActiveSkillPauseBack(true);
		}

		return true;
	}

	public void AddSkillMotionPlayer(Char skillChar, int skillIndex, bool darkChange = true, bool bZoomInCamera = true)
	{
		AddDicUseSkillMyChar(skillChar, skillIndex, darkChange);
	}

	/// <summary>
	/// Waits half a second, then registers the summoned card as caster, using skill index 0 when
	/// there is no skill. Only if that registration succeeds does it compute the camera framing,
	/// draw the caster at sort order 7 and the targets at 6 so the caster stays on top, and flag
	/// the battle cry animation in StageManager.
	/// </summary>
	IEnumerator AddSkillMotionPlayer_BattleCry(Char skillChar, Info_Skill.Master_Skill masterBattleCrySkill, List<Char> lstCharDest)
	{
		yield return new WaitForSeconds(0.5f);

		int skillIndex = (masterBattleCrySkill == null) ? 0 : masterBattleCrySkill.iPID;
		// A false result means the card was already registered, and none of the staging below
		// runs.
		if(AddDicUseSkillMyChar(skillChar, skillIndex, true) == true)
		{
			Vector3 vecCenter = Vector3.zero;
			float zoomfactor = 0f;
			Check_Camera_Area(skillChar, lstCharDest, out vecCenter, out zoomfactor);
			
			float fdelaytime = 0f;
			// fdelaytime is 0 here, so the battle cry motion delay passed is -0.2.
			skillChar.SetBattleCryMotionDelay(fdelaytime - 0.2f);
			skillChar.SetRendererSortingOrder(7);

			var itr = lstCharDest.GetEnumerator();
			while(itr.MoveNext())
			{
				Char destChar = itr.Current;
				if(destChar == null)
				{
				}
				else
				{
					// 스킬 시전 전 카드 세팅 시 Sorting Layer를 기본값으로 변경해야 하는데...
					// 일단 Create → CharInit가 비동기 방식이라 데이터가 다를 수 있다.
					destChar.SetRendererSortingOrderAndResetSkillPlayMotionFlag(6);
				}
			}

			MonoSingleton<StageManager>.instance.IsBattleCryAnimationing = true;
		}
	}

	/// <summary>
	/// Marks the card as the current battle cry character and waits 0.6 s. Then: if the game has
	/// ended, it unregisters the card and completes; if the card died meanwhile, it restores the
	/// UI, stops the battle cry effect and ends the pause; otherwise it pauses the card's battle
	/// cry animation.
	/// </summary>
	IEnumerator co_SkillPause(Char charCardPlayer)
	{
		MonoSingleton<SkillManager>.instance.currentBattleCryChar = charCardPlayer;
		yield return new WaitForSeconds(0.6f);

		//게임이 끝났다면
		if(MonoSingleton<StageManager>.instance.isGameEnd == true)
		{
			DelSkillMotionPlayer(charCardPlayer);
			SkillComplete();
		}
		//죽은 캐릭터를 Pause해 두었다면.....
		else if(charCardPlayer.IsDead() == true)
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.SetVisible(true);

			MonoSingleton<BattleCryEfxMgr>.instance.SetPlayBattleCry(false);
			DelSkillMotionPlayer(charCardPlayer);
			charCardPlayer.SkillComplete();
			PauseSkillComplete();
		}
		else
		{
			charCardPlayer.Skill_PauseAnimationBattleCry();
		}
	}

	/// <summary>
	/// Midpoint of two values. Example: left 100 and right 300 give 200; top 80 and bottom -20 give
	/// 30.
	/// </summary>
	float CalcCenterPos(float fleft, float fright)
	{
		return fleft + ((fright - fleft) * 0.5f);
	}

	/// <summary>
	/// fdiff is the gap between the absolute values of the center and the right edge, e.g. center
	/// 600 and right edge 800 give 200. That gap is passed to CalczoomIn together with the center
	/// measured from the map start.
	/// </summary>
	float Calczoomfactor(float fcenter, float fdestbattlecry)
	{
		float fdiff = Mathf.Abs(Mathf.Abs(fcenter) - Mathf.Abs(fdestbattlecry));
		//설정된 중심으로 부터 캐릭터가 벗어나는 정도

		float fzoomfactor = CalczoomIn(fcenter - MonoSingleton<StageManager>.instance.Get_CurrMapStartPosX(), fdiff);
		
		return fzoomfactor;
	}

	/// <summary>
	/// Starts at zoom 1.6 and steps down by 0.1 per loop while rangeres = abs(abs(range) - 250) is
	/// positive. Each pass subtracts 50, 40 or 20 depending on its band, and any value above 230
	/// jumps straight to 1.1. Example: range 200 gives rangeres 50; three steps of 20 bring it to
	/// -10, so the zoom is 1.3. Range 250 gives 0 and keeps 1.6.
	/// </summary>
	float CalczoomIn(float center, float range)
	{
		float zoomfactor;
		float rangeres = Mathf.Abs(Mathf.Abs(range) - 250);
		//250을 기준 뷰포트 시야각, 즉, 250
		//보다 안에 있는 과정
		//부분에 맞춰서 축소시킬 수 있도록 조정.
		//최고줌 수치인 1.6 기준으로 줌아웃 진행.
		zoomfactor = 1.6f;

		// Each band removes a different amount, e.g. rangeres 200 loses 50 to reach 150, then 40
		// per step until it drops to 110 or below.
		while (rangeres > 0)
		{
			//가까워서 차이가 안날 때 예외처리.
			if (rangeres > 230)
			{
				zoomfactor = 1.1f;
				break;
			}
			else if (rangeres > 180)
			{
				rangeres -= 50;
			}
			else if (rangeres > 110)
			{
				rangeres -= 40;
			}
			else
			{
				rangeres -= 20;
			}
			zoomfactor -= 0.1f;
		}

		// Rounds to one decimal to remove the float drift left by repeated subtraction of 0.1,
		// e.g. 1.3000001 becomes 1.3.
		zoomfactor = Mathf.Round(zoomfactor * 10f) / 10f;

		return zoomfactor;
	}
	#endregion

	#region Character Skill Active & Complete
	/// <summary>
	/// Clears the pause caster on every call. If the character is registered, it ends its battle
	/// cry state and unregisters it; when that was the last caster, it completes the character's
	/// skill, ends the global skill pause and resumes every character that is not a caster. Every
	/// death also goes through this method.
	/// </summary>
	public void DelSkillMotionPlayer(Char skillChar)
	{
		pauseSkillCaster = null;
		if (dicUseSkillMyChar.ContainsKey(skillChar)) {
			if (skillChar.bUseBattleCryAnimation) {
				skillChar.ChangeCharStateToBattleCry(Char.STATE_TYPE_SUB.End);
			}
			dicUseSkillMyChar.Remove(skillChar);

			int iCount = dicUseSkillMyChar.Count;
			if(iCount <= 0)
			{
				skillChar.SkillComplete();
				SkillComplete();
				EndOtherUserPause();
			}
		}
	}
	/// <summary>
	/// Same unregistering as DelSkillMotionPlayer, but it leaves the character's state and skill
	/// untouched. Only removing the last caster ends the pause.
	/// </summary>
	public void RestorePauseMotionPlayer(Char skillChar)
	{
		if (dicUseSkillMyChar.ContainsKey(skillChar) == true)
		{
			dicUseSkillMyChar.Remove(skillChar);
			
			int iCount = dicUseSkillMyChar.Count;
			if(iCount <= 0)
			{
				SkillComplete();
				EndOtherUserPause();
			}
		}
	}

	public bool Find_SkillMotion_Player(Char skillChar)
	{
		if (dicUseSkillMyChar.ContainsKey(skillChar) == true)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Ends every caster's battle cry and skill, ends the pause once, and only then clears the
	/// registry. The keys are enumerated before Clear, so the dictionary is not changed during
	/// iteration.
	/// </summary>
	public void DelSkillMotionPlayerALL_Unconditional()
	{
		int iCount = dicUseSkillMyChar.Count;
		if(iCount == 0)
		{
			return;
		}

		// Each key is a distinct character, so every caster is completed exactly once.
		var itr = dicUseSkillMyChar.Keys.GetEnumerator();
		while(itr.MoveNext())
		{
			Char skillChar = itr.Current;
			// 어차피 모두 멈추니 패턴을 강제로 기본으로 돌린다!
			if (skillChar.bUseBattleCryAnimation) {
				skillChar.ChangeCharStateToBattleCry(Char.STATE_TYPE_SUB.End);
			}
			skillChar.SkillComplete();
		}

		SkillComplete();
		EndOtherUserPause();

		dicUseSkillMyChar.Clear();
	}

	/// <summary>
	/// Runs the pause teardown only while a button skill is active. The UI is notified every time.
	/// </summary>
	public void SkillComplete()
	{
		if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
		{
			PauseSkillComplete();
		}

		MonoSingleton<UI_InGameUI_Manager>.instance.OnSkillComplete();
	}

	/// <summary>
	/// Tears down a skill pause in this order: reset the SkillManager flags and the dimmed
	/// background, reset paused users, restore effect layers if a battle cry was animating, resume
	/// paused skills, drop their users and fire queued callbacks, clear the battle cry character,
	/// then return raised sort orders to 0.
	/// </summary>
	public void PauseSkillComplete()
	{
		pauseSkillCaster = null;
		MonoSingleton<SkillManager>.instance.bBtnSkill = false;
		MonoSingleton<SkillManager>.instance.fPauseSkillTime = 0.0f;

		CameraEffector.ActiveSkillPauseBack(false);
		MonoSingleton<SkillObjectPauseManager>.instance.ResetAllUserState();

		// The effect layer is reset only when a battle cry animation was flagged, and the flag is
		// cleared at the same time.
		if (MonoSingleton<StageManager>.instance.IsBattleCryAnimationing == true)
		{
			MonoSingleton<StageManager>.instance.IsBattleCryAnimationing = false;
			MonoSingleton<SkillManager>.instance.Reset_EffectLayer();
		}

		MonoSingleton<SkillObjectPauseManager>.instance.ResumeAllSkill();

		MonoSingleton<SkillObjectPauseManager>.instance.DelALLSkillUsePlayer();
		MonoSingleton<SkillObjectPauseManager>.instance.CallDelegateFunction();

		MonoSingleton<SkillManager>.instance.currentBattleCryChar = null;


		// Sort orders are reset last, after all pause state is gone.
		ReSetSortOrderByTargetCharacter();
	}

	/// <summary>
	/// True for any character that is not registered as a caster.
	/// </summary>
	public bool IsNeedCharacterPauseState(Char needPauseChar)
	{
		return !dicUseSkillMyChar.ContainsKey(needPauseChar);
	}
	#endregion

	#region	Set User, Sort Order
	/// <summary>
	/// Pauses every live character except the given caster and the registered casters. A registered
	/// caster whose animation has stopped is resumed instead.
	/// </summary>
	public void StartOtherUserPause(Char castChar = null)
	{
		pauseSkillCaster = castChar;
		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(castChar != null && charInfo == castChar)
			{
				castChar.SetUserResume();
			}
			else if(charInfo != null)
			{
				// Casters still playing their animation are left as they are.
				if(!dicUseSkillMyChar.ContainsKey(charInfo))
				{
					charInfo.SetUserPause();
				}
				else if(!charInfo.Ani_IsPlaying())
				{
					//시전자, 발동 캐릭터가 맞았을 경우 즉, 게임 오브젝트에 붙는 Pause 컴포넌트 파괴 시 처리
					//Idle로 패턴만 수정하려 했지만 시전자 모션이 끊기는 문제있음.
					charInfo.SetUserResume();
				}
			}
		}
	}

	/// <summary>
	/// Resumes every live character that is not a registered caster.
	/// </summary>
	void EndOtherUserPause()
	{
		if(dicUseSkillMyChar == null)
		{
			return;
		}

		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(!dicUseSkillMyChar.ContainsKey(charInfo))
			{
				charInfo.SetUserResume();
			}
		}
	}

	public void ResetTargetBattleCry()
	{
		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			charInfo.SetTargetBattleCry(0);
		}
	}
	#endregion

	#region Reset, Set MotionOrder
	/// <summary>
	/// 스킬 범위에 들어간 Character의 ReSortOrder & SortOrder 설정
	/// </summary>
	public void SetSortOrderByCharacter(Char charTarget)
	{
		// Uses sort order 7 until SetSortOrderByTargetCharacter sets an order for the turn; 0
		// means no order has been set yet.
		addSortOrderTargetChar(charTarget, (_iTargetCharacterSortOrder == 0) ? 7 : _iTargetCharacterSortOrder);
	}

	/// <summary>
	/// A character is raised only once. Later calls with a different order leave it unchanged until
	/// ReSetSortOrderByTargetCharacter runs.
	/// </summary>
	void addSortOrderTargetChar(Char charTarget, int nSortOrder)
	{
		if (_listSetSortOrderTargetChar.Contains(charTarget) == false)
		{
			// Sorting
			charTarget.SetRendererSortingOrder(nSortOrder);

			// List에 Add
			_listSetSortOrderTargetChar.Add(charTarget);
		}
	}

	/// <summary>
	/// 스킬 범위에 들어간 Character의 ReSortOrder & SortOrder 설정
	/// </summary>
	/// <param name="castChar"></param>
	/// <param name="skillPID"></param>
	/// <param name="skillBase"></param>
	/// <param name="nSortOrder"></param>
	public void SetSortOrderByTargetCharacter(Char castChar, int skillPID, Skill_Base skillBase, int nSortOrder)
	{
		// SortOrder
		_iTargetCharacterSortOrder = nSortOrder;

		// JSON Data
		Info_Skill.Master_Skill skillMaster;
		// The turn order is stored before the skill lookup, so SetSortOrderByCharacter uses it
		// even when the skill is not found.
		if(MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out skillMaster) == false)
		{
			return;
		}

		// Custom DB컬럼 이용하는지 확인
		if(skillMaster.IsNeedTargetSetSortOrder() == true)
		{
			// Only skills flagged for this run SkillManager's targeting again to find which
			// characters to raise.
			Char[] charRes = MonoSingleton<SkillManager>.instance.TargetSetting(castChar, (int)skillMaster.eTagetType, skillMaster, null, skillBase);
			if (charRes != null)
			{
				for(int i = 0; i < charRes.Length; ++i)
				{
					if(charRes[i] != null)
					{
						Char charTarget = charRes[i] as Char;
						if(charTarget != null)
						{
							addSortOrderTargetChar(charTarget, nSortOrder);
						}
					}
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Sets raised characters back to order 0, skipping destroyed ones, then clears the list.
	/// </summary>
	public void ReSetSortOrderByTargetCharacter()
	{
		var itr = _listSetSortOrderTargetChar.GetEnumerator();
		while(itr.MoveNext())
		{
			Char charSort = itr.Current;
			if(charSort == null)
			{
				continue;
			}

			//Char 클래스에서 Reset & 애니메이션 재생
			charSort.SetRendererSortingOrder(0);
		}

		_listSetSortOrderTargetChar.Clear();

		// Clearing the turn order makes the next SetSortOrderByCharacter fall back to 7.
		_iTargetCharacterSortOrder = 0;
	}

	#region Get Character List
	/// <summary>
	/// Registers the character as live again and removes it from deadCharList. An inactive object
	/// is not re-added by AddListLiveCharacterInStage, though it is still removed from the dead
	/// list.
	/// </summary>
	public void OnCharResurrection(Char charRe)
	{
		// liveCharacterInStage에 추가
		AddListLiveCharacterInStage(charRe);

		RemoveFromDeadCharList(charRe);
	}

	/// <summary>
	/// Ignores null and inactive characters and does not check for duplicates, so adding the same
	/// character twice lists it twice. The side list is chosen by tag; object-tagged characters go
	/// only into the stage list. The top battle power characters are then recomputed.
	/// </summary>
	public void AddListLiveCharacterInStage(Char charNew)
	{
		if(charNew == null)
		{
			return;
		}
		// An inactive character is skipped entirely, not added to any list.
		if(charNew.cachingGO.activeSelf == false)
		{
			return;
		}

		_listLiveCharacterInStage.Add(charNew);
		if(charNew.IsPlayerTag() == true)
		{
			_listLivePlayer.Add(charNew);
		}
		else if(charNew.IsMonsterTag() == true)
		{
			_listLiveMonster.Add(charNew);
		}

		Set_BattlePower_MyTeam();
	}

	/// <summary>
	/// The side is chosen by bPlayerTag, not by the object's tag. Removing the guild dungeon rush
	/// monster from the monster side records that kill as a success for GetGuildDungeonResult.
	/// </summary>
	public void DelListLiveCharacterInStage(Char charDel, bool bPlayerTag)
	{
		if(charDel == null)
		{
			return;
		}

		_listLiveCharacterInStage.Remove(charDel);
		
		if(bPlayerTag == true)
		{
			_listLivePlayer.Remove(charDel);
		}
		else
		{
			// The rush check sits only on the monster branch, so passing bPlayerTag true for that
			// monster records no kill.
			_listLiveMonster.Remove(charDel);

            // 길드던전 InRush는 요런 변수로 확인하는것!
            if (charDel == _monsterGuildDungeonInRush)
                _isGuildDungeonInRushKillSucc = 1;
		}

		Set_BattlePower_MyTeam();
	}

	/// <summary>
	/// Returns a copy, so callers can change it freely. bEnemy flips the side, e.g. a player
	/// request with bEnemy true gets the monsters.
	/// </summary>
	public List<Char> GetLiveCharList(bool bReqFromPlayer, bool bEnemy = false)
	{
        List<Char> listResult = new List<Char>();

        // ★ true가 Player,아군 Tag
		bool bPlayerTag = (bEnemy == true) ? !bReqFromPlayer : bReqFromPlayer;

        listResult.AddRange((bPlayerTag == true) ? _listLivePlayer : _listLiveMonster);

        return listResult;
	}

    /// <summary>
    /// Returns a copy. ENEMY_AND_MY_TEAM lists players before monsters; any other load type gives
    /// an empty list.
    /// </summary>
    public List<Char> GetLiveCharList(bool bReqFromPlayer, Info_Skill.eTARGET_LOAD_TYPE loadType)
    {
        List<Char> listResult = new List<Char>();

        if( loadType == Info_Skill.eTARGET_LOAD_TYPE.MY_TEAM )
        {
            // ★ true가 Player,아군 Tag
            listResult.AddRange((bReqFromPlayer == true) ? _listLivePlayer : _listLiveMonster);
        }
        else if(loadType == Info_Skill.eTARGET_LOAD_TYPE.ENEMY )
        {
            // ★ true가 Player,아군 Tag
            listResult.AddRange((bReqFromPlayer == true) ? _listLiveMonster : _listLivePlayer);
        }
        else if (loadType == Info_Skill.eTARGET_LOAD_TYPE.ENEMY_AND_MY_TEAM)
        {
			listResult.AddRange(_listLivePlayer);
			listResult.AddRange(_listLiveMonster);
        }

        return listResult;
    }

    /// <summary>
    /// iEnemyType 0 returns both card lists, 2 returns the other side's list, and any other value
    /// returns the requester's own side. Dead cards are included.
    /// </summary>
    public List<Char> GetSummonCardList(bool bReqFromPlayer, int iEnemyType = 0)
	{
		List<Char> listResult = new List<Char>();

		if(iEnemyType == 0)
		{
			listResult.AddRange(playerCardList);
			listResult.AddRange(monsterCardList);
		}
		else
		{
			bool bPlayerTag = (iEnemyType == 2) ? !bReqFromPlayer : bReqFromPlayer;

			if(bPlayerTag == true)
			{
				listResult.AddRange(playerCardList);
			}
			else
			{
				listResult.AddRange(monsterCardList);
			}
		}

		return listResult;
	}

	public void DeleteAllActiveSkills()
	{
		Char charInfo = null;

		foreach(Char charTemp in _listLiveCharacterInStage)
		{
			charInfo = charTemp;
			if(charInfo != null)
			{
				charInfo.SkillReleaseProcess();
			}
		}
	}
	#endregion

    /// <summary>
    /// Resets per-stage state for the next stage: buffs, counters, summoner references, monster
    /// slots, triggers, spawn indices, map start slots, player slots, card lists and the caster
    /// registry. The live lists, reset lists and dead list are left as they are; ClearAll empties
    /// those.
    /// </summary>
    public void ClearInGameData()
    {
        Clear_StageBuff();

        MonsterCreateCount = 0;     // SerMonsterCharacter 에서 이것을 참조하는 부분 있음
        playerServantCount = 0;
        monsterServantCount = 0;
        playerSummonerChar = null;
        monsterSummonerChar = null;
        _monsterGuildDungeonInRush = null;      // 길드던전 InRush 몬스터 캐릭터
        _isGuildDungeonInRushKillSucc = 0;

        Clear_MonsterData();

        isSummonerDead = false;

        MonoSingleton<TriggerManager>.instance.InitData();

        // 맵 위치 설정 및 ReUse한 것들은 모두 리로딩 해줌
        iPlayerCharSpawnPosIndex = 0;
        iMosterCharSpawnPosIndex = 0;
        // Reloads the start slots from map data, which also rebuilds the monster position groups.
        Init_MapStartPos();

        for (int i = 0; i < Player.Length; i++) {
            Player[i] = null;
        }
        InitCardInfo();

        dicUseSkillMyChar.Clear();
    }

    #region Private Data Functions

    /// <summary>
    /// 스테이지에 상주중인 캐릭터 중 소환자와 스킬 오브젝트는 제외한 리스트 리턴
    /// </summary>
    public List<Char> GetValidPlayerAndPlayerCardList() {
        // Combines the active, living, non-null entries of the Player slots and the player card
        // list, slots first.
        List<Char> results = new List<Char>();

        //Player
        foreach (Char charTemp in Player)
        {
			if(charTemp == null)
			{
				continue;
			}

			if (charTemp.cachingGO.activeSelf == false)
			{
                continue;
            }

			if(charTemp.IsDead())
			{
                continue;
            }

            results.Add(charTemp);
        }

        //Player Card
        foreach (Char cardChar in playerCardList)
        {
            if (cardChar == null)
            {
                continue;
            }

			if (cardChar.cachingGO.activeSelf == false)
			{
                continue;
            }

			if(cardChar.IsDead())
			{
                continue;
            }

            results.Add(cardChar);
        }

        return results;
    }

    /// <summary>
    /// 스테이지에 상주중인 캐릭터 중 소환자와 스킬 오브젝트는 제외한 리스트 리턴
    /// </summary>
    public List<Char> GetValidMonsterAndMonsterCardList()
    {
        // Monster-side counterpart: active, living, non-null entries of the Monster slots, then
        // the monster card list.
        List<Char> resultList = new List<Char>();

        foreach( Char charMonster in Monster )
        {
			if(charMonster == null)
			{
				continue;
			}

			if (charMonster.cachingGO.activeSelf == false)
			{
                continue;
            }

			if(charMonster.IsDead())
			{
				continue;
			}

            resultList.Add(charMonster);
        }

        foreach( Char cardChar in monsterCardList )
        {
            if (cardChar == null)
            {
                continue;
            }

			if (cardChar.cachingGO.activeSelf == false)
			{
                continue;
            }

			if(cardChar.IsDead())
			{
				continue;
			}

            resultList.Add(cardChar);
        }

        return resultList;
    }

    /// <summary>
    /// Dead entries from the slots and card lists, whether active or not. RandomSelectGrave picks
    /// from this list.
    /// </summary>
    List<Char> GetDeadPlayerList()
    {
        List<Char> results = new List<Char>();
        
        foreach (Char charTemp in Player)
        {
			if(charTemp == null)
			{
				continue;
			}

			if(charTemp.IsDead())
			{
                results.Add(charTemp);
				continue;
			}
			else
			{
				continue;
			}
        }

        foreach (Char charTemp in playerCardList)
        {
			if(charTemp == null)
			{
				continue;
			}

			if(charTemp.IsDead())
			{
                results.Add(charTemp);
				continue;
			}
			else
			{
				continue;
			}
        }

        return results;
    }

    List<Char> GetDeadMonsterList()
    {
        List<Char> results = new List<Char>();
        
        foreach (Char charTemp in Monster)
        {
			if(charTemp == null)
			{
				continue;
			}

			if(charTemp.IsDead())
			{
                results.Add(charTemp);
				continue;
			}
			else
			{
				continue;
			}
        }

        foreach (Char charTemp in monsterCardList)
        {
			if(charTemp == null)
			{
				continue;
			}

			if(charTemp.IsDead())
			{
                results.Add(charTemp);
				continue;
			}
			else
			{
				continue;
			}
        }

        return results;
    }

    void InitCardInfo()
	{
        playerCardList.Clear();
        monsterCardList.Clear();
	}

	/// <summary>
	/// Sets the summoner's maximum and starting summon cost from the user's in-game cost values.
	/// </summary>
	void setPlayerSummoner(Char charSummoner)
	{
		playerSummonerChar = charSummoner;

        int iMaxSummonCost;
        int iStartSummonCost;
        MonoSingleton<Info_Manager>.instance.User.GetInGameCost(out iMaxSummonCost, out iStartSummonCost);
        playerSummonerChar.SetStartMaxSummonCost(iMaxSummonCost, iStartSummonCost);
	}

	/// <summary>
	/// Drops every reference, empties all collections and destroys the shared root; UnLoad and
	/// OnDestroy both call it.
	/// </summary>
	void ClearAll()
	{
		// GameObject Garbage
		playerSummonerChar = null;
		monsterSummonerChar = null;
		charTopBattlePower_Player = null;
		charTopBattlePower_Monster = null;
		// GameObject Garbage Clear

		// 브레이킹 포인트 체크해보니 노이즈 GameObject 참조하고 있었음.
		// 해당 컴포넌트 Null로....
		SelectCharacter						= null;
		SelectCharacter_Enemy				= null;
		SelectCharacter_Skill				= null;
		SelectCharacter_Skill_Enemy			= null;
		SelectGraveChar						= null;
		SelectGraveChar_Enemy				= null;

		_listLivePlayer.Clear();             //real playing player form list
		playerCardList.Clear();               // special card list pop to player when the delay time is over
		playerResetCardList.Clear();
		_listWaitSpawn.Clear();          // A npc wait to spawning is manage here, it's in the middle of spawning. sort by push pop method
		
		_listLiveMonster.Clear();                 // monster list
		monsterCardList.Clear();

		monsterResetCardList.Clear();
        _monsterGuildDungeonInRush = null;  // 몬스터 초월용 객체 삭제

        deadCharList.Clear();

		Util.ListDeleteAll(_listSetSortOrderTargetChar);

		Util.ListDeleteAll(_listDeleCharDeadState);
		Util.ListDeleteAll(_listLiveCharacterInStage);
		Util.ListDeleteAll(_listLivePlayer);
		Util.ListDeleteAll(_listLiveMonster);

		//-- Stage Buff--
		sStagePassiveBuff[] aryStageBuff = listStageBuffList.ToArray();
		for(int i = 0; i < aryStageBuff.Length; ++i)
		{
			aryStageBuff[i].charInfo = null;
		}

		Util.ListDeleteAll< sStagePassiveBuff >(listStageBuffList);

		//-- Load Menual --
		tagWaitSpawnObject[] aryWaitSpawnObject = _listWaitSpawn.ToArray();
		for(int i = 0; i < aryWaitSpawnObject.Length; ++i)
		{
			aryWaitSpawnObject[i].spawnChar = null;
		}

		Util.ListDeleteAll< tagWaitSpawnObject >(_listWaitSpawn);

		Util.DicDeleteAllToKeyChar(dicUseSkillMyChar);

		var listSkill = _dicNeedSetCharSkillObject.Values.ToList();
		for(int i = 0; i < listSkill.Count; ++i)
		{
			for(int ii = 0; ii < listSkill[i].Count; ++ii)
			{
				listSkill[i][ii] = null;
			}

			listSkill[i] = null;
		}
		_dicNeedSetCharSkillObject.Clear();

		// Destroying the root also destroys every character parented under it. The next creation
		// makes a new root.
		if (_trCharObjRoot != null)
		{
			Destroy(_trCharObjRoot.gameObject);
			_trCharObjRoot = null;
		}
	}

	/// <summary>
	/// Clears this manager's state before the base unload.
	/// </summary>
	public override void UnLoad()
	{
		ClearAll();
		base.UnLoad();	
	}
    #endregion

    /// <summary>
    /// Runs only in the game scene. If a buff was added, it first reapplies all stored buffs to
    /// every live character. Then, while no summoner has died, it counts down each queued spawn by
    /// frame time and moves the finished ones into the live lists.
    /// </summary>
    void Update()
    {
		// 스테이지에서만 들어가리라는 보장이 되어있는걸까...
        if (!SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME)) {
            return;
        }

		if(bAuraBuffModify == true)
		{
			foreach(Char character in _listLivePlayer)
			{
				if(character == null)
				{
					continue;
				}

				Apply_StageBuff(character);
			}

			foreach(Char character in _listLiveMonster)
			{
				if(character == null)
				{
					continue;
				}

				Apply_StageBuff(character);
			}

			bAuraBuffModify = false;
		}

		// Summoner가 살아있을 때만 대기 캐릭터 처리
		if(isSummonerDead == false)
		{
			// wating char process data 3. 
			if (_listWaitSpawn.Count > 0)
			{
				// Indices come off a stack in reverse order, so removing a higher index never
				// shifts a lower one still waiting. Example: entries 1 and 3 finish; 3 is removed
				// first, then 1.
				Stack<int> stackRemoveIndex = new Stack<int>();
                
                // 남은 등장 시간 행감소
                for (int i = 0; i < _listWaitSpawn.Count; i++) {
					tagWaitSpawnObject charWaitSpawnObject = _listWaitSpawn[i];
					// An entry is released on the first frame its remaining delay is already at 0
					// or below, so release comes one frame after the delay runs out.
					if(charWaitSpawnObject.fWaitDelayTime > 0.0f)
					{
						charWaitSpawnObject.fWaitDelayTime -= Time.deltaTime;
						_listWaitSpawn[i] = charWaitSpawnObject;
					}
					else
                    {
						charWaitSpawnObject.spawnChar.OnCardCharSpawnDone();

						AddListLiveCharacterInStage(charWaitSpawnObject.spawnChar);

						stackRemoveIndex.Push(i);
					}
                }

				while(stackRemoveIndex.Count > 0)
				{
					int iRemoveIndex = stackRemoveIndex.Pop();
					_listWaitSpawn.RemoveAt(iRemoveIndex);
				}
            }
		}
    }


	/// <summary>
	/// A summoner death on either side sets isSummonerDead, which stops queued spawns for both
	/// sides, and then kills every live character on the dead summoner's side.
	/// </summary>
	public void NotifySummonerCharDead(bool bPlayerSummoner)
	{
		isSummonerDead = true;		// Summoner가 죽었을 때
		if(bPlayerSummoner == true)
		{
			ForceKillAllPlayers();
		}
		else
		{
            _monsterGuildDungeonInRush = null;  // 몬스터 초월용 객체 삭제
			ForceKillAllMonsters();
		}
	}

	/// <summary>
	/// Clears the whole spawn queue, including monster entries.
	/// </summary>
	public void ForceKillAllPlayers()
	{
        forceKillAll(_listLivePlayer);
        // 이미 소환된 카드캐릭터를 사망처리 하므로, 외부에서 강제 사망시키는 부분 필요없음.

		_listWaitSpawn.Clear();
	}

	/// <summary>
	/// Also clears the whole spawn queue, including player entries.
	/// </summary>
	public void ForceKillAllMonsters()
	{
		forceKillAll(_listLiveMonster);

		_listWaitSpawn.Clear();
	}

	public void ForceKillAllChars()
	{
		ForceKillAllPlayers();
		ForceKillAllMonsters();
	}

	/// <summary>
	/// Takes each character out of the list before killing it, so death handling that tries to
	/// remove it again finds nothing. Loops until the list is empty.
	/// </summary>
	public void forceKillAll(List<Char> lstChar)
	{
		while(lstChar.Count > 0 )
		{
			Char charTemp = lstChar[0];
			lstChar.RemoveAt(0);
			
			charTemp.ForceKill();		            // 죽고...Resurrection으로 다시 Playing리스트에 추가된다.
		}
	}

	/// <summary>
	/// Counts everyone on the live side, summoner and servants included, against MAX_SPAWN_PLAYER
	/// (5). Example: 4 live plus 1 gives 5 and is allowed; 4 plus 2 gives 6 and is refused.
	/// </summary>
	public bool PlayerSummoner_IsEnableSummonMore(int cntWillSummonPlayer = 1)
	{
		if(_listLivePlayer.Count + cntWillSummonPlayer > MAX_SPAWN_PLAYER)
		{
			return false;
		}

		return true;
	}

	public bool MonsterSummoner_IsEnableSummonMore(int cntWillSummonMob = 1)
	{
		if (_listLiveMonster.Count + cntWillSummonMob > MAX_SPAWN_PLAYER)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Checks space first, then cost. A cost of 0 or less skips the cost check, so
	/// monsterSummonerChar is only read when there is a cost to pay.
	/// </summary>
	bool MonsterSummoner_IsEnableSummon(int iNeedCost)
	{
		// 몬스터 배치 검사
		if (!MonsterSummoner_IsEnableSummonMore(1)) {
			return false;
		}

        // MP검사
        if( iNeedCost > 0 )
        {
            if (!monsterSummonerChar.IsSummonCostNeedCheck(iNeedCost))
            {
                return false;
            }
        }

		return true;
	}
	#region Passive, Buff
	/// <summary>
	/// 1 counts live players, 2 counts live monsters, and 3 uses the grave count with a minimum of
	/// 1. Any other value gives 0, which makes Add_StageBuff skip the count bonus.
	/// </summary>
	public int GetBuffTargetObjectCount(int iBuffStatus_Condition_Count)
	{
		int iCount = 0;
		switch(iBuffStatus_Condition_Count)
		{
			case 1:
				{
					iCount = _listLivePlayer.Count;
				}
				break;

			case 2:
				{
					iCount = _listLiveMonster.Count;
				}
				break;


			case 3:
				{
					iCount = MonoSingleton<GraveManager>.instance.GraveCount;
					if (iCount == 0)
					{
						iCount = 1;
					}
				}
				break;
		}

		return iCount;
	}

	/// <summary>
	/// Needs both the skill and its aura buff table entry; if either is missing, nothing is added.
	/// It works on a clone of the buff table, scales it by skill and character level, stores the
	/// snapshot, and flags Update to reapply buffs.
	/// </summary>
	public void Add_StageBuff(Char charInfo, int iSkillID, int iSkillLevel)
	{
		Info_Skill.Master_Skill skillMaster;
		if(MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillID, out skillMaster) == false)
		{
			return;
		}

		Info_Skill.Master_SkillBuff skillInfo;
		if(MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(skillMaster.iAuraBuffTable_Index, out skillInfo) == false)
		{
			return;
		}

		GameObject goChar = charInfo.cachingGO;
		// The caster's GameObject instance ID is the key Delete_StageBuff_Sub uses to find this
		// buff again.
		int iInstanceID = goChar.GetInstanceID();

		sStagePassiveBuff sBuffInfo = new sStagePassiveBuff();

		//스테이지 고유 ID
		sBuffInfo.Instance_ID = iInstanceID;
		sBuffInfo.charInfo = charInfo;
        sBuffInfo.iApplySkillIndex = iSkillID;
		sBuffInfo.fSkillRange = skillMaster.fGuardianSkill_Range;


		//팀정보는
		sBuffInfo.TeamTarget = skillMaster.iTeamTargetType;
		sBuffInfo.Tag = goChar.tag;

		//가디언 실시간 데이터 체크용
		sBuffInfo.CardType = new Info_Char.CharCardType(skillMaster.TargetCharType);
		sBuffInfo.iTargetInfoTable = skillMaster.iAuraBuff_TargetInfoTable_Index;
		sBuffInfo.iEnemyTargetInfoTable = skillMaster.iAuraBuff_Enemy_TargetInfoTable_Index;
		
		//스테이지 적용. 실시간 정보는 구조체 내부에서 새로 연결
		sBuffInfo.sBuffInfo = skillInfo.Clone();
		sBuffInfo.strCastEffectPathName = sBuffInfo.sBuffInfo.strCastEffectName;
		
		int iCharLevel = charInfo.charLevel;
		Info_Skill.sValue sAddValueFromSkillLevel = sBuffInfo.sBuffInfo.sSkillLevel_AddStatus;
	
		// Skill-level bonus equals the per-level value times the skill level, e.g. fValPer 0.02 at
		// skill level 3 gives 0.06. It is used below for the attack, defense and avoid changes.
		sAddValueFromSkillLevel.fValPer *= iSkillLevel;
		sAddValueFromSkillLevel.nValPlus *= iSkillLevel;
	
		Info_Skill.sValue sAddValueFromCharLevel = sBuffInfo.sBuffInfo.sCharacterLevel_AddStatus;
		// Character-level bonus is built the same way, e.g. nValPlus 5 at character level 10 gives
		// 50.
		sAddValueFromCharLevel.fValPer *= iCharLevel;
		sAddValueFromCharLevel.nValPlus *= iCharLevel;
	
		// For each buff entry, the entry's base status is written into sState at that entry's stat
		// index and then grown. A per-unit skill-level bonus is built from the entry's own level
		// status.
		for (int iLoop = 0; iLoop < sBuffInfo.sBuffInfo.iBuff_Count; iLoop++)
		{
			Info_Skill.sValue sAddValueFromSkillLevel_Per_Unit = new Info_Skill.sValue(ref sBuffInfo.sBuffInfo.sBuffInfo[iLoop].sSkillLevel_AddStatus, iSkillLevel);

			int iIndex = sBuffInfo.sBuffInfo.sBuffInfo[iLoop].iIndex;
			sBuffInfo.sBuffInfo.sState[iIndex] = sBuffInfo.sBuffInfo.sBuffInfo[iLoop].sBuffStatus;

			// Only nonzero percentages grow, so a stat the table leaves at 0 stays 0. A percentage
			// adds the per-unit bonus, adds the character-level bonus when the level flag is 1,
			// and is multiplied by FirstEvolution when bCharClass_Apply is set.
			if(sBuffInfo.sBuffInfo.sState[iIndex].fValPer != 0f)
			{
				sBuffInfo.sBuffInfo.sState[iIndex].fValPer += sAddValueFromSkillLevel_Per_Unit.fValPer;

				if (sBuffInfo.sBuffInfo.iCharacterLevel_UseFlag == 1)
				{
					sBuffInfo.sBuffInfo.sState[iIndex].fValPer += sAddValueFromCharLevel.fValPer;
				}

                if (sBuffInfo.sBuffInfo.bCharClass_Apply)
                {

                    sBuffInfo.sBuffInfo.sState[iIndex].fValPer *= (float)charInfo.Info.FirstEvolution;
                }
            }

            // Flat branch: add the skill-level bonus, then multiply by character level when the
            // level flag is 1 and by FirstEvolution when flagged. Example: base 10 plus bonus 2 at
            // level 5 with the flag gives (10+2)*5 = 60.
            if (sBuffInfo.sBuffInfo.sState[iIndex].nValPlus != 0f)
			{
				sBuffInfo.sBuffInfo.sState[iIndex].nValPlus += sAddValueFromSkillLevel_Per_Unit.nValPlus;
				//fValPer의 경우 캐릭터 레벨 * 고유값을 의도하며 작성됨.
				sBuffInfo.sBuffInfo.sState[iIndex].fValPer += sAddValueFromCharLevel.fValPer;

				if (sBuffInfo.sBuffInfo.iCharacterLevel_UseFlag == 1)
				{
					sBuffInfo.sBuffInfo.sState[iIndex].nValPlus *= iCharLevel;
				}
				//적 몬스터는 카드 레벨 * 1형태로 고정
                if (sBuffInfo.sBuffInfo.bCharClass_Apply)
                {
					sBuffInfo.sBuffInfo.sState[iIndex].nValPlus *= charInfo.Info.FirstEvolution;
				}
			}

			// The level-only flag multiplies both values by character level after the branches
			// above, e.g. 60 at level 5 becomes 300.
			if (sBuffInfo.sBuffInfo.iCharacterLevel_Only_Number == 1)
			{
				sBuffInfo.sBuffInfo.sState[iIndex].nValPlus *= iCharLevel;
				sBuffInfo.sBuffInfo.sState[iIndex].fValPer *= iCharLevel;
			}

			//카운팅 능력치별 추가 수치
			if(sBuffInfo.sBuffInfo.iBuffStatus_Condition_Count > 0)
			{
				//오브젝트 퍼센트 데이터 적용
				float fObjectCountApplyValue = sBuffInfo.sBuffInfo.sBuffInfo[iLoop].fObject_Calc_Value;
				// The count comes from GetBuffTargetObjectCount. A count of 0 skips CalcValue, and
				// an unknown condition value always gives 0.
				int iBuffTargetObjectCount = GetBuffTargetObjectCount(sBuffInfo.sBuffInfo.iBuffStatus_Condition_Count);

                if (iBuffTargetObjectCount > 0)
                {
                    Info_Skill.sValue sAddBuffCondition = sBuffInfo.sBuffInfo.sBuffInfo[iLoop].sSkillLevel_AddStatus;
                    sBuffInfo.sBuffInfo.sState[iIndex].CalcValue(iBuffTargetObjectCount, ref sAddBuffCondition, fObjectCountApplyValue);
                }
			}
		}
	
		// The attack and defense changes grow by the skill-level totals only where the table sets
		// them nonzero, so absent changes stay absent.
		if(sBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.nValPlus != 0f)
		{
			sBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.nValPlus += sAddValueFromSkillLevel.nValPlus;
		}
		if(sBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.fValPer != 0f)
		{
			sBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.fValPer += sAddValueFromSkillLevel.fValPer;
		}
	
		if(sBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.nValPlus != 0f)
		{
			sBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.nValPlus += sAddValueFromSkillLevel.nValPlus;
		}
		if(sBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.fValPer != 0f)
		{
			sBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.fValPer += sAddValueFromSkillLevel.fValPer;
		}
	
		if(sBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.nValPlus != 0f)
		{
			sBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.nValPlus += sAddValueFromSkillLevel.nValPlus;
		}
		if(sBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.fValPer != 0f)
		{
			sBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.fValPer += sAddValueFromSkillLevel.fValPer;
		}
	
		if(sBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.nValPlus != 0f)
		{
			sBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.nValPlus += sAddValueFromSkillLevel.nValPlus;
		}
		if(sBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.fValPer != 0f)
		{
			sBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.fValPer += sAddValueFromSkillLevel.fValPer;
		}

		// Avoid grows by the flat nValPlus total, not the percentage.
		if(sBuffInfo.sBuffInfo.fAdd_Avoid_Value != 0f)
		{
			sBuffInfo.sBuffInfo.fAdd_Avoid_Value += sAddValueFromSkillLevel.nValPlus;
		}
	
		listStageBuffList.Add(sBuffInfo);
		bAuraBuffModify = true;
	}

	/// <summary>
	/// Removes every stored buff cast by this character when any of its unit skills or its ability
	/// skill is an aura or gaia bless type. Delete_StageBuff_Sub is keyed only by GameObject, so
	/// the first match removes them all and later matches find none.
	/// </summary>
	public void Delete_StageBuff(Char charInfo)
	{
		if (charInfo == null)
			return;
		Info_Skill infoSkill = MonoSingleton<Info_Manager>.instance.Skill;
		GameObject go = charInfo.cachingGO;

		for (int i = 0, iCount = charInfo.Info.UnitSkillSlot.Length; i < iCount; ++i)
		{
            int skillPID = charInfo.Info.UnitSkillSlot[i];
            Info_Skill.Master_Skill skillInfo;
			if(infoSkill.TryGetSkillData(skillPID, out skillInfo) == false)
			{
				continue;
			}

			switch (skillInfo.eSkillBaseType)
			{
				case Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF:
				case Info_Skill.eSKILL_BASE_TYPE.SKILL_GAIA_BLESS:
					Delete_StageBuff_Sub(go);
					break;
			}
		}

		Info_Skill.Master_Skill sInfo = charInfo.Info.AbilitySkillMaster;
		if (sInfo != null)
		{
			switch (sInfo.eSkillBaseType)
			{
				case Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF:
				case Info_Skill.eSKILL_BASE_TYPE.SKILL_GAIA_BLESS:
					Delete_StageBuff_Sub(go);
					break;
			}
		}
	}

	/// <summary>
	/// Collects the matching indices first, then removes them from highest to lowest so earlier
	/// indices stay valid. Before each removal, the buff is stripped from every living character
	/// that has it.
	/// </summary>
	public void Delete_StageBuff_Sub(GameObject goValue)
	{
		int iInstanceID = goValue.GetInstanceID();
		Stack<int> stackRemoveIndex = new Stack<int>();

		for (int ii = 0; ii < listStageBuffList.Count; ii++)
		{
			if (listStageBuffList[ii].Instance_ID == iInstanceID)
            {
                stackRemoveIndex.Push(ii);
            }
        }

		while(stackRemoveIndex.Count > 0)
		{
			int iRemoveIndex = stackRemoveIndex.Pop();
			// If the list shrank during Check_Delete_StageBuff, this logs a warning and stops
			// instead of removing a different entry.
			if(iRemoveIndex >= listStageBuffList.Count)
			{
				SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "Delete_StageBuff_Sub() RemoveIndex Error : {0}, Count : {1}\n", new object[] { iRemoveIndex, listStageBuffList.Count });
				break;
			}

			sStagePassiveBuff sTempBuff = listStageBuffList[iRemoveIndex];

			Check_Delete_StageBuff(ref sTempBuff, sTempBuff.iApplySkillIndex);

			listStageBuffList.RemoveAt(iRemoveIndex);
		}
	}
	/// <summary>
	/// Removes only the first buff that matches both the caster and the skill index.
	/// </summary>
	public void Delete_StageBuff_Sub(GameObject goValue, int iSkillIndex)
	{
		int iInstanceID = goValue.GetInstanceID();
		int iRemoveIndex = -1;

		for (int ii = 0; ii < listStageBuffList.Count; ii++)
		{
			//JSON 데이터 상, 버프 하나만 되어있는 몬스터에만 작용하기 바란다.
			if (listStageBuffList[ii].Instance_ID == iInstanceID)
			{
				if (listStageBuffList[ii].iApplySkillIndex == iSkillIndex)
				{
					iRemoveIndex = ii;
					break;
				}
			}
		}

		if(iRemoveIndex != -1)
		{
			sStagePassiveBuff sTempBuff = listStageBuffList[iRemoveIndex];
			Check_Delete_StageBuff(ref sTempBuff, sTempBuff.iApplySkillIndex);
			listStageBuffList.RemoveAt(iRemoveIndex);
		}
	}

	/// <summary>
	/// Records the dead summon's damage straight away, lowers the servant count for its side,
	/// returns it to SpawnObjectManager's pool, and checks whether the game has ended.
	/// </summary>
	public void OnSummonedCharDead(Char deadSummonedChar)
	{
		//죽었으니 바로 딜량 저장.
		MonoSingleton<ResultManager>.instance.Add_Character_DamageInfo(deadSummonedChar);

		// 소환수 카운트 체크
		if (deadSummonedChar.IsPlayerTag() == true)
		{
			Sub_Player_Servant();
		}
		else
		{
			Sub_Monster_Servant();
		}

		//리스트에서 제거(SpawnObjectManager.cs)
		MonoSingleton<SpawnObjectManager>.instance.SummonedChar_Unused(deadSummonedChar);

		MonoSingleton<StageManager>.instance.CheckGameEndOrNot();
    }

	/// <summary>
	/// Death handling in order: remove from the live lists (which recomputes top battle power),
	/// record as dead, remove its aura buffs, fire and discard the one-shot death callbacks, clear
	/// selections, end its skill pause, withdraw its passives from teammates, queue it for reuse,
	/// and check for game end.
	/// </summary>
	public void OnCharFadeOutAndDead(Char charDead, int iDeadCharPID, bool bPlayerChar, bool bSummoner)
	{
		DelListLiveCharacterInStage(charDead, bPlayerChar);

		deadCharList.Add(charDead);

		Delete_StageBuff(charDead);

		foreach(deleCharacterDeadState func in _listDeleCharDeadState)
		{
			if(func != null)
			{
				func();
			}
		}
		// Cleared after every death, so a registered callback fires only for the next death.
		_listDeleCharDeadState.Clear();

		// SelectCharacter<->SelectCharacter_Enemy 상호동작으로 서로를 끄지는 않는다.
		if(SelectCharacter == charDead)
		{
			SelectCharacter = null;
		}
		else if(SelectCharacter_Enemy == charDead)
		{
			SelectCharacter_Enemy = null;
		}

		// summoner dead
		if(bPlayerChar == true)
		{
			// On this path isSummonerDead is set only for the player's summoner.
			if (bSummoner == true)
			{
				isSummonerDead = true;
			}
		}

		// Character Delete Stage Animation pause
		DelSkillMotionPlayer(charDead);

		Release_SelfToOtherPassiveSkill(charDead);

		if(bPlayerChar == true)
		{
			playerResetCardList.Add(charDead);
		}
		else
		{
			monsterResetCardList.Add(charDead);
		}

		MonoSingleton<StageManager>.instance.CheckGameEndOrNot();
    }

    // 스테이지 일괄 버프 리스트 초기화
    public void Clear_StageBuff() {
        // Removing the snapshots does not touch buff values already applied to characters.
        listStageBuffList.Clear();
    }

	/// <summary>
	/// Skips buffs whose base skill the character already applies, which includes its own aura. It
	/// applies the rest that pass the range, team and card checks. sApply is a local copy of the
	/// struct, so the stored entries are not changed.
	/// </summary>
	public void Apply_StageBuff(Char charInfo) {
        int iCount = listStageBuffList.Count;

		// 기반이 되는 스킬 체크.
        for( int ii=0; ii< iCount; ii++ ) {

			sStagePassiveBuff sApply = listStageBuffList[ii];
			bool bResult = charInfo.Check_ApplyAuraBuff(sApply.iApplySkillIndex);
			if(bResult)
			{
				//자기 자신? / 같은 기반 스킬을 사용하여 등장한 캐릭터의 경우 버프 적용 패스
				continue;
			}

			bool bResult_Check = Check_Condition_StageBuff(charInfo, ref sApply);
			if(bResult_Check == false)
			{
				continue;
			}
			else
			{
				charInfo.Set_StageBuff_Value(ref sApply);
			}
        }
    }

	/// <summary>
	/// Range counts only when positive and is measured from the caster's current position. Team
	/// rule 1 needs the same tag, 2 a different tag, 3 the caster itself by instance ID, and 4 the
	/// top battle power of the caster's tag; any other value passes. Last comes the character's own
	/// skill condition against the buff's target table and card type.
	/// </summary>
	public bool Check_Condition_StageBuff(Char charInfo, ref sStagePassiveBuff sAuraBuffInfo)
	{
		//skillCondition Pass Check
		if (sAuraBuffInfo.fSkillRange > 0)
		{
			float fDistanceAbs = Vector3.Distance(sAuraBuffInfo.charInfo.cachingTR.position, charInfo.cachingTR.position);
			if (fDistanceAbs > sAuraBuffInfo.fSkillRange)
			{
				return false;
			}
		}

		//team target Check
		bool bResult = true;
		if (sAuraBuffInfo.TeamTarget == (int)eTeamTarget.MY_TEAM)
		{
			if (charInfo.cachingGO.CompareTag(sAuraBuffInfo.Tag) == false)
			{
				bResult = false;
			}
		}
		else if (sAuraBuffInfo.TeamTarget == (int)eTeamTarget.OTHER_TEAM)
		{
			if (charInfo.cachingGO.CompareTag(sAuraBuffInfo.Tag) == true)
			{
				bResult = false;
			}
		}
		else if (sAuraBuffInfo.TeamTarget == (int)eTeamTarget.MY_SELF)
		{
			int iInstanceID = charInfo.cachingGO.GetInstanceID();

			if (iInstanceID != sAuraBuffInfo.Instance_ID)
			{
				bResult = false;
			}
		}
		else if (sAuraBuffInfo.TeamTarget == (int)eTeamTarget.BATTLEPOWER_MYTEM_TOP)
		{
			bResult = Check_BattlePower_MyTeam(charInfo, sAuraBuffInfo.Tag);
		}

		if (!bResult)
		{
			return false;
		}

		//card target value & skill condition check
		//ex) Warrior 3장이 있다! 만족했다. 그활성화 대상은 누구다?
		bResult = charInfo.Check_SkillCondition(charInfo, sAuraBuffInfo.iTargetInfoTable, sAuraBuffInfo.CardType);
		if(!bResult)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Strips the buff from every living stage character that reports the base skill as applied.
	/// </summary>
	public void Check_Delete_StageBuff(ref sStagePassiveBuff sBuffInfo, int iIndex)
	{
		var itr = _listLiveCharacterInStage.GetEnumerator();
		while(itr.MoveNext())
		{
			var charInfo = itr.Current;
			if (charInfo.IsDead() == true)
			{
				continue;
			}

			bool bApply = charInfo.Check_ApplyAuraBuff(iIndex);
			if (bApply)
				charInfo.Delete_Aura_BuffInfo(ref sBuffInfo);
		}
	}

	/// <summary>
	/// Switches the living slot and card characters of the player side into the battle cry state;
	/// null entries are skipped.
	/// </summary>
	public void Action_BattleCry()
	{
		var itr = Player.GetEnumerator();
		while(itr.MoveNext())
		{
			Char charInfo = itr.Current as Char;
			if(charInfo == null)
			{
			}
			else
			{
				if(charInfo.IsDead())
				{
					continue;
				}

				charInfo.ChangeCharStateToBattleCry();
			}
		}

		foreach (Char cardInfo in playerCardList)
		{
			if (cardInfo == null)
			{
			}
			else
			{
				if(cardInfo.IsDead())
				{
					continue;
				}

				cardInfo.ChangeCharStateToBattleCry();
			}
		}
	}

	public void Action_Idle_LivePlayer()
	{
		foreach(Char charInfo in _listLivePlayer)
		{
			charInfo.ChangeCharStateToIdle();
		}
	}

	public void Action_Walk_LiveCharacterInStage()
	{
		foreach (Char charInfo in _listLiveCharacterInStage)
		{
			if (charInfo == null)
			{
				continue;
			}

			charInfo.ChangeCharStateToMove();
		}
	}

	/// <summary>
	/// Calls ForceKillAfterConditionCheck with the given condition on every slot and card character
	/// of both sides, except the one whose GameObject is goValue.
	/// </summary>
	public void Destroy_Character(GameObject goValue, int iConditionType, int iValue, int iOPKind)
    {
        int iInstanceID = goValue.GetInstanceID();

		var itrPlayer = Player.GetEnumerator();
		while(itrPlayer.MoveNext())
		{
			Char charInfo = itrPlayer.Current as Char;
			if(charInfo != null)
			{
				int iTempInstanceID = charInfo.cachingGO.GetInstanceID();

				//발동 몬스터 보호
				if(iTempInstanceID != iInstanceID)
				{
					charInfo.ForceKillAfterConditionCheck(iConditionType, iValue, iOPKind);
				}
			}
		}

		foreach (Char cardInfo in playerCardList)
		{
			if (cardInfo != null)
			{
				int iTempInstanceID = cardInfo.cachingGO.GetInstanceID();

				//발동 몬스터 보호
				if(iTempInstanceID != iInstanceID)
				{
					cardInfo.ForceKillAfterConditionCheck(iConditionType, iValue, iOPKind);
				}
			}
		}

		var itrMonster = Monster.GetEnumerator();
		while(itrMonster.MoveNext())
		{
			Char charInfo = itrMonster.Current as Char;
			if(charInfo != null)
			{
				int iTempInstanceID = charInfo.cachingGO.GetInstanceID();

				//발동 몬스터 보호
				if(iTempInstanceID != iInstanceID)
				{
					charInfo.ForceKillAfterConditionCheck(iConditionType, iValue, iOPKind);
				}
			}
		}

		foreach (Char cardInfo in monsterCardList)
		{
			if (cardInfo != null)
			{
				int iTempInstanceID = cardInfo.cachingGO.GetInstanceID();

				//발동 몬스터 보호
				if(iTempInstanceID != iInstanceID)
				{
					cardInfo.ForceKillAfterConditionCheck(iConditionType, iValue, iOPKind);
				}
			}
		}
	}

	/// <summary>
	/// For a newly placed character that is not an object, first receives the team passives of its
	/// living teammates, then gives its own team passives to them.
	/// </summary>
	public void Set_Passive_Skill(Char charInfo)
	{
		if(charInfo.IsObjectTag() == true)
		{
			return;
		}

		List<Char> listSkillObject;
		if(charInfo.IsPlayerTag() == true)
		{
			listSkillObject = GetValidPlayerAndPlayerCardList();
		}
		else
		{
			listSkillObject = GetValidMonsterAndMonsterCardList();
		}

        Apply_InGameObject_PassiveSkill(charInfo, listSkillObject);

		Apply_SelfToOtherPassiveSkill(charInfo, listSkillObject);
	}

	/// <summary>
	/// Gathers MY_TEAM passive skills from each teammate's skill slots. It skips slot IDs of 0 or
	/// less; when the teammate has a card UID above 0, the matching SkillSlot must also have a
	/// positive PID. It also skips skills the target already has and skill IDs already taken from
	/// another teammate.
	/// </summary>
	void Apply_InGameObject_PassiveSkill(Char charTargetInfo, List<Char> lstSkillObject)
	{
		Dictionary<int, int>	dicListPassiveSkill = new Dictionary<int, int>();

		foreach(Char charTempInfo in lstSkillObject)
		{
			PlayerCharInfo playerInfo = charTempInfo.Info.playerInfo;

			for(int i = 0, iCount = charTempInfo.Info.UnitSkillSlot.Length; i < iCount; ++i)
			{
				int iSkillID = charTempInfo.Info.UnitSkillSlot[i];
				if(iSkillID <= 0)
				{
					continue;
				}

				// Characters without a card UID above 0 skip this slot check and go straight to
				// the slot's skill master.
				if(playerInfo.nCard_UID > 0 )
				{
					if(playerInfo.SkillSlot[i].iSkillPID <= 0 )
					{
						continue;
					}
				}

				Info_Skill.Master_Skill skillData = playerInfo.SkillSlot[i].skillMaster;
				if(skillData == null)
				{
					continue;
				}

				if (skillData.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
				{
					continue;
				}

				if (skillData.eTagetType != Info_Skill.eTARGET_TYPE.MY_TEAM)
				{
                    continue;
                }

				if (charTargetInfo.IsPassiveSkillContains(iSkillID) == true)
				{
					continue;
				}

				if(dicListPassiveSkill.ContainsValue(iSkillID) == true)
				{
					continue;
				}

				// Key is teammate hash plus skill ID, e.g. hash 1000 with skill 25 gives 1025. The
				// ContainsValue check above keeps one entry per skill ID.
				dicListPassiveSkill.Add(charTempInfo.GetHashCode() + iSkillID, iSkillID);
			}
		}

		if(dicListPassiveSkill.Count == 0)
		{
			return;
		}

		charTargetInfo.SetPassiveValue(dicListPassiveSkill);
	}

	/// <summary>
	/// Collects the target's own MY_TEAM passive slots with the same slot filters and pushes that
	/// set to every character in the list, including the target when it is active and alive.
	/// </summary>
	void Apply_SelfToOtherPassiveSkill(Char charTargetInfo, List<Char> lstSkillObject)
	{
		Dictionary<int, int>	dicListPassiveSkill = new Dictionary<int, int>();
		PlayerCharInfo playerInfo = charTargetInfo.Info.playerInfo;

		for(int i = 0, iCount = charTargetInfo.Info.UnitSkillSlot.Length; i < iCount; ++i)
		{
			int iSkillID = charTargetInfo.Info.UnitSkillSlot[i];
			if(iSkillID <= 0)
			{
				continue;
			}

			if(playerInfo.nCard_UID > 0)
			{
				if(playerInfo.SkillSlot[i].iSkillPID <= 0 )
				{
					continue;
				}
			}

			Info_Skill.Master_Skill skillData = playerInfo.SkillSlot[i].skillMaster;
			if(skillData == null)
			{
				continue;
			}

			if (skillData.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
			{
				continue;
			}

			if (skillData.eTagetType != Info_Skill.eTARGET_TYPE.MY_TEAM)
			{
                continue;
            }

			dicListPassiveSkill.Add(charTargetInfo.GetHashCode() + iSkillID, iSkillID);
		}

		if(dicListPassiveSkill.Count == 0)
		{
			return;
		}

		foreach(Char charTempInfo in lstSkillObject)
		{
			charTempInfo.SetPassiveValue(dicListPassiveSkill);
		}
	}

	/// <summary>
	/// Reverses Apply_SelfToOtherPassiveSkill for a character leaving play. It builds the same
	/// hash-plus-skill-ID keys, reading skill master data rather than card slots, and releases them
	/// from the current active, living teammates.
	/// </summary>
	public void Release_SelfToOtherPassiveSkill(Char charTargetInfo)
	{
		if(charTargetInfo.IsObjectTag() == true)
		{
			return;
		}

		Dictionary<int, int>	dicListPassiveSkill = new Dictionary<int, int>();
		List<Char>				listRemovePassiveTarget;

		if(charTargetInfo.IsPlayerTag() == true)
		{
			listRemovePassiveTarget = GetValidPlayerAndPlayerCardList();
		}
		else
		{
			listRemovePassiveTarget = GetValidMonsterAndMonsterCardList();
		}

		for(int i = 0, iCount = charTargetInfo.Info.UnitSkillSlot.Length; i < iCount; ++i)
		{
			int iSkillID = charTargetInfo.Info.UnitSkillSlot[i];
			if(iSkillID <= 0)
			{
				continue;
			}

			Info_Skill.Master_Skill skillMaster;
			if(MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillID, out skillMaster) == false)
			{
				continue;
			}

			if(skillMaster.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
			{
				continue;
			}

			if(skillMaster.eTagetType != Info_Skill.eTARGET_TYPE.MY_TEAM)
			{
                continue;
            }

			dicListPassiveSkill.Add(charTargetInfo.GetHashCode() + iSkillID, iSkillID);
		}

		foreach(Char charTempInfo in listRemovePassiveTarget)
		{
			charTempInfo.Release_PassiveSkill(dicListPassiveSkill);
		}
	}

	void Clear_MonsterData()
	{
		for (int i = 0; i < Monster.Length; ++i) {
            if (Monster[i] != null) {
                Monster[i] = null;
            }
        }
    }

    /// <summary>
    /// Fills both start slot lists from map data and groups the monster slots by position type,
    /// each group tracking its front and back slot.
    /// </summary>
    public void Init_MapStartPos() {
		MonoSingleton<Info_Manager>.instance.Map.Get_MapStartInfo(0, ref listPlayerMapStartPos);
		MonoSingleton<Info_Manager>.instance.Map.Get_MapStartInfo(1, ref listMonsterMapStartPos);

		_dicMonsterMapStartPosInfo.Clear();
		foreach(Info_Map.CharStartPosInfo startPosInfo in listMonsterMapStartPos)
		{
			MonsterStartPosInfo monsterPos;
			if(_dicMonsterMapStartPosInfo.TryGetValue(startPosInfo.iPositionType, out monsterPos) == false)
			{
				monsterPos = new MonsterStartPosInfo();
				_dicMonsterMapStartPosInfo.Add(startPosInfo.iPositionType, monsterPos);
			}

			monsterPos.AddPosInfo(startPosInfo);
		}
    }

	/// <summary>
	/// 보스가 앞, 일반몬스터는 뒤
	/// 캐릭터 뭉침, 역행 문제
	/// </summary>
	public void InitMonsterGuardianPos(List<Char> lstCreatedChar, int iMapStartPosX, bool bAutoSummonMode)
	{
		// Groups non-summoner monsters by position type. A group of exactly two whose type has map
		// slots goes to that type's front and back slots; every other character places itself
		// through its own InitMonsterGuardianPos.
		Dictionary<int, List<Char>> dicMonsterGuardian = new Dictionary<int, List<Char>>();
		foreach(Char charInfo in lstCreatedChar)
		{
			if(charInfo.IsCharObjTypeSummoner() == true)
			{
				continue;
			}

			int iPositionType = charInfo.Info.iPositionType;
			List<Char> listValue;
			if(dicMonsterGuardian.TryGetValue(iPositionType, out listValue) == false)
			{
				listValue = new List<Char>();
				dicMonsterGuardian.Add(iPositionType, listValue);
			}

			listValue.Add(charInfo);
		}

		if(dicMonsterGuardian.Count == 0)
		{
			return;
		}

		List<Char>	lstMonsterGuardianSet = new List<Char>();

		foreach(var pair in dicMonsterGuardian)
		{
			var listSet = pair.Value;
			MonsterStartPosInfo monsterPos;
			if(_dicMonsterMapStartPosInfo.TryGetValue(pair.Key, out monsterPos) == false)
			{
				lstMonsterGuardianSet.AddRange(listSet);
				continue;
			}

			if (monsterPos.InitMonsterGuardianPos(listSet, iMapStartPosX, bAutoSummonMode) == false)
			{
				lstMonsterGuardianSet.AddRange(listSet);
				continue;
			}
		}

		foreach(Char charInfo in lstMonsterGuardianSet)
		{
			charInfo.InitMonsterGuardianPos(this, iMapStartPosX, bAutoSummonMode);
		}
	}

	/// <summary>
	///  뒤에 서야 할 몬스터 이면 편성에 먼저 추가 시키자
	///  Add되어 있는 이상, 다음사람은 나보더 앞에 서도 문제 없다...
	///  하지만 특이하게 Char 스크립트가 이 좌표 데이터에 의존하는 방식...
	/// </summary>
	public Vector3 Get_MapStartPos(bool bPlayer, int iPositionType, ref float fAttackDelayTime)
	{
		List<Info_Map.CharStartPosInfo> lstCharStarPos = (bPlayer) ? listPlayerMapStartPos : listMonsterMapStartPos;
		return getMapStartPos(lstCharStarPos, iPositionType, ref fAttackDelayTime);
	}

	/// <summary>
	/// Takes the first unused slot of the wanted position type, or else any unused slot. The chosen
	/// slot is marked used and its attack delay written out. With no free slot it returns
	/// Vector3.zero and leaves fAttackDelayTime unchanged. Positions are map-relative, so callers
	/// add the map start X.
	/// </summary>
	private Vector3 getMapStartPos(List<Info_Map.CharStartPosInfo> lstMapStartPos, int iPositionType, ref float fAttackDelayTime)
	{
		Vector3 vecTarget = Vector3.zero;
		Info_Map.CharStartPosInfo targetPos = null;

		//동일 라인의 자리가 남아있는지
		foreach(Info_Map.CharStartPosInfo pos in lstMapStartPos)
		{
			if (pos.bUseFlag == false && pos.iPositionType == iPositionType)
			{
				targetPos = pos;
				break;
			}
		}

		// 비어있는 자리 얻기
		if (targetPos == null)
		{
			foreach (Info_Map.CharStartPosInfo pos in lstMapStartPos)
			{
				if (!pos.bUseFlag)
				{
					targetPos = pos;
					break;
				}
			}
		}

		// 비어있는 자리가 있으면
		if(targetPos != null)
		{
			// 포지션 정보를 얻어
			targetPos.bUseFlag = true;
			vecTarget = targetPos.vecStartPos;
			fAttackDelayTime = targetPos.fAttackDelayTime;
		}

		return vecTarget;
	}

	/// <summary>
	/// Frees every slot and drops the monster groups; only Init_MapStartPos rebuilds the groups.
	/// </summary>
	public void Clear_MapStartPos_UseFlag() {
		clearMapStartPosUseFlag(listPlayerMapStartPos);
		clearMapStartPosUseFlag(listMonsterMapStartPos);
		_dicMonsterMapStartPosInfo.Clear();
	}

	private void clearMapStartPosUseFlag(List<Info_Map.CharStartPosInfo> lstMapStartPos)
	{
		foreach(Info_Map.CharStartPosInfo pos in lstMapStartPos)
		{
			pos.bUseFlag = false;
		}
	}

	/// <summary>
	/// True only when every live character has reached its start position and nothing is queued to
	/// spawn. An empty stage with an empty queue counts as done.
	/// </summary>
	public bool Check_MapStartPos_MoveEndFlag() {
		foreach(Char charInfo in _listLiveCharacterInStage) {
			if(charInfo == null) {
				continue;
			}

			if(charInfo.isMoveMapStartPos == false) {
				return false;
			}
		}

		// 대기 중이면 false 입니다.
		if (_listWaitSpawn.Count >= 1)
			return false;

		return true;
	}

	/// <summary>
	/// Hides the character, shows the wait effect and queues it with a 0.5 s delay. When the delay
	/// ends, Update calls OnCardCharSpawnDone and registers it live, so until then it is in no live
	/// list.
	/// </summary>
	void Create_WaitSpawn_Effect(Char spawnChar)
	{
		spawnChar.SetActive(false);

		//대기 시 대기 이펙트 정의
		CharEffectInstMgr.CreateWaitSpawnEffect(spawnChar);

		//대기 리스트에 등록
		tagWaitSpawnObject	charWaitSpawn;
		charWaitSpawn.spawnChar      = spawnChar;
		charWaitSpawn.fWaitDelayTime = 0.5f;

		//가디안,카드 형 캐릭터 스폰 대기 리스트
		_listWaitSpawn.Add(charWaitSpawn);
	}
	#endregion

	/// <summary>
	/// Clears everything, then sets the collections to null; any call after destruction will hit
	/// null lists.
	/// </summary>
	protected override void OnDestroy()
    {
		ClearAll();

		listPlayerMapStartPos = null;
		listMonsterMapStartPos = null;
		_dicMonsterMapStartPosInfo = null;

        _listLivePlayer = null;
        playerCardList = null;
		playerResetCardList = null;
        _listWaitSpawn = null;
        _listLiveMonster = null;
        monsterCardList = null;
        monsterResetCardList = null;
        deadCharList = null;

		_listSetSortOrderTargetChar = null;

		_listDeleCharDeadState = null;
		_listLiveCharacterInStage = null;
		_listLivePlayer = null;
		_listLiveMonster = null;
		listStageBuffList = null;
		_listWaitSpawn = null;
		dicUseSkillMyChar = null;
		_dicNeedSetCharSkillObject = null;

		base.OnDestroy();
    }

	public Char Get_Summoner_Char()
	{
		return playerSummonerChar;
	}

	public Char Get_Player_0()  {
		return Player[0];
	}
	#region MySummoner

	/// <summary>
	/// Plays the summoner's card-summon motion without the ready state.
	/// </summary>
	void MySummoner_Spawn_Animation_Play()
	{
		if(playerSummonerChar != null)
		{
			//Summoner Spawn setting
			playerSummonerChar.Set_CardSpawnReady(false, false);
			playerSummonerChar.Set_CardSpawnMotion(true);
		}
	}

	/// <summary>
	/// Counts targetable living player characters minus servants; at 5 or more the summoner cannot
	/// summon.
	/// </summary>
	public bool MySummoner_IsSummonerEnableSummon(int iNeedCost)
	{
		int iLivePlayer = GetOnlyPlayerCount();
		if(iLivePlayer >= MAX_SPAWN_PLAYER)
		{
			return false;
		}

		return MySummoner_IsSummonerEnableUseCard(iNeedCost);
	}

	/// <summary>
	/// Card use needs battle play active, no button skill, no battle cry effect and no account
	/// skill delay, and then StageManager's own cost check.
	/// </summary>
	public bool MySummoner_IsSummonerEnableUseCard(int iNeedCost)
	{
		if(!MonoSingleton<StageManager>.instance.isBattlePlay)
		{
			return false;
		}

		if (MonoSingleton<SkillManager>.instance.bBtnSkill)
		{
			return false;
		}

		if (MonoSingleton<BattleCryEfxMgr>.instance.IsPlayBattleCry())
		{
			return false;
		}

		if (MonoSingleton<ObjectSkillManager>.instance.Get_AccountSkill_DelayTime() > 0.0f)
		{
			return false;
		}
		
		return MonoSingleton<StageManager>.instance.Check_MySummonerEnableUseCard(iNeedCost);
	}

	/// <summary>
	/// Readies the battle cry effect, then shows the ready state on the summoner using the card's
	/// attribute type.
	/// </summary>
	public void MySummoner_ReadyBattleCry(PlayerCharInfo pci, Info_Skill.Master_Skill masterBattleCrySkill )
	{
		MonoSingleton<BattleCryEfxMgr>.instance.MySummoner_ReadyBattleCry(pci, masterBattleCrySkill);

		Info_Char.Master_Char charMaster = pci.charMasterRef;
		if(playerSummonerChar != null && charMaster != null)
		{
			playerSummonerChar.Summoner_SetReadyBattleCry(charMaster.CardType.AttrType);
		}
	}

	public void MySummoner_ReleaseBattleCry(long nUID)
	{
		MonoSingleton<BattleCryEfxMgr>.instance.TargetSummoner_ReleaseBattleCry(nUID);
		if(playerSummonerChar != null)
		{
			playerSummonerChar.Summoner_ReleaseBattleCry();
		}
	}

	public int MySummoner_Get_SummonCost()
	{
		if(playerSummonerChar == null)
		{
			return 0;
		}

		return playerSummonerChar.Get_SummonCost();
	}
	#endregion

	#region EnemySummoner
	public Char Get_Monster_Summoner_Char()
	{
		return monsterSummonerChar;
	}

	public Char Get_Monster_0()
	{
		if(Monster == null || Monster.Length == 0)
		{
			return null;
		}
		return Monster[0];
	}
	
	public float GetBossMonsterHP()
	{
		if (monsterSummonerChar == null)
		{
			return 0.0f;
		}

		return monsterSummonerChar.GetHP();
	}

	/// <summary>
	/// Marks the monster as boss, then sets its summon cost from a target user level. Arena and
	/// friend match use the opponent's level. Summon training returns before any cost is set. Other
	/// modes use the stage monster's level and boss cost.
	/// </summary>
	public void Set_Monster_Summoner(Char charInfo)
	{
		monsterSummonerChar = charInfo;
		monsterSummonerChar.SetAsBossMonster();

		int iTargetUserLevel = 1;
		int iTempCost = 0;
		switch(MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode())
		{
			case Def.EGAME_MODE_TYPE.ARENA:
				iTargetUserLevel = MonoSingleton<Info_Manager>.instance.Arena.GetMatchUserLevel();
				break;
			
			case Def.EGAME_MODE_TYPE.FRIEND_MATCH:
				iTargetUserLevel = MonoSingleton<Info_Manager>.instance.Friend.GetMatchUserLevel();
				break;
			
			case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
				// 연습모드라면 여기에 진입하지 말아야 한다.
				return;
			
			default:
				{
					// 스테이지모드, 난투장모드, 등등 인터페이스에서 정해지는 상대 유저정보당겨서 세팅하자
					Info_Map.Master_StageMonster charMonsterMaster = MonoSingleton<StageManager>.instance.Get_CurrentStageMonster();
					if(charMonsterMaster != null)
					{
						iTargetUserLevel = charMonsterMaster.iLevel;
                        iTempCost = charMonsterMaster.iBossHaveCost;
                    }
				}
				break;
		}

		int iMaxSummonCost = 0;
		int iStartSummonCost = 0;

        MonoSingleton<Info_Manager>.instance.Deck.CalcUserLevelMaxDeckSlotCount(iTargetUserLevel, out iMaxSummonCost, out iStartSummonCost);

        // The boss cost raises max and start cost when it is larger. Example: a level giving max 8
        // and start 3 with boss cost 5 ends at max 8 and start 5.
        if (iTempCost > 0)
        {
            if (iMaxSummonCost < iTempCost)
                iMaxSummonCost = iTempCost;
            if (iStartSummonCost < iTempCost)
                iStartSummonCost = iTempCost;
        }
        monsterSummonerChar.SetStartMaxSummonCost(iMaxSummonCost, iStartSummonCost);
	}
	#endregion

	public void Add_LiveCharacter_TotalAttackDamageInfo()
	{
		MonoSingleton<ResultManager>.instance.Add_LiveCharacter_TotalAttackDamageInfo(_listLiveCharacterInStage);
	}

	/// <summary>
	/// Targetable living player characters minus servants, e.g. 4 targetable with 1 servant gives
	/// 3.
	/// </summary>
	public int GetOnlyPlayerCount()
	{
		return Get_EnableTargetingLivePlayerCount() - playerServantCount;
	}

	public int Get_EnableTargetingLivePlayerCount()
	{
		int iResult = 0;

		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(charInfo == null)
			{
				continue;
			}

			if(!charInfo.IsPlayerTag())
			{
				continue;
			}

			if(charInfo.IsDead())
			{
				continue;
			}

			if(charInfo.isRegenedChar)
			{
				continue;
			}

			++iResult;
		}

		return iResult;
	}

	public bool IsPlayerAllKilled()
	{
		return checkAllKilled(_listLivePlayer);
	}

	public bool IsMonsterAllKilled()
	{
		return checkAllKilled(_listLiveMonster);
	}

	/// <summary>
	/// Living skill-summoned and rush characters do not count as survivors. An empty list counts as
	/// all killed.
	/// </summary>
	bool checkAllKilled(List<Char> lstChar)
	{
		bool	bAllKilled = true;
		foreach(Char charTemp in lstChar)
		{
			if(charTemp == null)
			{
				continue;
			}

			// 살아있으면.
			if (charTemp.IsDead() == false)
			{
				// 지금은 소환수인지 체크
				if (!charTemp.IsSummonedChar && !charTemp.IsCharObjTypeInRush())
				{
					bAllKilled = false;
					break;
				}
			}
		}

		return bAllKilled;
	}

	public bool IsExsitWaitSpawnChar(bool bPlayerChar)
	{
		bool bResult = false;

		foreach(tagWaitSpawnObject temp in _listWaitSpawn)
		{
			if(temp.spawnChar.IsPlayerTag() == bPlayerChar)
			{
				bResult = true;
				break;
			}
		}

		return bResult;
	}


	/// <summary>
	/// Does nothing if the buff table has no such entry.
	/// </summary>
	public void Set_Buff_Apply(Char charInfo, Char castChar, int iBuffTableIndex)
	{
		Info_Skill.Master_SkillBuff masterBuff;
		if(MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(iBuffTableIndex, out masterBuff) == false)
		{
			return;
		}

        charInfo.SetBuff(100, 1, castChar, masterBuff, 7251, null);
    }

	#region DataAccess Functions

	/// <summary>
	/// GameObject.Find searches by name and returns only active objects, so an inactive effect is
	/// left unchanged.
	/// </summary>
	public void Change_SkillEffect_SortOrder(string strName, int nSortOrder)
	{
		GameObject go = GameObject.Find(strName);
		if(go != null)
		{
			SortingOrderUtil.SetOrder(go, nSortOrder);
		}
	}

	public void Change_SkillEffect_SortOrder(GameObject goValue, int nSortOrder)
	{
		if(goValue != null)
		{
			SortingOrderUtil.SetOrder(goValue, nSortOrder);
		}
	}

	void Add_Player_Servant()
	{
		++playerServantCount;
	}

	void Sub_Player_Servant()
	{
		if (playerServantCount > 0)
		{ 
			--playerServantCount;
		}
	}

	void Add_Monster_Servant()
	{
		++monsterServantCount;
	}

	void Sub_Monster_Servant()
	{
		if (monsterServantCount > 0)
		{
			--monsterServantCount;
		}
	}

	/// <summary>
	/// Strict greater-than keeps the first of several equal-power characters. A power of 0 or below
	/// never qualifies, which leaves the result null.
	/// </summary>
	public void Set_BattlePower_MyTeam()
	{
		charTopBattlePower_Player	= null;
		charTopBattlePower_Monster	= null;
		int iTopPower_Player	= 0;
		int iTopPower_Monster	= 0;
		
		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(charInfo == null)
			{
				continue;
			}

			if(charInfo.IsPlayerTag())
			{
				if(charInfo.iBattlePower > iTopPower_Player)
				{
					charTopBattlePower_Player	= charInfo;
					iTopPower_Player			= charInfo.iBattlePower;
				}
			}
			else if (charInfo.IsMonsterTag())
			{
				if(charInfo.iBattlePower > iTopPower_Monster)
				{
					charTopBattlePower_Monster = charInfo;
					iTopPower_Monster = charInfo.iBattlePower;
				}
			}
		}
	}

	/// <summary>
	/// The tag must match. The character then passes if it is that side's top, or if that side has
	/// no top at all; any other tag fails.
	/// </summary>
	public bool Check_BattlePower_MyTeam(Char charInfo, string strCompareTag)
	{
		if(!charInfo.CompareTag(strCompareTag))
		{
			return false;
		}

		if(Char.IsPlayerTag(strCompareTag))
		{
			//강제로 하나는 꼭 살아있음으로 Debug
			if(charTopBattlePower_Player == null)
			{
				return true;
			}

			if(charInfo == charTopBattlePower_Player)
			{
				return true;
			}
		}
		else if(Char.IsMonsterTag(strCompareTag))
		{
			//강제로 하나는 꼭 살아있음으로 Debug
			if(charTopBattlePower_Monster == null)
			{
				return true;
			}

			if(charInfo == charTopBattlePower_Monster)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Spawn point beside the side's summoner, or beside the computed summoner position when there
	/// is none. An even counter uses the front offset and an odd counter the back; the monster side
	/// subtracts the offset. Only the monster counter is advanced here. Example: summoner at
	/// (1430,-30,-50) with player counter 1 gives (1550,10,30).
	/// </summary>
	public Vector3 Check_Summoner_EmptyArea(bool bPlayerChar = true)
	{
		Vector3 vecMySummoner = new Vector3(-100, 0, 0);
		Vector3[] vecSpawnWidth = new Vector3[2];
		vecSpawnWidth[0] = new Vector3(120, -40, -60);	// 앞쪽 서게될 몬스터 소환 옵셋
		vecSpawnWidth[1] = new Vector3(120, 40, 80);		// 뒷쪽 서게될 몬스터 소환 옵셋

		Char summonerChar = (bPlayerChar) ? playerSummonerChar : monsterSummonerChar;
		if(summonerChar != null)
		{
			vecMySummoner = summonerChar.cachingTR.position;
		}
		else
		{
			// 서머너가 없을 경우 예외
			vecMySummoner = (bPlayerChar) ? calcMySummonerPos() : calcMonsterSummonerPos();

			// In non-summoner mode the first spawn uses the summoner position itself, and this
			// return does not advance the monster counter.
			int iSpawnIndex = (bPlayerChar) ? iPlayerCharSpawnPosIndex : iMosterCharSpawnPosIndex;
			if (iSpawnIndex == 0 && MonoSingleton<Info_Manager>.instance.Map.Check_NonSummonerMode() == true)
			{
				return vecMySummoner;
			}
		}

		Vector3 vecSpawnPos;
		if (bPlayerChar == true)
		{
			int iSummonWidthIndex = iPlayerCharSpawnPosIndex % 2;

			vecSpawnPos = vecMySummoner + vecSpawnWidth[iSummonWidthIndex];
			if (iPlayerCharSpawnPosIndex >= int.MaxValue)
			{
				iPlayerCharSpawnPosIndex = 0;
			}
		}
		else
		{
			int iSummonWidthIndex = iMosterCharSpawnPosIndex % 2;
			vecSpawnPos.x = vecMySummoner.x - vecSpawnWidth[iSummonWidthIndex].x;
			vecSpawnPos.y = vecMySummoner.y - vecSpawnWidth[iSummonWidthIndex].y;
			vecSpawnPos.z = vecMySummoner.z - vecSpawnWidth[iSummonWidthIndex].z;

			if (iMosterCharSpawnPosIndex >= int.MaxValue)
			{
				iMosterCharSpawnPosIndex = 0;
			}
			iMosterCharSpawnPosIndex++;
		}

		return vecSpawnPos;
	}


	/// <summary>
	/// In summoner-dead game-over mode, refuses once the summoner is dead. Caps player characters
	/// at 5, picks the spawn point, reuses a dead card with the same UID or creates one, sets it up
	/// as a card, queues its appearance and links it to the UI card. A battle cry skill also starts
	/// the staging and pause coroutines. Cost is not checked here.
	/// </summary>
	public Char Summon_CardPlayer(UI_InGameUI_Card uiCard, PlayerCharInfo playerInfo, Info_Skill.Master_Skill masterBattleCrySkill)
	{
		StageManager	stageManager = MonoSingleton<StageManager>.instance;

		// playerSummoner Check
		if(stageManager.SummonerDeadGameOverMode)
		{
			if (isSummonerDead)
			{
				return null;
			}

			if(playerSummonerChar == null || playerSummonerChar.IsDead())
			{
				return null;
			}
		}


		if ((uiCard == null) || (playerInfo == null)) {
			return null;
		}

		// 플레이어 캐릭터를 5마리로 제한
		int iLivePlayer = GetOnlyPlayerCount();
		if(iLivePlayer >= MAX_SPAWN_PLAYER)
		{
			return null;
		}

		// Cost는 검사안하고 스폰함, 호출하기 전에 검사해서 넘길것.
		long	uidPlayerCard = playerInfo.nCard_UID;
		int		uidMonsterCard = playerInfo.iCard_PID;
		
		Vector3 vecSpawnPos	= Check_Summoner_EmptyArea(true);
		// The player counter is advanced after choosing the point, so the next card takes the
		// other offset.
		iPlayerCharSpawnPosIndex++;

		// Card Resurrection
		Char charResetCard = null;
		// The card is removed inside the foreach, but the break right after it means the
		// enumerator is not used again.
		if(playerResetCardList.Count > 0)
		{
			foreach(Char temp in playerResetCardList)
			{
				if(temp.Info.UID == uidPlayerCard)
				{
					charResetCard = temp;
					playerResetCardList.Remove(charResetCard);
					break;
				}
			}
		}

		if(charResetCard == null)
		{
			// Player
			charResetCard = CreatePlayerChar(uidPlayerCard, uidMonsterCard, playerInfo, ref vecSpawnPos, true);
			if(charResetCard == null)
			{
				return null;
			}

			playerCardList.Add(charResetCard);
		}
		else
		{
			// Relocate
			charResetCard.ResetData(playerInfo, ref vecSpawnPos, true);
		}

		// Room Spawn Animation
		MySummoner_Spawn_Animation_Play();

		// 스폰되면 Card Setting
		charResetCard.SetAsCardChar(MonoSingleton<Info_Manager>.instance.InGame.myCharScale);
		if (stageManager.Check_UseDeckCardMP())
		{
			// 멀티용으로 스탯 변경되어 있는 녀석들의 것으로 참조해 주도록 처리
			charResetCard.SetCharState();
		}
		Create_WaitSpawn_Effect(charResetCard);             // wating char process data

		// uiCard에 캐릭터 연결해줌
		uiCard.LinkToChar(charResetCard);
		MonoSingleton<UI_InGameUI_Manager>.instance.OnSummonCardDone();

		// 배틀크라이
		if (masterBattleCrySkill != null)
		{
			List<Char> lstCharDest = MonoSingleton<BattleCryEfxMgr>.instance.GetBattleCryCharList(uidPlayerCard, true);
			SummonStart(charResetCard, masterBattleCrySkill, lstCharDest);
			
			MonoSingleton<UI_InGameUI_Manager>.instance.SetVisible(false);
			MonoSingleton<BattleCryEfxMgr>.instance.SetPlayBattleCry(true);
			StartCoroutine(co_SkillPause(charResetCard));
			
			// Count : ECARD_SUMMON
			MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(Info_Statistics.EINGAME_STATISTICS_TYPE.ECARD_SUMMON, 1);
		}

		return charResetCard;
	}

	/// <summary>
	/// Refuses when the monster summoner exists and is dead, or when the PID is negative; with a
	/// summonInfo it also checks space and cost. Reuses a dead card with the same PID that is not a
	/// zombie, or else creates one, then sets it up, queues it and links its summon slot.
	/// </summary>
	public Char Summon_CardMonster(int iCard_PID, SummonInfo summonInfo, int iSlotIndex, int iNeedCost)
	{
		// SummonerDead처리
		if (monsterSummonerChar != null)
		{
			if (monsterSummonerChar.IsDead())
				return null;
		}

		// 2016-09-22 소환몬스터 오더 체크 로그
    	SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "Summon_CardMonster:: PID : {0}, iSlotIndex : {1}", new object[] { iCard_PID, iSlotIndex });

		if (iCard_PID < 0)
		{
			return null;
		}
		

		// 소환 검사
		if (summonInfo != null) {
			if (!MonsterSummoner_IsEnableSummon(iNeedCost))
			{
				return null;
			}
		}

		Vector3 vecSpawnPos = Check_Summoner_EmptyArea(false);
		Char charResetCard = null;

		// Card Resurrection
		if(monsterResetCardList.Count > 0)
		{
			foreach(Char temp in monsterResetCardList)
			{
				// Zombie-state cards are left in the reset list, so they are never reused here.
				if(temp.Info.PID == iCard_PID && temp.zombieState == Char.ZOMBIE_STATE.NONE)
				{
					charResetCard = temp;
					monsterResetCardList.Remove(charResetCard);
					break;
				}
			}
		}

		PlayerCharInfo enemyCardInfo = MonoSingleton<Info_Manager>.instance.InGame.GetEnemyCharInfo(iCard_PID);

		if(charResetCard == null)
		{
			// enemy card char
			charResetCard = CreateMonsterChar(iCard_PID, enemyCardInfo, ref vecSpawnPos, true, false);
			if(charResetCard != null)
			{
				monsterCardList.Add(charResetCard);
			}
		}
		else
		{
			// Relocate
			charResetCard.ResetData(enemyCardInfo, ref vecSpawnPos, true);
		}
		if(charResetCard == null)
		{
			return null;
		}
		
		charResetCard.SetAsCardChar(MonoSingleton<Info_Manager>.instance.InGame.enemyCharScale);
		Create_WaitSpawn_Effect(charResetCard);             // wating char process data
		charResetCard.LinkOwnerSummonInfo(summonInfo, iSlotIndex);

		if (MonoSingleton<StageManager>.instance.Check_UseDeckCardMP())
		{
			// 멀티용으로 스탯 변경되어 있는 녀석들의 것으로 참조해 주도록 처리
			charResetCard.SetCharState();
		}

		return charResetCard;
	}

	/// <summary>
	/// Refuses when the parent is stopped, the PID is not positive, or that side already has
	/// MAX_SERVANT_COUNT (2) servants. Reuses a pooled summon of the parent or creates one,
	/// activates it for the skill's lifetime, counts it and registers it live.
	/// </summary>
	public Char SummonCharBySkill(bool bPlayerFlag, Char parentChar, long nCard_UID, int iCard_PID, int iSummonLevel, Info_Skill.Master_Skill baseInfo, Vector3 vecSummonPos = default(Vector3), int skillPID = 0)
	{
		if (parentChar.Check_Stop_State(false) == true)
		{
			return null;
		}

		if(iCard_PID <= 0)
		{
			return null;
		}

		if (bPlayerFlag == true)
		{
			if (playerServantCount >= MAX_SERVANT_COUNT)
			{
				return null;
			}
		}
		else
		{
			if (monsterServantCount >= MAX_SERVANT_COUNT)
			{
				return null;
			}
		}

		float	fAttackDelayTime = 0f;

		Vector3	vecStartPos;

		// A zero position means no position was given, so a map start slot for the card's position
		// type plus the current map X is used instead.
		if(SR_Global.bIsEqualFloat(vecSummonPos, Vector3.zero, 0.00001f) == false)
		{
			vecStartPos = vecSummonPos;
		}
		else
		{
			vecStartPos = Get_MapStartPos(bPlayerFlag, MonoSingleton<Info_Manager>.instance.Char.GetCharData(iCard_PID).iPositionType, ref fAttackDelayTime);
			vecStartPos.x += MonoSingleton<StageManager>.instance.Get_CurrMapStartPosX();
		}

		// Character( Servant ) Resurrection
        GameObject goResult = MonoSingleton<SpawnObjectManager>.instance.Find_Summonned_Object(parentChar.cachingGO, iCard_PID, parentChar.tag);

		Char charCreate = null;
		bool bCheckFadeABuff    = (baseInfo.fSummon_MainColor > 0f) ? true : false;    //false : Monster, true : palyer(alter ego)
		string strTag;
		Info_Char.E_LOAD_TYPE loadType;
		float iSummonedMaxScale;
		if (bPlayerFlag == true)
		{
			strTag = Char.PlayerTag;
			loadType = Info_Char.E_LOAD_TYPE.PLAYER;
			iSummonedMaxScale = MonoSingleton<Info_Manager>.instance.InGame.myCharScale;
		}
		else
		{
			strTag = Char.MonsterTag;
			loadType = Info_Char.E_LOAD_TYPE.MONSTER;
			iSummonedMaxScale = MonoSingleton<Info_Manager>.instance.InGame.enemyCharScale;
		}

		// 소환수의 경우 해당 type의 카드정보만 특수하게 생성
		PlayerCharInfo playerCharInfo = PlayerCharInfo.CreateSummonedCharInfo(iCard_PID, iSummonLevel);

		if (goResult == null)
		{
			//New Create
			charCreate = createSummonedCharBySkill<Char>(
				parentChar, 
				iCard_PID, playerCharInfo, 
				strTag, 
				loadType, ref vecStartPos, 
				bCheckFadeABuff, baseInfo, 
				iSummonedMaxScale);

			// 소환리스트에 추가
			MonoSingleton<SpawnObjectManager>.instance.SummonedChar_Add(iCard_PID, charCreate.cachingGO, null, true);
		}
		else
		{
			//ReUse
			goResult.SetActive(true);
			SetHeirarchyStratum(ref goResult, strTag, ref vecStartPos);

			charCreate = goResult.GetComponent<Char>();
			charCreate.ReuseAsSummonedChar( parentChar, baseInfo, nCard_UID, iCard_PID, loadType, playerCharInfo, bCheckFadeABuff, iSummonedMaxScale);
		}

		// Runs for both new and reused summons, so every summon starts its lifetime here.
		charCreate.OnSummonedCharActive(baseInfo.fSummon_LifeTime);

		// 카운트 추가
		if (bPlayerFlag)
		{
			Add_Player_Servant();
		}
		else
		{
			Add_Monster_Servant();
		}

		AddListLiveCharacterInStage(charCreate);
		
		return charCreate;
	}

    /// <summary>
    /// Skips after game end or when there is no rush monster data. Reuses a dead card with the rush
    /// PID, or else creates one, places it at a monster start slot of its position type shifted by
    /// the stage's rush X, and queues it like a card with no summon slot.
    /// DelListLiveCharacterInStage checks the stored reference to record the kill.
    /// </summary>
    public void SummonGuildDungeonInRushMonster(Info_GuildJourney.GuildDungeon_Stage stageInfo)
    {
        if (MonoSingleton<StageManager>.instance.isGameEnd)
            return;

        PlayerCharInfo pci = MonoSingleton<Info_Manager>.instance.InGame.GetGuildDungeonInRushMonsterInfo();
        if (pci == null)
            return;

        int iCard_PID = stageInfo.InRushMonster.iCharPID;
        if( monsterResetCardList.Count >0 )
        {
            foreach( Char temp in monsterResetCardList )
            {
                if( temp.Info.PID == iCard_PID )
                {
                    _monsterGuildDungeonInRush = temp;
                    monsterResetCardList.Remove(_monsterGuildDungeonInRush);
                    break;
                }
            }
        }

        float fPosX = stageInfo.GetInRushMonserMapStartPosX();
        float fTempAttackDelayTime = 0f;
        Vector3 vecStartPos = Get_MapStartPos(false, stageInfo.InRushMonster.GetInRushMonsetrPositionType(), ref fTempAttackDelayTime);
        vecStartPos.x += fPosX;

        if( _monsterGuildDungeonInRush == null )
        {
            _monsterGuildDungeonInRush = CreateMonsterChar(iCard_PID, pci, ref vecStartPos, true, false);
            if (_monsterGuildDungeonInRush == null)
                return;

            monsterCardList.Add(_monsterGuildDungeonInRush);
        }
        else
        {
            _monsterGuildDungeonInRush.ResetData(pci, ref vecStartPos, true);
        }
        _monsterGuildDungeonInRush.SetAcGuildDungeonInRushMonster(MonoSingleton<Info_Manager>.instance.InGame.enemyCharScale);
        Create_WaitSpawn_Effect(_monsterGuildDungeonInRush);
        _monsterGuildDungeonInRush.LinkOwnerSummonInfo(null, 0);
    }
	#endregion

	#region Camera, Game Flow
	/// <summary>
	/// Frames the caster and its targets: takes the bounding box of their sprite centers, uses its
	/// center as the camera center, and derives the zoom from that center and the right edge. With
	/// no targets it centers on the caster at zoom 1.6.
	/// </summary>
	public void Check_Camera_Area(Char skillChar, List<Char> lstCharDest, out Vector3 _vecCenter, out float _zoomfactor)
	{
		Vector3 vecCenter = Vector3.zero;
		Vector2 vecSkillChar = skillChar.GetCurrentSpriteCenter();
		float fleft = vecSkillChar.x;
		float fright = vecSkillChar.x;
		float ftop = vecSkillChar.y;
		float fbottom = vecSkillChar.y;
		float zoomfactor = 0f;
		float fzoomOffset = -0.3f;

		if(lstCharDest.Count == 0)
		{
			vecCenter = skillChar.GetCurrentSpriteCenter();
			zoomfactor = 1.6f;
		}
		else
		{
			foreach(Char destChar in lstCharDest)
			{
				if(destChar == null)
				{
					continue;
				}

				Vector2 vecDest = destChar.GetCurrentSpriteCenter();
				if(vecDest.x < fleft)
				{
					fleft = vecDest.x;
				}
				if(vecDest.x > fright)
				{
					fright = vecDest.x;
				}
				if(vecDest.y > ftop)
				{
					ftop = vecDest.y;
				}
				if(vecDest.y < fbottom)
				{
					fbottom = vecDest.y;
				}
			}

			float fcenterX = CalcCenterPos(fleft, fright);
			// Y center of the box, e.g. top 80 and bottom -20 give 30.
			float fcenterY = CalcCenterPos(ftop, fbottom);
			vecCenter = new Vector3(fcenterX, fcenterY, skillChar.GetCurrentSpriteCenter().z);
			zoomfactor = Calczoomfactor(vecCenter.x, fright);
		}

		// The -0.3 offset applies in both cases, e.g. 1.6 becomes 1.3.
		zoomfactor += fzoomOffset;
		_vecCenter = vecCenter;
		_zoomfactor = zoomfactor;
	}

	public bool Check_IgnoreDamage()
	{
		if(MonoSingleton<StageManager>.instance.isGameEnd)
		{
			return true;
		}

		return false;
	}

	public void Clear_All_Debuff()
	{
		foreach(Char charInfo in _listLivePlayer)
		{
			if(charInfo == null)
			{
				continue;
			}

			charInfo.Delete_All_Debuff();
		}
	}

	/// <summary>
	/// An event value of 1 calls HP_Decrease with the negative of MaxHP; any other value does
	/// nothing.
	/// </summary>
	public void ProcessBuffEndCharacter(Char buffChar, int buffEventValue)
	{
		if(buffEventValue == 1)
		{
			buffChar.HP_Decrease(0, -buffChar.MaxHP, false, false, false, 0f, null);
		}
	}

	/// <summary>
	/// Clears the target of every opposing live character currently aimed at the given object; an
	/// object with any other tag changes nothing.
	/// </summary>
	public void SetExceptionTarget(GameObject goException)
	{
		List<Char> listTarget = null;
		if(goException.CompareTag(Char.PlayerTag))
		{
			listTarget = _listLiveMonster;
		}
		else if(goException.CompareTag(Char.MonsterTag))
		{
			listTarget = _listLivePlayer;
		}

		if(listTarget == null)
		{
			return;
		}

		foreach(Char charInfo in listTarget)
		{
			if(charInfo.Target == null)
			{
				continue;
			}

			if(charInfo.Target.gameObject == goException)
			{
				charInfo.Target = null;
			}
		}
	}

	void Play_VictroyMotion()
	{
		foreach(Char charInfo in _listLivePlayer)
		{
			if(charInfo.IsDead())
			{
				continue;
			}

			if(charInfo.IsSummonedChar)
			{
				continue;
			}

			charInfo.Play_VictroyMotion();
		}
	}

	/// <summary>
	/// Waits, then waits out any event pause, sorts the remaining players by X, and lines them up
	/// left to right 200 apart within a 1280-wide span from the map start. The victory motion plays
	/// 2.5 s later.
	/// </summary>
	IEnumerator Move_StageClear(float timeSec)
	{
		yield return new WaitForSeconds(timeSec);

		while(MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
		{
			yield return null;
		}

		// X 좌표 순으로 정렬
		_listLivePlayer.Sort((Char left, Char right) =>
		{
			if(left == null)
			{
				return -1;
			}

			if(right == null)
			{
				return -1;
			}

			float fLeftX = left.cachingTR.position.x;
			float fRightX = right.cachingTR.position.x;
			return fLeftX.CompareTo(fRightX);
		});

		Vector3 vecTempPos = Vector3.zero;
		vecTempPos.x = MonoSingleton<StageManager>.instance.Get_CurrMapStartPosX();
		vecTempPos.y = -40f;
		vecTempPos.z = -40f;

		int iSpaceWidth = 200;
		// Example: 3 players give a start X of (1280-600)/2-100 = 240, so they stand at 440, 640
		// and 840 past the map start.
		int iStartPosX = (1280 - _listLivePlayer.Count * iSpaceWidth) / 2 - 100;
		vecTempPos.x += iStartPosX;

		foreach(Char charInfo in _listLivePlayer)
		{
			vecTempPos.x += iSpaceWidth;
			charInfo.OnStageClearMoveToTargetPos(ref vecTempPos);
		}

		yield return new WaitForSeconds(2.5f);

		Play_VictroyMotion();
	}

	/// <summary>
	/// Ends all pauses, empties the spawn queue, stops invokes and coroutines on this manager, then
	/// records the remaining characters' damage.
	/// </summary>
	public void OnStartGameEnding()
	{
		DelSkillMotionPlayerALL_Unconditional();
		_listWaitSpawn.Clear();

		CancelInvoke();
		StopAllCoroutines();

		Add_LiveCharacter_TotalAttackDamageInfo();
		MonoSingleton<BattleCryEfxMgr>.instance.OnGameEnd();
	}

	public void OnGameEnd(bool bWin)
	{
		HudMgr.OnGameEnd();
		DelSkillMotionPlayerALL_Unconditional();
		DeleteAllActiveSkills();

		if(bWin)
		{
			SetWinnerVictoryMotion();
		}
	}

	/// <summary>
	/// Clears buffs and start slots, hides the players whose OnGameWin returns true, destroys every
	/// player HUD, hides skill objects, returns effects, and starts the stage-clear walk.
	/// </summary>
	void SetWinnerVictoryMotion()
	{
		listStageBuffList.Clear();
		Clear_MapStartPos_UseFlag();
		MonoSingleton<TriggerManager>.instance.Init_Trigger();

		List<Char> listRemove = new List<Char>();
		foreach(Char charInfo in _listLivePlayer)
		{
			if(charInfo.OnGameWin())
			{
				charInfo.SetActive(false);
				listRemove.Add(charInfo);
			}

			charInfo.HUD_Destroy();
		}

		// Removal happens after the loop, so the list is not changed while it is being iterated.
		foreach(Char charInfo in listRemove)
		{
			_listLivePlayer.Remove(charInfo);
		}
		listRemove.Clear();

		MonoSingleton<SkillManager>.instance.Hide_SkillObject();
		ReturnReusableEffectAll();

		StartCoroutine(Move_StageClear(0.5f));

		Debug.LogWarning("CharManager.OnGameWin()\n");
	}

	public void NotifyInGameFinished()
	{
		ClearInGameData();
	}

	public void OnStageStart()
	{
		bool bUseDeckCardMP = MonoSingleton<StageManager>.instance.Check_UseDeckCardMP();
		for(int i = 0, iCount = _listLiveCharacterInStage.Count; i < iCount; ++i)
		{
			Char charInfo = _listLiveCharacterInStage[i];
			if(charInfo != null && charInfo.activeSelf)
			{
				charInfo.OnStageStart(bUseDeckCardMP);
			}
		}
	}

	public void OnBattleStart()
	{
		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(charInfo != null && charInfo.activeSelf)
			{
				charInfo.OnBattleStart();
			}
		}
	}

	/// <summary>
	/// Pauses every live character after the given delay.
	/// </summary>
	public void SetUserPause(float time = 0)
	{
		StartCoroutine(CoUserPause(time));
	}

	IEnumerator CoUserPause(float timeSec)
	{
		yield return new WaitForSeconds(timeSec);

		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(charInfo != null)
			{
				charInfo.SetUserPause();
			}
		}
	}

	public void SetUserResume()
	{
		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(charInfo != null)
			{
				charInfo.SetUserResume();
			}
		}
	}

	public void ReturnReusableEffectAll()
	{
		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(charInfo != null)
			{
				charInfo.ReturnReusableEffectAll();
			}
		}
	}
	#endregion

	#region Resurrection, Grave
	/// <summary>
	/// Calls Char_Resurrection on every non-null slot and card character of the player side, alive
	/// or dead.
	/// </summary>
	public void PlayerCharResurrectionAll(Info_Skill.Master_Skill skillInfo)
	{
		charResurrectionAll(Player, skillInfo);
		charResurrectionAll(playerCardList, skillInfo);
	}

	public void MonsterCharResurrectionAll(Info_Skill.Master_Skill skillInfo)
	{
		charResurrectionAll(Monster, skillInfo);
		charResurrectionAll(monsterCardList, skillInfo);
	}

	void charResurrectionAll(Char[] aryChar, Info_Skill.Master_Skill skillInfo)
	{
		for(int i = 0, iCount = aryChar.Length; i < iCount; ++i)
		{
			Char charInfo = aryChar[i];
			if(charInfo != null)
			{
				charInfo.Char_Resurrection(skillInfo, 0);
			}
		}
	}

	void charResurrectionAll(List<Char> lstChar, Info_Skill.Master_Skill skillInfo)
	{
		foreach(Char charInfo in lstChar)
		{
			if(charInfo != null)
			{
				charInfo.Char_Resurrection(skillInfo, 0);
			}
		}
	}

	/// <summary>
	/// Resurrects only the first character whose PID matches, searching slots before cards.
	/// </summary>
	public void CharResurrectionByPID(bool bPlayer, int Target_CharPID)
	{
		List<Char> listChar = new List<Char>();
		if(bPlayer)
		{
			listChar.AddRange(Player.ToList());
			listChar.AddRange(playerCardList);
		}
		else
		{
			listChar.AddRange(Monster.ToList());
			listChar.AddRange(monsterCardList);
		}

		for(int i = 0; i < listChar.Count; ++i)
		{
			Char charInfo = listChar[i];
			if(charInfo == null)
			{
				continue;
			}

			if(charInfo.Info.PID == Target_CharPID)
			{
				charInfo.Char_Resurrection();
				break;
			}
		}
	}

	/// <summary>
	/// Returns the first dead non-summoner of the given side whose cost is within iCost, in order
	/// of death.
	/// </summary>
	public Char GetDeadCharByCost(bool bPlayer, int iCost)
	{
		Char charResult = null;
		foreach(Char charInfo in deadCharList)
		{
			if(charInfo == null)
			{
				continue;
			}

			if(charInfo.IsCharObjTypeSummoner())
			{
				continue;
			}

			if(bPlayer != charInfo.IsPlayerTag())
			{
				continue;
			}

			if(charInfo.Info.Cost <= iCost)
			{
				charResult = charInfo;
				break;
			}
		}

		return charResult;
	}

	/// <summary>
	/// Returns the dead character of the side with the highest battle power. Ties keep the earlier
	/// one, and power of 0 or below never qualifies.
	/// </summary>
	public Char GetDeadCharByHighBattelPower(bool bPlayer)
	{
		Char charResult = null;
		int iTopPower = 0;
		foreach(Char charInfo in deadCharList)
		{
			if(charInfo == null)
			{
				continue;
			}

			if(bPlayer != charInfo.IsPlayerTag())
			{
				continue;
			}

			if(charInfo.iBattlePower > iTopPower)
			{
				charResult = charInfo;
				iTopPower = charInfo.iBattlePower;
			}
		}

		return charResult;
	}

	/// <summary>
	/// Picks a random dead character of the side as the grave selection. With none, it returns
	/// false and leaves the selection unchanged.
	/// </summary>
	public bool RandomSelectGrave(bool bPlayer)
	{
		List<Char> listDead = (bPlayer) ? GetDeadPlayerList() : GetDeadMonsterList();
		int iCount = listDead.Count;
		bool bResult = iCount > 0;
		if(bResult)
		{
			int iIndex = (iCount > 1) ? SR_Global.Rand(iCount) : 0;
			if(bPlayer)
			{
				SelectGraveChar = listDead[iIndex];
			}
			else
			{
				SelectGraveChar_Enemy = listDead[iIndex];
			}
		}

		return bResult;
	}

	public void CharResurrectionSelectedGrave(bool bPlayer, Info_Skill.Master_Skill skillInfo)
	{
		Char charGrave = (bPlayer) ? SelectGraveChar : SelectGraveChar_Enemy;
		if(charGrave != null)
		{
			charGrave.Char_Resurrection(skillInfo, 0);
		}
	}

	public void AddReserveResurrection(float time, Char cardChar)
	{
		StartCoroutine(CoReserveResurrection(time, cardChar));
	}

	/// <summary>
	/// Resurrects the character after the delay. When it was not a zombie, its side's summoner also
	/// regains 20% of max HP.
	/// </summary>
	IEnumerator CoReserveResurrection(float timeSec, Char cardChar)
	{
		yield return new WaitForSeconds(timeSec);

		if(cardChar.zombieState == Char.ZOMBIE_STATE.ZOMBIED)
		{
			cardChar.Char_Resurrection();
		}
		else
		{
			cardChar.Char_Resurrection();

			Char castChar = null;
			if(cardChar.IsLoadTypePlayer())
			{
				castChar = Get_Summoner_Char();
			}
			else
			{
				castChar = Get_Monster_Summoner_Char();
			}

			if(castChar != null)
			{
				// Example: a summoner with 2500 max HP recovers 500.
				float recovHP = castChar.MaxHP * 0.2f;
				castChar.HP_Recovery(recovHP, 0);
			}
		}
	}

	public bool IsNotExistSelectedPlayerGraveChar()
	{
		return SelectGraveChar == null;
	}

	public void RemoveFromDeadCharList(Char ch)
	{
		if(deadCharList != null && deadCharList.Contains(ch))
		{
			deadCharList.Remove(ch);
		}
	}

	public void AddDeleCharacterDeadState(deleCharacterDeadState func)
	{
		if(!_listDeleCharDeadState.Contains(func))
		{
			_listDeleCharDeadState.Add(func);
		}
	}

	public void RemoveDeleCharacterDeadState(deleCharacterDeadState func)
	{
		if(_listDeleCharDeadState.Contains(func))
		{
			_listDeleCharDeadState.Remove(func);
		}
	}
	#endregion

	#region Targeting
	/// <summary>
	/// An empty side leaves the skill selection unchanged.
	/// </summary>
	public void RandomSelectChar(bool bPlayer)
	{
		List<Char> listLive = (bPlayer) ? _listLivePlayer : _listLiveMonster;
		int iCount = listLive.Count;
		if(iCount == 0)
		{
			return;
		}

		int iIndex = (iCount > 1) ? SR_Global.Rand(iCount) : 0;
		if(bPlayer)
		{
			SelectCharacter_Skill = listLive[iIndex];
		}
		else
		{
			SelectCharacter_Skill_Enemy = listLive[iIndex];
		}
	}

	public void FillLiveCharList(List<Char> listOtherCharacterGroup, bool bMonster)
	{
		if(bMonster)
		{
			listOtherCharacterGroup.AddRange(_listLiveMonster);
		}
		else
		{
			listOtherCharacterGroup.AddRange(_listLivePlayer);
		}
	}

	public List<Char> GetBattleCryTargetTypeCharList(bool bPlayer, Info_Skill.eBATTLE_CRY_TARGET targetType, Info_Skill.Master_Skill masterSkill)
	{
		List<Char> listResult = new List<Char>();
		GetBattleCryTargetTypeCharList(bPlayer, targetType, masterSkill, ref listResult);
		return listResult;
	}

	/// <summary>
	/// Appends to the caller's list by target type, relative to bPlayer's side, skipping dead
	/// characters; ONESELF adds nothing. The nearest-ally case measures from the next summon spawn
	/// point, which also advances the monster spawn counter when bPlayer is false.
	/// </summary>
	public void GetBattleCryTargetTypeCharList(bool bPlayer, Info_Skill.eBATTLE_CRY_TARGET targetType, Info_Skill.Master_Skill masterSkill, ref List<Char> lstTargetChar)
	{
		List<Char> listMyTeam = null;
		List<Char> listEnemyTeam = null;
		if(bPlayer)
		{
			listMyTeam = _listLivePlayer;
			listEnemyTeam = _listLiveMonster;
		}
		else
		{
			listMyTeam = _listLiveMonster;
			listEnemyTeam = _listLivePlayer;
		}

		switch(targetType)
		{
			case Info_Skill.eBATTLE_CRY_TARGET.ONESELF:
				break;

			case Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM:
			case Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM:
				{
					foreach(Char charInfo in listMyTeam)
					{
						if(charInfo.IsDead())
						{
							continue;
						}

						lstTargetChar.Add(charInfo);
					}
				}
				break;

			case Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_NEAR_ONCE:
				{
					Vector3 vecSummonPos = Check_Summoner_EmptyArea(bPlayer);
					// The starting distance of 9999 bounds the search; an ally farther away than
					// that is never picked.
					float fMinDistance = 9999f;
					Char charNear = null;
					foreach(Char charInfo in listMyTeam)
					{
						if(charInfo.IsDead())
						{
							continue;
						}

						if(charInfo.IsCharObjTypeSummoner())
						{
							continue;
						}

						float fDistance = Vector3.Distance(vecSummonPos, charInfo.cachingTR.position);
						if(fMinDistance > fDistance)
						{
							fMinDistance = fDistance;
							charNear = charInfo;
						}
					}

					if(charNear != null)
					{
						lstTargetChar.Add(charNear);
					}
				}
				break;

			case Info_Skill.eBATTLE_CRY_TARGET.MY_SUMMONER:
				{
					foreach(Char charInfo in listMyTeam)
					{
						if(charInfo.IsDead())
						{
							continue;
						}

						if(charInfo.IsCharObjTypeSummoner())
						{
							lstTargetChar.Add(charInfo);
							break;
						}
					}
				}
				break;

			case Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM:
			case Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM:
				{
					foreach(Char charInfo in listEnemyTeam)
					{
						if(charInfo.IsDead())
						{
							continue;
						}

						lstTargetChar.Add(charInfo);
					}
				}
				break;

			case Info_Skill.eBATTLE_CRY_TARGET.ENEMY_SUMMONER:
				{
					foreach(Char charInfo in listEnemyTeam)
					{
						if(charInfo.IsDead())
						{
							continue;
						}

						if(charInfo.IsCharObjTypeSummoner())
						{
							lstTargetChar.Add(charInfo);
							break;
						}
					}
				}
				break;

			case Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM:
			case Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM:
				{
					foreach(Char charInfo in listMyTeam)
					{
						if(charInfo.IsDead())
						{
							continue;
						}

						lstTargetChar.Add(charInfo);
					}

					foreach(Char charInfo in listEnemyTeam)
					{
						if(charInfo.IsDead())
						{
							continue;
						}

						lstTargetChar.Add(charInfo);
					}
				}
				break;
		}

		// Runs over the whole list, including entries the caller added earlier, and removes any
		// that are null or fail the skill condition.
		for(int i = lstTargetChar.Count - 1; i >= 0; --i)
		{
			Char charTarget = lstTargetChar[i];
			if(charTarget == null || !charTarget.Check_SkillCondition(charTarget, masterSkill))
			{
				lstTargetChar.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Living players except the caster and the player summoner.
	/// </summary>
	public List<Char> GetLivePlayerListForBattleCry(Char charCaster)
	{
		List<Char> listResult = new List<Char>();
		listResult.AddRange(_listLivePlayer);

		if(listResult.Contains(charCaster))
		{
			listResult.Remove(charCaster);
		}

		if(listResult.Contains(playerSummonerChar))
		{
			listResult.Remove(playerSummonerChar);
		}

		return listResult;
	}

	/// <summary>
	/// Normally returns the opposing live list. When it is empty, every non-null stage character
	/// without the requester's tag is used instead, which can include object-tagged ones. For
	/// monsters, this fallback starts when no targetable player remains.
	/// </summary>
	public List<Char> GetTargetList(bool bPlayer)
	{
		List<Char> listResult = new List<Char>();
		int iCount = _listLiveCharacterInStage.Count;

		if(bPlayer)
		{
			if(_listLiveMonster.Count == 0)
			{
				for(int i = 0; i < iCount; ++i)
				{
					Char charInfo = _listLiveCharacterInStage[i];
					if(charInfo == null)
					{
						continue;
					}

					if(charInfo.IsPlayerTag())
					{
						continue;
					}

					listResult.Add(charInfo);
				}
			}
			else
			{
				listResult.AddRange(_listLiveMonster);
			}
		}
		else if(Get_EnableTargetingLivePlayerCount() == 0)
		{
			for(int i = 0; i < iCount; ++i)
			{
				Char charInfo = _listLiveCharacterInStage[i];
				if(charInfo == null)
				{
					continue;
				}

				if(charInfo.IsMonsterTag())
				{
					continue;
				}

				listResult.Add(charInfo);
			}
		}
		else
		{
			listResult.AddRange(_listLivePlayer);
		}

		return listResult;
	}

	public Char[] GetTargetListAll()
	{
		return _listLiveCharacterInStage.ToArray();
	}

	/// <summary>
	/// Sorts a copy of the live characters by HP percentage and returns the lowest.
	/// </summary>
	public Char GetTargetLowHP()
	{
		List<Char> listSort = new List<Char>(_listLiveCharacterInStage);
		listSort.Sort((Char A, Char B) =>
		{
			return A.GetHP_Persent().CompareTo(B.GetHP_Persent());
		});

		return listSort[0];
	}

	/// <summary>
	/// Clears the energy of every summoner on the stage, on both sides.
	/// </summary>
	public void SetSummonersManaBurnBySkill()
	{
		foreach(Char charInfo in _listLiveCharacterInStage)
		{
			if(charInfo == null)
			{
				continue;
			}

			if(charInfo.IsCharObjTypeSummoner())
			{
				charInfo.Clear_Energy();
			}
		}
	}
	#endregion

	#region Guild Dungeon
	/// <summary>
	/// Adds up the positive HP of living monsters that are not the rush monster.
	/// </summary>
	public float GetGuildDungeonMonsterHpSum()
	{
		float fHpSum = 0f;
		foreach(Char charInfo in _listLiveMonster)
		{
			if(charInfo != null && !charInfo.IsCharObjTypeInRush() && !charInfo.IsDead())
			{
				float fHP = charInfo.GetHP();
				if(fHP > 0f)
				{
					fHpSum += fHP;
				}
			}
		}

		return fHpSum;
	}

	/// <summary>
	/// For each spawn monster in the stage data, reports the rounded HP of the first live, non-rush
	/// monster with that PID, or 0 if none.
	/// </summary>
	public void GetGuildDungeonResult(out byte byInRushKill, out List<int> lst_MonsterHp)
	{
		byInRushKill = _isGuildDungeonInRushKillSucc;
		lst_MonsterHp = new List<int>();

		Info_Map.Master_Stage masterStage = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();
		if(masterStage != null)
		{
			foreach(Info_Map.Master_SpawnMonster spawnMonster in masterStage.Monster.SpawnMonsters)
			{
				int iHP = 0;
				foreach(Char charInfo in _listLiveMonster)
				{
					if(charInfo != null && !charInfo.IsCharObjTypeInRush() && charInfo.GetPID() == spawnMonster.iPID)
					{
						iHP = Mathf.RoundToInt(charInfo.GetHP());
						break;
					}
				}

				lst_MonsterHp.Add(iHP);
			}
		}

		// Pads the list with zeros to at least 5 entries, e.g. 3 spawn monsters give 3 values plus
		// two zeros.
		for(int i = lst_MonsterHp.Count; i < 5; ++i)
		{
			lst_MonsterHp.Add(0);
		}
	}
	#endregion
}
