/*
 * Drives the boss raid patterns for one battle. InitRaidManager reads the current map, sets the
 * static raid type and spawns one or two RaidPattern objects from a prefab as children.
 * OnBattleStart then enables the component only when the main pattern has a skill table or a
 * condition chain and a summoner boss exists. After that, Update ticks each live pattern every
 * frame. OnInGameFinished resets and destroys the patterns, and OnDestroy tears them down fully,
 * while the patterns read eRaidType, bossChar and LockRaidSkill from this singleton as they run.
 */
using UnityEngine;

public class RaidManager : MonoSingleton<RaidManager>
{
	public const int MAX_CONDITION_CHANGE = 3;

	public const int MAX_DAMAGE_PATTERN_VALUE = 10;

	public const int MAX_IMMUNE = 3;

	public const float WARNING_TIME = 3f;

	public enum PATTERN_TYPE
	{
		MAIN,
		SUB
	}

	public GameObject bossWarningEffectPref;

	private bool isRaidModeAndUsePattern;

	[HideInInspector]
	public Char bossChar;

	public GameObject RaidPatternPref;

	[HideInInspector]
	public RaidPattern mainPattern;

	[HideInInspector]
	public RaidPattern subPattern;

	private bool stopNormalSkill = true;

	public bool LockRaidSkill;

	/// <summary>
	/// Static so RaidPattern.InitPattern can read it while loading tables; only the mode branches
	/// of InitRaidManager assign it, so otherwise it keeps its last value.
	/// </summary>
	public static Info_Raid.RAID_TYPE eRaidType = Info_Raid.RAID_TYPE.AKA;

	public bool StopNormalSkill
	{
		get
		{
			return stopNormalSkill;
		}
		set
		{
			stopNormalSkill = value;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// Starts disabled, so Update does nothing until OnBattleStart turns it on.
		base.enabled = false;
	}

	protected override void OnDestroy()
	{
		if ((bool)mainPattern)
		{
			mainPattern.Destroy();
			Object.Destroy(mainPattern.gameObject);
		}
		if ((bool)subPattern)
		{
			subPattern.Destroy();
			Object.Destroy(subPattern.gameObject);
		}
		bossWarningEffectPref = null;
		base.OnDestroy();
	}

	public void OnBattleStart()
	{
		if (isRaidModeAndUsePattern)
		{
			// A main pattern with neither a table PID nor a condition PID has nothing to run, so
			// the manager stays off.
			isRaidModeAndUsePattern = mainPattern.raidTablePID > 0 || mainPattern.conditionChangePID > 0;
			if (isRaidModeAndUsePattern)
			{
				bossChar = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
				// Every pattern step dereferences bossChar, so without a summoner boss nothing is
				// ticked.
				isRaidModeAndUsePattern = bossChar != null;
			}
		}
		base.enabled = isRaidModeAndUsePattern;
	}

	public void OnGameEnd()
	{
		base.enabled = false;
	}

	public void OnInGameFinished()
	{
		isRaidModeAndUsePattern = false;
		// Clears a lock that a sub-pattern skill may have left set, so it cannot block the next
		// battle's main pattern.
		LockRaidSkill = false;
		base.enabled = false;
		if ((bool)mainPattern)
		{
			mainPattern.Reset();
			Object.Destroy(mainPattern.gameObject);
		}
		if ((bool)subPattern)
		{
			subPattern.Reset();
			Object.Destroy(subPattern.gameObject);
		}
	}

	public void InitRaidManager()
	{
		Info_Map map = MonoSingleton<Info_Manager>.instance.Map;
		// The non-short-circuit & still calls Check_RaidMode when StopNormalSkill is false; the
		// flag is true only when both are true.
		isRaidModeAndUsePattern = StopNormalSkill & map.Check_RaidMode();
		base.enabled = false;
		if (!isRaidModeAndUsePattern)
		{
			return;
		}
		if (map.Check_SameGameMode(Def.EGAME_MODE_TYPE.RAID))
		{
			eRaidType = Info_Raid.RAID_TYPE.AKA;
			CreatePattern(PATTERN_TYPE.MAIN);
		}
		else if (map.Check_SameGameMode(Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND))
		{
			eRaidType = Info_Raid.RAID_TYPE.HEAVEN;
			CreatePattern(PATTERN_TYPE.MAIN);
			CreatePattern(PATTERN_TYPE.SUB);
		}
		else if (map.Check_SameGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON))
		{
			eRaidType = Info_Raid.RAID_TYPE.GUILD_DUNGEON;
			CreatePattern(PATTERN_TYPE.MAIN);
			CreatePattern(PATTERN_TYPE.SUB);
		}
	}

	private void CreatePattern(PATTERN_TYPE eType)
	{
		// Each pattern gets its own prefab copy parented under this object, and the coroutines and
		// Invoke calls of that pattern run on that copy.
		GameObject gameObject = Object.Instantiate(RaidPatternPref);
		gameObject.transform.parent = base.transform;
		if (eType == PATTERN_TYPE.MAIN)
		{
			mainPattern = gameObject.GetComponent<RaidPattern>();
			mainPattern.InitPattern(eType);
		}
		else if (eType == PATTERN_TYPE.SUB)
		{
			subPattern = gameObject.GetComponent<RaidPattern>();
			subPattern.InitPattern(eType);
		}
	}

	private void Update()
	{
		if (base.enabled)
		{
			// Main ticks before sub within a frame, so a sub skill that takes LockRaidSkill this
			// frame only affects main-pattern checks that come later.
			if ((bool)mainPattern)
			{
				mainPattern.UpdatePattern();
			}
			if ((bool)subPattern)
			{
				subPattern.UpdatePattern();
			}
		}
	}
}
