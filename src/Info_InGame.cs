/*
 * Holds the state of one in-game match: the player's own deck reference, the opponent's deck slots
 * (built from arena replies, random monster PIDs or stage monster data), stage guardian monsters,
 * a guild-dungeon rush monster, the opponent's guild attribute buffs, character scales and the
 * received result. Each Recv_Rpy_*_Start handler first calls onRecvInGameStart, which resets
 * per-match fields, allocates fresh lists, resolves the player's deck and recalculates its card
 * stats with isApplyPassiveSkillStat set to false; mode-specific handlers then append opponent
 * slots. During play the getters read these lists, and Fill_MonsterCardInfo builds them from the
 * current stage when no slots were added. NotifyInGameFinished restores defaults, recalculates the
 * player's cards again and clears the match data.
 */
using System.Collections.Generic;
using UnityEngine;
using Zero;
using SRDebugger.Services;
using SRNet;

/// <summary>
/// InGame 플레이에 관련된 정보 관리
/// </summary>
public class Info_InGame : InfoType
{
	/// <summary>
	/// In-game 도중 마지막 먼저 죽인 이후 자리가 비면 자동으로 소환할 수 있는 시간(몇초 이후에 자동 채워지는지)
	/// Backgroud 진입시간은 제외되는 시간임.
	/// </summary>
	public const float AutoRepeat_Delay = 3f;

	/// <summary>
	/// 기준 시간 이후 마지막 죽인 뒤에 자리가 비면 자동으로 소환된다. 사용자 Toggle 옵션값
	/// </summary>
	public static bool isAutoRepeatMode = false;
	/// <summary>
	/// 오토 플레이 모드 상태 값. isAutoRepeatMode값과 다른점은 isAutoRepeatMode는 option에서 on/off를 조절하고
	/// isAutoPlayMode는 auto toggle 버튼으로 on/off 조절이 가능합니다.
	/// </summary>
	public static bool isAutoPlayMode = false;

	/// <summary>
	/// One opponent deck slot; CARD slots fill card and SPELL slots fill spell, leaving the other
	/// null, which is why readers null-check each field. iSlotIndex is counted separately for cards
	/// and spells.
	/// </summary>
	public class MatchDeckSlotData
	{
		/// <summary>
		/// Character PID for card slots, spell PID for spell slots; GetEnemyCharInfo matches it
		/// together with eSlotType, so a spell with the same PID is never returned as a character.
		/// </summary>
		public int iPID;
		public Def.EDECKSLOT_TYPE eSlotType;
		/// <summary>
		/// 주문카드를 제외한 카드
		/// </summary>
		public PlayerCharInfo card;
		/// <summary>
		/// 주문 카드 게임때마다 수시로 시전하는 카드는 있어서 일단 만들어 둠
		/// </summary>
		public PlayerSpellInfo spell;
		/// <summary>
		/// 카드 코스트
		/// </summary>
		public int iSlotCost;
		/// <summary>
		/// 덱 슬롯에서 몇번째 슬롯인지
		/// </summary>
		public int iSlotIndex;
	}

	/// <summary>
	/// Set in onRecvInGameStart and dropped on finish. GetMyDeckCard, GetMyDeckCardEnumerator and
	/// GetMyDeckCard_MP_ForTuto dereference it directly, so they need a start handler to have run
	/// first.
	/// </summary>
	private Info_Deck.CDeck _myDeckRef;
	private List<MatchDeckSlotData> _lstMatchDeckSlot;	// 매칭 상대의 : 카드 + 주문
	/// <summary>
	/// Stage monsters that are neither the summoner nor in its summoner deck; searched by
	/// GetEnemyCharInfo only after the match slots.
	/// </summary>
	private List<PlayerCharInfo> _lstMonsterGuardian;
	private PlayerCharInfo _monsterGuildDungeonInRush;				// 길드 던전의 돌진 몬스터 정보

	/// <summary>
	/// 단위(%)가 포함된 최종계산된 수치. 대전 상대의 길드 버프 정보
	/// </summary>
	private Dictionary<Def.E_ATTRIBUTE, float> _dicMatchUserAttrBuff;

	/// <summary>
	/// 전장의 소환 훈련장 모드인지
	/// </summary>
	private bool	_isSummonTrainingMode;

	/// <summary>
	/// Both stay 1 except in summon-training mode, where onRecvInGameStart loads them from
	/// Info_Def; NotifyInGameFinished sets them back to 1.
	/// </summary>
	private float _charScaleMine = 1f;
	private float _charScaleEnemy = 1f;

	/// <summary>
	/// 0 : Success  ,  1 : Fail,  2 : Draw
	/// </summary>
	private int	_recvResult = -1;

