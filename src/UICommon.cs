/*
 * Builds the localized stage or deck name for a game mode and writes it into a label with a
 * mode-dependent color. GetDeckName either sets the name directly or chooses a string key that is
 * looked up at the end. The public methods differ in where the mode and name come from: the
 * caller, the last played mode in the map info, or StageManager.
 */
using UnityEngine;

public static class UICommon
{
	/// <summary>
	/// Returns an empty string for modes not handled here. bInGame only affects ARENA, and
	/// iStagePID only affects the campaign and stage-info modes, where 0 or less means the current
	/// stage from StageManager.
	/// </summary>
	static string GetDeckName(Def.EGAME_MODE_TYPE eGameMode, bool bInGame, int iStagePID = 0)
	{
		string strDeckName = string.Empty;

		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;

		string strStageNameKey = null;
		string strStageName = null;

		switch(eGameMode)
		{
		case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
		case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
			{
				if(iStagePID > 0)
				{
					strStageNameKey = infoMgr.Map.GetStageNameKey(eGameMode, iStagePID);
				}
				else
				{
					strStageNameKey = MonoSingleton<StageManager>.instance.GetCurrentStageNameKey();
				}
			}
			break;
		case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
		case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
		case Def.EGAME_MODE_TYPE.HERO_TEST1:
		case Def.EGAME_MODE_TYPE.HERO_TEST2:
		case Def.EGAME_MODE_TYPE.HERO_TEST3:
		case Def.EGAME_MODE_TYPE.CHAOS_TOWER:
			{
				Info_Map.Master_Stage stageInfo;
				// Falls back to StageManager's current stage when no positive PID is given or the
				// map has no such stage. If that is also null, the name stays empty.
				if(iStagePID <= 0 || !infoMgr.Map.TryGetStageInfo(eGameMode, iStagePID, out stageInfo))
				{
					stageInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();
				}

				if(stageInfo != null)
				{
					string strInfoName = infoMgr.String.GetString(stageInfo.StageNameKey);
					// The localized text is used as a format string: CHAOS_TOWER fills it with the
					// chapter index, and the other modes here fill it with the stage level name.
					if(eGameMode == Def.EGAME_MODE_TYPE.CHAOS_TOWER)
					{
						strDeckName = string.Format(strInfoName, stageInfo.iChapterIndex);
					}
					else
					{
						strDeckName = string.Format(strInfoName, stageInfo.GetDailyDegeonStageLevelName());
					}
				}
			}
			break;
		case Def.EGAME_MODE_TYPE.RAID :
			{
				strDeckName = infoMgr.String.GetString("Raid_Aka1");
			}
			break;
		case Def.EGAME_MODE_TYPE.GUILD_DUNGEON :
			{
				strDeckName = MonoSingleton<Info_Manager>.instance.GuildJourney.GetCurrDungeonStageName();
			}
			break;
		case Def.EGAME_MODE_TYPE.ARENA:
			{
				// In game the key is always Arena1. Outside it, isArenaDeckAtk chooses between
				// Arena1 and Arena7.
				if(bInGame)
				{
					strStageNameKey = "Arena1";
				}
				else
				{
					if(infoMgr.Arena.isArenaDeckAtk)
						strStageNameKey = "Arena1";
					else
						strStageNameKey = "Arena7";
				}
			}
			break;
		case Def.EGAME_MODE_TYPE.FRIEND_MATCH:
			{
				strStageNameKey = "Friend16";
			}
			break;
		case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
			{
				// The formatted text is itself the key passed to GetString below, e.g. stage PID 3
				// gives SummonTraining1+ [b]3[/b]/15.
				strStageNameKey = string.Format("SummonTraining1+ [b]{0}[/b]/{1}",
					infoMgr.SummonTraining.iStagePID,
					15);
			}
			break;
		case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
			{
				string FarmTypeKr = string.Empty;
				// A farm type not listed here leaves FarmTypeKr empty, so the key is built with
				// nothing in its place.
				switch(infoMgr.Explore.GetRegFarmType())
				{
				case (int)SRNet.EFARM_TYPE.GOLD:
					FarmTypeKr = "Explore2"; // 골드 모험
					break;
				case (int)SRNet.EFARM_TYPE.EXP:
					FarmTypeKr = "Explore6"; // 경험치 모험
					break;
				case (int)SRNet.EFARM_TYPE.STAMINA:
					FarmTypeKr = "Explore7"; // 스테미나 모험
					break;
				}
				strStageNameKey = string.Format("Explore5+ [b]+{0}+[/b]", FarmTypeKr);
			}
			break;

		case Def.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
			{
				strStageNameKey = "Explore4";
			}
			break;

		case Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND:
			{
				switch(infoMgr.HeavenlyIsland.GetUserSelDifficultyType())
				{
				case Info_HeavenlyIsland.EISLAND_DIFFICULTY.EASY:
					strDeckName = infoMgr.String.GetString("DailyDungeon21");
					break;
				case Info_HeavenlyIsland.EISLAND_DIFFICULTY.NORMAL:
					strDeckName = infoMgr.String.GetString("DailyDungeon22");
					break;
				case Info_HeavenlyIsland.EISLAND_DIFFICULTY.HARD:
					strDeckName = infoMgr.String.GetString("DailyDungeon23");
					break;
				default:
					strDeckName = infoMgr.String.GetString("HeavenlyIsland1");
					break;
				}
			}
			break;
		}

		// Resolves any key chosen above. Modes that set strDeckName directly leave the key null
		// and skip this step.
		if(!string.IsNullOrEmpty(strStageNameKey))
		{
			strDeckName = infoMgr.String.GetString(strStageNameKey);

			if(strStageName != null && strStageName.Length > 0)
			{
				strDeckName = string.Format("{0}{1}", strDeckName, strStageName);
			}
		}

		return strDeckName;
	}