	/// <summary>
	/// 받은 이벤트전 보너스 값, 이벤트전이 아니면 -1 값임
	/// </summary>
	private int _recvBattleBonusPoint = -1;

	/// <summary>
	/// Static, so shared by every instance. onRecvInGameStart sets it to false right before
	/// recalculating the player's cards, and NotifyInGameFinished sets it to true before the second
	/// recalculation pass.
	/// </summary>
	public	static	bool	isApplyPassiveSkillStat = true;


	public bool isSummonTrainingMode { get { return _isSummonTrainingMode; } }

	public float myCharScale { get { return _charScaleMine; } }
	public float enemyCharScale { get { return _charScaleEnemy; } }

	/// <summary>
	/// -1 from each match start until Recv_InGameResult stores a value.
	/// </summary>
	public bool				isNotRecvResult { get { return _recvResult < 0; } }
	/// <summary>
	/// When no result has arrived, -1 cast to byte gives 255 in the default unchecked context, so
	/// check isNotRecvResult first.
	/// </summary>
	public Def.EGAME_MODE_RESULT recvResult { get { return (Def.EGAME_MODE_RESULT)(byte)_recvResult; } }

	/// <summary>
	/// Recv_InGameResult defaults the bonus to -1, so a result without a bonus also reads as not
	/// received.
	/// </summary>
	public bool				isRecvBattleBonusPoint { get { return _recvBattleBonusPoint >= 0; } }
	public int				recvBattleBonusPoint { get { return _recvBattleBonusPoint; } }

	public override void Data_Release()
	{
		ClearInGameDecks();
	}

	/// <summary>
	/// Drops only deck and opponent data; scales, the result and the bonus point are reset
	/// elsewhere.
	/// </summary>
	private void ClearInGameDecks()
	{
		_myDeckRef = null;
		Util.ListDeleteAll(ref _lstMatchDeckSlot);
		Util.ListDeleteAll(ref _lstMonsterGuardian);
		_monsterGuildDungeonInRush = null;
		Util.DicDeleteAll(ref _dicMatchUserAttrBuff);
	}

	#region MatchDeckSlot Add 0~5
	/// <summary>
	/// Card slot built from a server SCard; used by both arena handlers with the running card index
	/// and the cost looked up by the caller.
	/// </summary>
	private void MatchDeckSlot_AddCard(int idxCard, int iSlotCost, SCard card)
	{
		MatchDeckSlotData data = new MatchDeckSlotData();

		data.eSlotType = Def.EDECKSLOT_TYPE.CARD;
		data.iPID = card.iChar_PID;
		data.iSlotIndex = idxCard;
		data.iSlotCost = iSlotCost;
		data.card = PlayerCharInfo.CreateMatchCharInfo(card);
		this._lstMatchDeckSlot.Add(data);
	}

	/// <summary>
	/// Summon training has a single opponent card, so it always sits at slot 0 with cost 0.
	/// </summary>
	private void	MatchDeckSlot_AddCard(Info_SummonTraining.MatchCharInfo matchChar)
	{
		MatchDeckSlotData data = new MatchDeckSlotData();
		data.eSlotType = Def.EDECKSLOT_TYPE.CARD;
		data.iPID = matchChar.iChar_PID;
		data.iSlotIndex = 0;
		data.iSlotCost = 0;
		data.card = matchChar.CreateMatchCharInfo();
		this._lstMatchDeckSlot.Add(data);
	}

	/// <summary>
	/// Returns the created info so callers can also list it among enemy characters without
	/// searching the slot list.
	/// </summary>
	private PlayerCharInfo MatchDeckSlot_AddCard(int idxCard, int iSlotCost, int iPID, Info_Map.Master_StageMonster stageMob)
	{
		MatchDeckSlotData data = new MatchDeckSlotData();

		data.eSlotType = Def.EDECKSLOT_TYPE.CARD;
		data.iPID = iPID;
		data.iSlotIndex = idxCard;
		data.iSlotCost = iSlotCost;
		data.card = PlayerCharInfo.CreateStageMonsterInfo(iPID, stageMob);
		this._lstMatchDeckSlot.Add(data);

		return data.card;
	}

	private void	MatchDeckSlot_AddSpell(Info_Spell infoSpell, int idxSpell, int iSlotCost, SSpell spell)
	{
		MatchDeckSlotData data = new MatchDeckSlotData();

		data.eSlotType = Def.EDECKSLOT_TYPE.SPELL;
		data.iPID = spell.iSpell_PID;
		data.iSlotIndex = idxSpell;
		data.iSlotCost = iSlotCost;
		data.spell = PlayerSpellInfo.CreatePlayerSpellInfo(infoSpell, ref spell, false);
		this._lstMatchDeckSlot.Add(data);
	}

	/// <summary>
	/// The evolution is derived from the PID, while the enhancement comes from the summoner deck.
	/// </summary>
	private void MatchDeckSlot_AddSpell(int idxSpell, int iSlotCost, int iPID, byte byEnhance)
	{
		byte byEvolution = Info_Spell.ConvSkillPIDToEvolution(iPID);
		MatchDeckSlotData data = new MatchDeckSlotData();

		data.eSlotType = Def.EDECKSLOT_TYPE.SPELL;
		data.iPID = iPID;
		data.iSlotIndex = idxSpell;
		data.iSlotCost = iSlotCost;
		data.spell = PlayerSpellInfo.CreatePlayerSpellInfo(iPID, byEvolution, byEnhance);
		this._lstMatchDeckSlot.Add(data);
	}
	#endregion

	/// <summary>
	/// The first spawn entry becomes the summoner slot and the rest become guardians. For example,
	/// spawns [A, B, C] give A a card slot at index 0 with cost 0, and B and C become guardians. In
	/// a guild dungeon, entries with HP at or below 0 are skipped. The first entry counts as the
	/// summoner only if its isSummoner flag is set. If A is dead there, B is at i=1 and is not a
	/// summoner, so B and C both become guardians.
	/// </summary>
	private void Set_StageMonsterDeck(Info_Map.Master_Stage stageInfo, List<PlayerCharInfo> lstEnemyChar)
	{
		if (stageInfo == null)
			return;

		Info_Map.Master_StageMonster mob = stageInfo.Monster;
		Info_Manager info = Info_Manager.instance;

		// Null outside guild dungeons, which turns off both the HP filter and the rush monster.
		var guildJourney = info.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON) ? info.GuildJourney : null;

		int idxCard = 0, idxSpell = 0;
		int length = mob.SpawnMonsters.Length;
		for (int i = 0; i < length; ++i)
		{
			Info_Map.Master_SpawnMonster spawn = mob.SpawnMonsters[i];

			bool isSummoner = i == 0;
			if (guildJourney != null)
			{
				if (guildJourney.GetMonsterCurrHP(spawn.iPID) <= 0)
				{
					continue;
				}
				if (isSummoner)
				{
					isSummoner = spawn.isSummoner;
				}
			}

			if (isSummoner)
			{
				// 소환사
				var character = MatchDeckSlot_AddCard(idxCard++, 0, spawn.iPID, mob);
				lstEnemyChar.Add(character);

				// 소환사 전용덱이 있을때
				var master_SummonDeck = spawn.GetSummonDeckInfo();
				if (master_SummonDeck != null)
					addStageSummonerDeck(mob, master_SummonDeck, ref idxCard, ref idxSpell, lstEnemyChar);
			}
			else
			{
				var monsterInfo = PlayerCharInfo.CreateStageMonsterInfo(spawn.iPID, mob);
				_lstMonsterGuardian.Add(monsterInfo);
				lstEnemyChar.Add(monsterInfo);
			}
		}
		