	/// <summary>
	/// Heroic campaign and secret summon-training stages get Color32(255, 183, 171), normal
	/// campaign gets Color32(255, 241, 119), and every other mode gets white.
	/// </summary>
	static Color GetStageNameColor(Def.EGAME_MODE_TYPE eGameMode)
	{
		Color stageNameColor;
		if(eGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
		{
			stageNameColor = new Color32(255, 183, 171, 255);
		}
		else if(eGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
		{
			stageNameColor = new Color32(255, 241, 119, 255);
		}
		else if(eGameMode == Def.EGAME_MODE_TYPE.SUMMON_TRAINING)
		{
			if(MonoSingleton<Info_Manager>.instance.SummonTraining.IsSceretStage())
			{
				stageNameColor = new Color32(255, 183, 171, 255);
			}
			else
			{
				stageNameColor = Color.white;
			}
		}
		else
		{
			stageNameColor = Color.white;
		}
		return stageNameColor;
	}

	static void SetStageNameLabel(UILabel uiLabel, string strStageName, Def.EGAME_MODE_TYPE eGameMode)
	{
		if(uiLabel == null)
			return;

		uiLabel.text = strStageName;

		// 스테이지명 레이블 색상은 난이도에 따라 고정
		uiLabel.color = GetStageNameColor (eGameMode);
	}

	public static void SetDeckName(UILabel uiLabel, Def.EGAME_MODE_TYPE eGameMode, int iStagePID = 0)
	{
		string strInGameStageName = GetDeckName(eGameMode, false, iStagePID); // 라벨에 표시되는 전투 스테이지명 (태고의 신전 1-1, 예언 등)
		SetStageNameLabel(uiLabel, strInGameStageName, eGameMode);
	}

	public static string GetInGameStageName()
	{
		Def.EGAME_MODE_TYPE eGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		// Passes bInGame as true, so ARENA always resolves to the Arena1 key here, unlike
		// SetDeckName.
		return GetDeckName(eGameMode, true);
	}

	/// <summary>
	/// Unlike SetDeckName, the text comes from StageManager; only the color depends on the last
	/// game mode.
	/// </summary>
	public static void SetInGameStageNameLabel(UILabel uiLabel)
	{
		// 스테이지명
		string strInGameStageName = MonoSingleton<StageManager>.instance.GetInGameStageName(); // 라벨에 표시되는 전투 스테이지명 (태고의 신전 1-1, 예언 등)
		Def.EGAME_MODE_TYPE eGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();

		SetStageNameLabel(uiLabel, strInGameStageName, eGameMode);
	}

	public static void SetInGameStageNameLabel(Transform trOwnerLabelStageName)
	{
		// Looks for a child named Label_StageName and does nothing when it's absent.
		Transform findLabel = trOwnerLabelStageName.FindChild("Label_StageName");
		if (findLabel != null) {
			UILabel uiLabelStageName = findLabel.gameObject.GetComponent<UILabel>();
			SetInGameStageNameLabel(uiLabelStageName);
		}
	}
}