		// The rush monster is added only when a current dungeon stage exists; the early return
		// skips it otherwise.
		if (guildJourney != null)
		{
			var dungeonStage = guildJourney.GetCurrDungeonStage();

			if (dungeonStage == null)
				return;
			
			var inRushMonster = guildJourney.GetInRushMonster();
			if (inRushMonster != null)
			{
				// Kept in its own field for GetGuildDungeonInRushMonsterInfo and not put into the
				// slot or guardian lists, so GetEnemyCharInfo never finds it.
				_monsterGuildDungeonInRush = PlayerCharInfo.CreateStageMonsterInfo(inRushMonster.masterChar, inRushMonster.Monster, false);
				lstEnemyChar.Add(_monsterGuildDungeonInRush);
			}
		}
	}

	/// <summary>
	/// 소환사 전용덱 추가
	/// </summary>
	private void addStageSummonerDeck(Info_Map.Master_StageMonster stageMob, Info_Summon_Deck.Master_SummonDeck summonDeck,
		ref int idxCard, ref int idxSpell, List<PlayerCharInfo> lstStageMonster)
	{
		// Cards and spells share one cost counter but keep separate slot indexes, and idxCard
		// continues from the caller. For example, after the summoner took card 0, entries [card,
		// spell, card] get costs at positions 0, 1 and 2, card indexes 1 and 2, and spell index 0.
		Info_Deck infoDeck = Info_Manager.instance.Deck;
		int iCurrCostIdx = 0;
		foreach (var sd in summonDeck.lstSummonDeck)
		{
			int iCost = infoDeck.GetDeckSlotCost(iCurrCostIdx++);

			if (sd.IsCard())
			{
				PlayerCharInfo MatCharInfo = MatchDeckSlot_AddCard(idxCard++, iCost, sd.iPID, stageMob);
				lstStageMonster.Add(MatCharInfo);
			}
			else
			{
				MatchDeckSlot_AddSpell(idxSpell++, iCost, sd.iPID, summonDeck.bySpell_Enhance);
			}
		}
	}

	/// <summary>
	/// 인게임에서 시전하는 스펠들의 정보
	/// </summary>
	public List<PlayerSpellInfo> Get_EnemySpellSkillList()
	{
		// Builds a new list on each call, in slot order, holding only spell slots.
		List<PlayerSpellInfo> listPlayerSpell = new List<PlayerSpellInfo>();

		// 덱에 셋팅되있는 카드,스펠의 정보로 채우기
		using (var iter = this._lstMatchDeckSlot.GetEnumerator())
		{
			while (iter.MoveNext())
			{
				MatchDeckSlotData matchDeckSlot = iter.Current;

				if (matchDeckSlot.spell != null)
					listPlayerSpell.Add(matchDeckSlot.spell);
			}
		}

		return listPlayerSpell;
	}

	/// <summary>
	/// 인게임에서 시전하는 스펠들의 정보
	/// </summary>
	public List<PlayerSpellInfo> Get_MySpellSkillList()
	{
		// Returns an empty list when there is no deck for the match.
		List<PlayerSpellInfo> listPlayerSpell = new List<PlayerSpellInfo>();

		if (_myDeckRef != null)
		{
			Info_Spell info = Info_Manager.instance.Spell;
			// 덱에 셋팅되있는 카드,스펠의 정보로 채우기
			using (var iter = _myDeckRef._DeckItr)
			{
				while (iter.MoveNext())
				{
					Info_Deck.CDeckCard deckCard = iter.Current;

					if (deckCard.mySpell != null)
						listPlayerSpell.Add(deckCard.mySpell);
				}
			}
		}

		return listPlayerSpell;
	}

	/// <summary>
	/// 인게임에서 카드를 소환하고 내가 컨트롤 할수 있는 카드의 정보 ( 상대편 소환사 =>  특수능력으로 나의 몹을 잠시 스폰 시킬때 사용)
	/// </summary>
	public void Fill_MyPlayerCardInfo(ref List<PlayerCharInfo> lst)
	{
		// Leaves lst unchanged when no deck is set.
		if (_myDeckRef != null)
			_myDeckRef.Fill_MyPlayerCardInfo(ref lst);
	}

	/// <summary>
	/// 인게임에서 소환해야하는 몬스터들의 정보
	/// </summary>
	public void Fill_MonsterCardInfo(ref List<PlayerCharInfo> lstEnemyChar)
	{
		// If match slots exist, only their cards are added; guardians and the rush monster are
		// not. Otherwise the stage data is built here, which also fills the slot and guardian
		// lists as a side effect.
		if (_lstMatchDeckSlot != null && _lstMatchDeckSlot.Count > 0)
		{
			using (var iter = _lstMatchDeckSlot.GetEnumerator())
			{
				while (iter.MoveNext())
				{
					MatchDeckSlotData matchDeckSlot = iter.Current;
					if (matchDeckSlot.card == null)
						continue;
					lstEnemyChar.Add(matchDeckSlot.card);
				}
			}
		}
		else
		{
			Info_Map.Master_Stage infoStage = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();
			Set_StageMonsterDeck(infoStage, lstEnemyChar);
		}
	}

	/// <summary>
	/// 대전상대 또는 스테이지 몬스터 정보에서 char pid 로 정보 얻기
	/// </summary>
	public PlayerCharInfo GetEnemyCharInfo(int pid)
	{
		// Match slots are searched before guardians, and the first hit wins. Returns null when
		// neither holds the PID.
		PlayerCharInfo res = null;
		// 대전상대 슬롯
		if (_lstMatchDeckSlot != null)
		{
			using (var iter = _lstMatchDeckSlot.GetEnumerator())
			{
				while (iter.MoveNext())
				{
					MatchDeckSlotData dat = iter.Current;
					if (dat.iPID == pid)
					{
						if (dat.eSlotType == Def.EDECKSLOT_TYPE.CARD)
						{
							res = dat.card;
							break;
						}
					}
				}
			}
		}

		if (res == null)
		{// 스테이지 몬스터
			if (_lstMonsterGuardian != null && _lstMonsterGuardian.Count > 0)
			{
				using (var iter = _lstMonsterGuardian.GetEnumerator())
				{
					while (iter.MoveNext())
					{
						PlayerCharInfo cloned = iter.Current;
						if (cloned.iPID == pid)
						{
							res = cloned;
							break;
						}
					}
				}
			}
		}
		return res;
	}

	public PlayerCharInfo GetGuildDungeonInRushMonsterInfo()
	{
		return _monsterGuildDungeonInRush;
	}

	public int GetMyDeckSlotCardCost(long uid)
	{
		return getMyDeckSlotCost(uid, (byte)Def.EDECKSLOT_TYPE.CARD);
	}

	public int GetMyDeckSlotSpellCost(long uid)
	{
		return getMyDeckSlotCost(uid, (byte)Def.EDECKSLOT_TYPE.SPELL);
	}

	/// <summary>
	/// The position counts every packet entry, whatever its type, and the cost is looked up by that
	/// position. For example, with [card uid5, spell uid9, card uid7], GetMyDeckSlotCardCost(7)
	/// stops at position 2 and returns GetDeckSlotCost(2). Returns 0 when no deck is set or nothing
	/// matches.
	/// </summary>
	private int getMyDeckSlotCost(long uid, byte slotType)
	{
		int cost = 0;

		int slotIndex = 0;
		if (_myDeckRef != null)
		{
			var infoDeck = Info_Manager.instance.Deck;
			var lstDeckSlots = _myDeckRef.GetPacketData();
			using (var iter = lstDeckSlots.GetEnumerator())
			{
				while (iter.MoveNext())
				{
					var curr = iter.Current;
					if (curr.lUID == uid && curr.byDeckSlotType == slotType)
					{
						cost = infoDeck.GetDeckSlotCost(slotIndex);
						break;
					}
					slotIndex += 1;
				}
			}
		}

		return cost;
	}

	/// <summary>
	/// Returns a struct enumerator over the live list; adding slots while it is in use makes
	/// MoveNext throw.
	/// </summary>
	public List<MatchDeckSlotData>.Enumerator GetMatchDeckSlotEnumerator()
	{
		return this._lstMatchDeckSlot.GetEnumerator();
	}

	public List<PlayerCharInfo>.Enumerator GetMonsterGuardianEnumerator()
	{
		return this._lstMonsterGuardian.GetEnumerator();
	}

	public List<Info_Deck.CDeckCard>.Enumerator GetMyDeckCardEnumerator()
	{
		return _myDeckRef._DeckItr;
	}

	/// <summary>
	/// Never returns null: without a deck it returns a new empty list.
	/// </summary>
	public List<Info_Deck.CDeckCard> CloneMyDeckCardList()
	{
		List<Info_Deck.CDeckCard> res = null;

		if (_myDeckRef != null)
		{
			res = _myDeckRef.CloneDeckCardList();
		}
		else
		{
			res = new List<Info_Deck.CDeckCard>();
		}

		return res;
	}

	/// <summary>
	/// Both type and UID must match; returns null if no entry does.
	/// </summary>
	public Info_Deck.CDeckCard GetMyDeckCard(Def.EDECKSLOT_TYPE type, long uid)
	{
		Info_Deck.CDeckCard res = null;
		using (var iter = _myDeckRef._DeckItr)
		{
			while (iter.MoveNext())
			{
				Info_Deck.CDeckCard curr = iter.Current;
				if (curr._type == type)
				{
					if (curr._lUID == uid)
					{
						res = curr;
						break;
					}
				}
			}
		}
		return res;
	}

	public int GetMyDeckCard_MP_ForTuto(long uid)
	{
		return _myDeckRef.GetCharMP(uid);
	}

	/// <summary>
	/// The index counts only SPELL entries. For example, with [card, spellX, card, spellY], a skill
	/// PID that converts to spellY returns 1. Returns -1 when no deck is set or nothing matches.
	/// </summary>
	public int GetMyDeckSpellSlotIndex(int iSkillPID)
	{
		// SkillPID -> SpellPID로 해서 판단해야함!
		int iRet = -1;

		if (_myDeckRef != null)
		{
			int iSpellPID = Info_Spell.ConvSkillToSpellPID(iSkillPID);
			int iIndex = 0;
			
			using (var itr = _myDeckRef._DeckItr)
			{
				while (itr.MoveNext())
				{
					var deckCard = itr.Current;

					if (deckCard._type != Def.EDECKSLOT_TYPE.SPELL)
						continue;

					if (deckCard._iPID == iSpellPID)
					{
						iRet = iIndex;
						break;
					}

					iIndex++;
				}
			}
		}

		return iRet;
	}

	/// <summary>
	/// 튜토리얼이 클리어되었다.
	/// </summary>
	public void OnInGameTutorialFinished()
	{
		// Clears the deck's contents and state before dropping the reference; the opponent lists
		// are left as they are.
		if (_myDeckRef != null)
		{
			this._myDeckRef.ClearDeck();
			this._myDeckRef.ClearCharState();
			this._myDeckRef = null;
		}
	}

	/// <summary>
	/// 받은 결과 데이터도 초기화
	/// </summary>
	public void NotifyInGameFinished()
	{
		_isSummonTrainingMode = false;
		_charScaleMine = 1f;
		_charScaleEnemy = 1f;

		// Set back to true before the cards are recalculated below, so stats return to their
		// out-of-match form.
		isApplyPassiveSkillStat = true;
		if (_myDeckRef != null)
		{
			using (var iter = _myDeckRef._DeckItr)
			{
				while (iter.MoveNext())
				{
					var myCard = iter.Current.myCard;
					// passive skill 재계산. 
					if (myCard != null)
					{
						myCard.RecalcStatsIncludePassiveSkillStatOrNot();
					}
				}
			}
		}
		// Runs last, because the recalculation loop above still iterates _myDeckRef.
		ClearInGameDecks();
	}

	/// <summary>
	/// Only the tutorial passes a deck; every other start handler passes null and has the deck
	/// resolved here.
	/// </summary>
	private void onRecvInGameStart(Info_Deck.CDeck deck = null)
	{
		Info_Manager info = Info_Manager.instance;

		_isSummonTrainingMode = info.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.SUMMON_TRAINING);
		if (_isSummonTrainingMode)
		{
			_charScaleMine = Info_Def.VAL.inGameSummonTraining.fCharScaleMine;
			_charScaleEnemy = Info_Def.VAL.inGameSummonTraining.fCharScaleEnemy;
		}
		else
		{
			_charScaleMine = 1f;
			_charScaleEnemy = 1f;
		}

		// Clears any result from a previous match so isNotRecvResult is true again.
		_recvResult = -1;
		_recvBattleBonusPoint = -1;

		// Fresh lists per match keep slots and guardians from a previous match from carrying over.
		_lstMatchDeckSlot = new List<MatchDeckSlotData>();
        _lstMonsterGuardian = new List<PlayerCharInfo>();
		_monsterGuildDungeonInRush = null;
		Util.DicDeleteAll<Def.E_ATTRIBUTE, float>(ref _dicMatchUserAttrBuff);

		_myDeckRef = deck;
        if (_myDeckRef == null)
        {
			Info_Deck infoDeck = info.Deck;
			bool isExceptionalMode = info.Map.IsExceptionalDeckMode();

			// Exceptional modes load a deck chosen by the last game mode and the current stage
			// instead of the current deck.
			if (isExceptionalMode)
			{
				var lastGameMode = info.Map.GetLastGameMode();
				var stageId = MonoSingleton<StageManager>.instance.GetCurrentStageID();
				info.Deck.LoadExceptionalModeDeck(lastGameMode, stageId, out _myDeckRef);
			}
			else if (infoDeck.TryGetDeck(out _myDeckRef) == false || _myDeckRef == null)
			{
				// 현재 덱 정보가 없으면 안된다.
				Debug.LogWarningFormat("CurrentDeck is NULL : gameMode({0}), deckType({1})", info.Map.GetLastGameMode(), infoDeck.GetNowDeckType());
				// Falls back to an empty deck so the recalculation below and later getters have a
				// non-null reference.
				_myDeckRef = new Info_Deck.CDeck();
			}
        }

		// 인게임내 내정보 레벨 업 효과를 적용하기 위해  계산을 한번 더 함 (원래는 lobby 진입시 한번만 계산, 표시됨)
		isApplyPassiveSkillStat = false;

		// Must run after _myDeckRef is resolved and the flag is cleared, because
		// Fill_MyPlayerCardInfo reads the deck.
		List<PlayerCharInfo> lstPlayerCharInfo = new List<PlayerCharInfo>();
		Fill_MyPlayerCardInfo(ref lstPlayerCharInfo);

		using (var iter = lstPlayerCharInfo.GetEnumerator())
		{
			while (iter.MoveNext())
			{
				iter.Current.RecalcStatsIncludePassiveSkillStatOrNot();
			}
		}
	}

	public void Recv_Rpy_Tutorial_Start()
	{
		Info_Deck.CDeck deck = Info_Manager.instance.Card.SetTutorialCardList();

		onRecvInGameStart(deck);

		// The scene changes only after the match state is prepared.
		SR_SceneManager.instance.ChangeSceneToInGame();
	}

	public void Recv_Rpy_Game_Start()
	{
		onRecvInGameStart();
	}

	public void Recv_Rpy_Raid_Start()
	{
		onRecvInGameStart();
	}

	/// <summary>
	/// The first entry is the commander and gets cost 0 without consuming a cost index. Each later
	/// entry consumes the next index even if no match is found. For example, [C, card X, spell S,
	/// card Y] gives C card 0 with cost 0, X card 1 at cost position 0, S spell 0 at position 1,
	/// and Y card 2 at position 2. Entries are matched by PID.
	/// </summary>
	public void Recv_Rpy_Arena_Start(Rpy_Arena_Start rpy, List<SArenaMatchChar> lstMatchChar)
	{
		onRecvInGameStart();

		using (var iter = lstMatchChar.GetEnumerator())
		{
			if (iter.MoveNext())
			{
				Info_Manager info = Info_Manager.instance;
				Info_Deck infoDeck = info.Deck;
				Info_Spell infoSpell = info.Spell;

				int slotCardMatchedIndex = 0,	// 매칭된 배틀 카드 인덱스
					slotSpellMatchedIndex = 0;	// 매칭된 배틀 스펠 인덱스

				int slotIndex = 0;
				var userArena = iter.Current;

				#region 1. Add Commander
				// A commander whose type is not CARD adds no slot, but later entries still start
				// at cost position 0.
				if (userArena.byDeckType == (int)Def.EDECKSLOT_TYPE.CARD)
				{
					using (var iter_user = rpy.lstMatchUser_CardList.GetEnumerator())
					{
						while (iter_user.MoveNext())
						{
							var userArenaCharInfo = iter_user.Current;
							if (userArena.iChar_PID == userArenaCharInfo.iChar_PID)
							{
								MatchDeckSlot_AddCard(slotCardMatchedIndex++, 0, userArenaCharInfo);
								break;
							}
						}
					}
				}
				#endregion

				#region 2. Add CommanderEquiped (except 커맨더)
				while (iter.MoveNext())
				{
					userArena = iter.Current;
					int iSlotCost = infoDeck.GetDeckSlotCost(slotIndex++);
					if (userArena.byDeckType == (int)Def.EDECKSLOT_TYPE.CARD)
					{
						using (var iter_user = rpy.lstMatchUser_CardList.GetEnumerator())
						{
							while (iter_user.MoveNext())
							{
								var userArenaCharInfo = iter_user.Current;
								if (userArena.iChar_PID == userArenaCharInfo.iChar_PID)
								{
									MatchDeckSlot_AddCard(slotCardMatchedIndex++, iSlotCost, userArenaCharInfo);
									break;
								}
							}
						}
					}
					else
					{
						using (var iter_user = rpy.lstMatchUser_lstSpell.GetEnumerator())
						{
							while (iter_user.MoveNext())
							{
								var userArenaSpellInfo = iter_user.Current;
								if (userArena.iChar_PID == userArenaSpellInfo.iSpell_PID)
								{
									MatchDeckSlot_AddSpell(infoSpell, slotSpellMatchedIndex++, iSlotCost, userArenaSpellInfo);
									break;
								}
							}
						}
					}
				}
				#endregion
			}
		}

        // Runs even when lstMatchChar is empty, so the buffs are always replaced.
        SetMatchUserGuildBuffList(rpy.lstMatchUser_GuildBattleBuff);
	}

	/// <summary>
	/// Same slot layout as Recv_Rpy_Arena_Start, but entries are matched by card or spell UID
	/// instead of PID.
	/// </summary>
	public void Recv_Rpy_Friend_Arena_Start(Rpy_Friend_Arena_Start rpy)
	{
		onRecvInGameStart();

		using (var iter = rpy.lstDeckSlot.GetEnumerator())
		{
			if (iter.MoveNext())
			{
				Info_Manager info = Info_Manager.instance;
				Info_Deck infoDeck = info.Deck;
				Info_Spell infoSpell = info.Spell;
	
				int slotCardMatchedIndex = 0,	// 매칭된 배틀 카드 인덱스
					slotSpellMatchedIndex = 0;	// 매칭된 배틀 스펠 인덱스
	
				int slotIndex = 0;
				var userArena = iter.Current;

				#region 1. Add Commander
				if (userArena.byDeckSlotType == (int)Def.EDECKSLOT_TYPE.CARD)
				{
					using (var iter_user = rpy.lstMatchUser_CardList.GetEnumerator())
					{
						while (iter_user.MoveNext())
						{
							var userArenaCharInfo = iter_user.Current;
							if (userArena.lUID == userArenaCharInfo.lCard_UID)
							{
								MatchDeckSlot_AddCard(slotCardMatchedIndex++, 0, userArenaCharInfo);
								break;
							}
						}
					}
				}
				#endregion

				#region 2. Add CommanderEquiped (except 커맨더)
				while (iter.MoveNext())
				{
					userArena = iter.Current;
					int iSlotCost = infoDeck.GetDeckSlotCost(slotIndex++);
					if (userArena.byDeckSlotType == (int)Def.EDECKSLOT_TYPE.CARD)
					{
						using (var iter_user = rpy.lstMatchUser_CardList.GetEnumerator())
						{
							while (iter_user.MoveNext())
							{
								var userArenaCharInfo = iter_user.Current;
								if (userArena.lUID == userArenaCharInfo.lCard_UID)
								{
									MatchDeckSlot_AddCard(slotCardMatchedIndex++, iSlotCost, userArenaCharInfo);
									break;
								}
							}
						}
					}
					else
					{
						using (var iter_user = rpy.lstMatchUser_Spell.GetEnumerator())
						{
							while (iter_user.MoveNext())
							{
								var userArenaSpellInfo = iter_user.Current;
								if (userArena.lUID == userArenaSpellInfo.lSpell_UID)
								{
									MatchDeckSlot_AddSpell(infoSpell, slotSpellMatchedIndex++, iSlotCost, userArenaSpellInfo);
									break;
								}
							}
						}
					}
				}
				#endregion
                
			}
		}

        SetMatchUserGuildBuffList(rpy.lstMatchUser_GuildBattleBuff);
    }

	public void Recv_Rpy_SummonTraining_Start(Info_SummonTraining.MatchCharInfo matchChar)
	{
		onRecvInGameStart();

		MatchDeckSlot_AddCard(matchChar);
	}

	/// <summary>
	/// All slots are cards built from the current stage monster data. The first random PID gets
	/// cost 0, and the rest take costs from position 0 onward.
	/// </summary>
	public void Recv_Rpy_ChaosTower_Start(Rpy_ChaosTower_Start rpy)
	{
		onRecvInGameStart();

		var mat_StageMonster = MonoSingleton<StageManager>.instance.Get_CurrentStageMonster();
		Info_Deck infoDeck = Info_Manager.instance.Deck;
		using (var iter = rpy.lst_RandMonsterPID.GetEnumerator())
		{
			if (iter.MoveNext())
			{
				int slotCardIndex = 0;
				int currMonsterPID = iter.Current;
				MatchDeckSlot_AddCard(slotCardIndex++, 0, currMonsterPID, mat_StageMonster);

				int slotIndex = 0;
				while (iter.MoveNext())
				{
					currMonsterPID = iter.Current;
					int iSlotCost = infoDeck.GetDeckSlotCost(slotIndex++);
					MatchDeckSlot_AddCard(slotCardIndex++, iSlotCost, currMonsterPID, mat_StageMonster);
				}
			}
		}
	}

	public void Recv_Rpy_HeavenlyIsland_Start()
	{
		onRecvInGameStart();
	}

	public void Recv_Rpy_GuildDungeon_Start()
	{
		onRecvInGameStart();
	}

	public void Recv_InGameResult(Def.EGAME_MODE_RESULT resultType, int iBattleBonusPoint = -1)
	{
		// Always stored as a value from 0 to 255, so isNotRecvResult becomes false.
		_recvResult = (byte)resultType;
		_recvBattleBonusPoint = iBattleBonusPoint;
		Debug.LogFormat("******* Recv InGame Result: {0}, battleBonusPoint({1})", resultType, _recvBattleBonusPoint);
	}

	/// <summary>
	/// 상대 길드 버프 리스트 셋팅
	/// </summary>
	private void SetMatchUserGuildBuffList(List<SGuild_Buff> lstMatchUserGuildBuff)
	{
		// Each buff with a known PID and an attribute other than NONE adds level times
		// fAddValPerLevel divided by 100. For example, level 3 at 2.5 per level gives 0.075, and
		// level 0 gives 0. Dictionary.Add throws if two buffs give the same attribute. A null or
		// empty list leaves the dictionary null.
		if (lstMatchUserGuildBuff != null && lstMatchUserGuildBuff.Count > 0)
		{
			Info_Guild infoGuild = Info_Manager.instance.Guild;

			_dicMatchUserAttrBuff = new Dictionary<Def.E_ATTRIBUTE, float>();
			foreach(var matchUserGuildBuff in lstMatchUserGuildBuff)
			{
				Info_Guild.Master_GuildBuff masterGuildBuff;
				if (infoGuild.TryGetGuildBuff(matchUserGuildBuff.iBuffPID, out masterGuildBuff))
				{
					Def.E_ATTRIBUTE attrType = masterGuildBuff.GetAttributeBuffType();
					if (attrType != Def.E_ATTRIBUTE.NONE)
					{
                        float attrBuffVal = matchUserGuildBuff.iLevel > 0 ? (matchUserGuildBuff.iLevel * masterGuildBuff.fAddValPerLevel) / 100f : 0f;
						_dicMatchUserAttrBuff.Add(attrType, attrBuffVal);
					}
				}
			}			
		}	// of if
		else
		{
			_dicMatchUserAttrBuff = null;
		}
	}

	/// <summary>
	/// May be null when the opponent has no guild buffs or outside an arena match.
	/// </summary>
	public Dictionary<Def.E_ATTRIBUTE, float> GetMatchUserGuildBuffList()
	{
		return _dicMatchUserAttrBuff;
	}
}
