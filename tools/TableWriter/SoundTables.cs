// Sound tables (Sound/*): Sound_Table maps a sound PID to a clip path under Resources/Sound; the others map the game's
// sound slots (Info_Sound enums, by value) to those PIDs. The row types are private to Info_Sound, so they are made by
// name. The clips themselves are not shipped: the engine stand-in gives a blank clip for a missing path.
using System;
using System.Collections;

public static class SoundTables
{
	static Type RowType(string name)
	{
		return Tables.Nested(typeof(Info_Sound), name);
	}

	// A table of one row type keyed by the field <keyField> of each row.
	static IDictionary Rows(string typeName, string keyField, params object[] rows)
	{
		Type type = RowType(typeName);
		IDictionary dic = Tables.Dic(typeof(int), type);
		foreach (object fields in rows)
		{
			object row = Tables.Row(type, fields);
			dic.Add((int)type.GetField(keyField).GetValue(row), row);
		}
		return dic;
	}

	public static void Write()
	{
		Tables.Save("Sound/Sound_Table", Rows("Master_SoundRaw", "pid",
			new { pid = 1, path = "BGM/bgm_login", adjVolumeRatio = 1f },
			new { pid = 2, path = "BGM/bgm_lobby", adjVolumeRatio = 1f },
			new { pid = 3, path = "BGM/bgm_adventure", adjVolumeRatio = 1f },
			new { pid = 4, path = "BGM/bgm_battle", adjVolumeRatio = 1f },
			new { pid = 5, path = "BGM/bgm_prologue", adjVolumeRatio = 1f },
			new { pid = 100, path = "UI/ui_click", adjVolumeRatio = 1f },
			new { pid = 101, path = "UI/ui_close", adjVolumeRatio = 1f },
			new { pid = 102, path = "UI/ui_popup_open", adjVolumeRatio = 0.8f },
			new { pid = 103, path = "UI/ui_popup_close", adjVolumeRatio = 0.8f },
			new { pid = 104, path = "UI/ui_toast", adjVolumeRatio = 0.8f },
			new { pid = 200, path = "FX/fx_win", adjVolumeRatio = 1f },
			new { pid = 201, path = "FX/fx_lose", adjVolumeRatio = 1f },
			new { pid = 202, path = "FX/fx_levelup", adjVolumeRatio = 1f },
			new { pid = 203, path = "FX/fx_reward", adjVolumeRatio = 1f },
			new { pid = 300, path = "FX/fx_sword_swing", adjVolumeRatio = 0.7f },
			new { pid = 301, path = "FX/fx_sword_hit", adjVolumeRatio = 0.7f },
			new { pid = 302, path = "FX/fx_bow_shoot", adjVolumeRatio = 0.7f },
			new { pid = 303, path = "FX/fx_arrow_hit", adjVolumeRatio = 0.7f }));

		// Lobby music by Info_Sound.E_BGM_LOBBY.
		Tables.Save("Sound/SoundBGMLobby_Table", Rows("Master_SoundBGM", "index",
			new { index = (int)Info_Sound.E_BGM_LOBBY.Login, pid = 1 },
			new { index = (int)Info_Sound.E_BGM_LOBBY.LobbyMain, pid = 2 },
			new { index = (int)Info_Sound.E_BGM_LOBBY.Adventure, pid = 3 },
			new { index = (int)Info_Sound.E_BGM_LOBBY.Prologue, pid = 5 },
			new { index = (int)Info_Sound.E_BGM_LOBBY.Shop, pid = 2 }));

		// Battle music by Info_Sound.E_BGM_BATTLE.
		Tables.Save("Sound/SoundBGMBattle_Table", Rows("Master_SoundBGM", "index",
			new { index = (int)Info_Sound.E_BGM_BATTLE.Ingame01, pid = 4 },
			new { index = (int)Info_Sound.E_BGM_BATTLE.Ingame02, pid = 4 },
			new { index = (int)Info_Sound.E_BGM_BATTLE.Ingame03, pid = 4 }));

		// UI sounds by Info_Sound.E_UI; localType is Info_Sound.E_UI_LOCAL_TYPE (0 kept loaded everywhere).
		Tables.Save("Sound/SoundUI_Table", Rows("Master_SoundUI", "index",
			new { index = (int)Info_Sound.E_UI.Click, pid = 100, localType = 0 },
			new { index = (int)Info_Sound.E_UI.Close, pid = 101, localType = 0 },
			new { index = (int)Info_Sound.E_UI.Back, pid = 101, localType = 0 },
			new { index = (int)Info_Sound.E_UI.PopBigOpen, pid = 102, localType = 0 },
			new { index = (int)Info_Sound.E_UI.PopBigClose, pid = 103, localType = 0 },
			new { index = (int)Info_Sound.E_UI.PopSmallOpen, pid = 102, localType = 0 },
			new { index = (int)Info_Sound.E_UI.PopSmallClose, pid = 103, localType = 0 },
			new { index = (int)Info_Sound.E_UI.ToastOpen, pid = 104, localType = 0 },
			new { index = (int)Info_Sound.E_UI.BattleReady, pid = 100, localType = 1 },
			new { index = (int)Info_Sound.E_UI.CardEquip, pid = 100, localType = 1 },
			new { index = (int)Info_Sound.E_UI.CardUnequip, pid = 101, localType = 1 }));

		// Unit sounds by Info_Sound.E_FX_UNIT (footsteps).
		Tables.Save("Sound/SoundFXUnit_Table", Rows("Master_SoundFxUnit", "index",
			new { index = (int)Info_Sound.E_FX_UNIT.FootstepNormal, pid_1 = 0, pid_2 = 0 }));

		// Other effects by Info_Sound.E_FX_ETC.
		Tables.Save("Sound/SoundFXEtc_Table", Rows("Master_SoundFxEtc", "index",
			new { index = (int)Info_Sound.E_FX_ETC.InGame_Win, pid = 200 },
			new { index = (int)Info_Sound.E_FX_ETC.InGame_Lose, pid = 201 },
			new { index = (int)Info_Sound.E_FX_ETC.Level_Up, pid = 202 },
			new { index = (int)Info_Sound.E_FX_ETC.Reward_Default, pid = 203 },
			new { index = (int)Info_Sound.E_FX_ETC.Reward_Mission, pid = 203 }));

		// Hits by Info_Sound.E_FX_BATTLE_HIT.
		Tables.Save("Sound/SoundFXBattleHit_Table", Rows("Master_SoundFxBattleHit", "index",
			new { index = (int)Info_Sound.E_FX_BATTLE_HIT.Ps_SwordMid, pid_1 = 301, pid_2 = 0 },
			new { index = (int)Info_Sound.E_FX_BATTLE_HIT.Ps_Bow, pid_1 = 303, pid_2 = 0 }));

		// Attacks by Info_Sound.E_FX_BATTLE_ATTACK.
		Tables.Save("Sound/SoundFXBattleAtk_Table", Rows("Master_SoundFxBattleAtk", "index",
			new { index = (int)Info_Sound.E_FX_BATTLE_ATTACK.SwordMid_Swing, pid_1 = 300, pid_2 = 0 },
			new { index = (int)Info_Sound.E_FX_BATTLE_ATTACK.Bow_Shoot, pid_1 = 302, pid_2 = 0 }));

		// Skill sounds by unit PID * 100 + skill number: none.
		Tables.Save("Sound/SoundFXBattleSkill_Table", Rows("Master_SoundFxBattleSkill", "index"));

		// Effect sounds by effect sound id (Skill/SkillEffectSoundPair_Table names these ids).
		Tables.Save("Sound/SoundFXBattleEffect_Table", Rows("Master_SoundFxBattleEffect", "index",
			new { index = 1, pid = 301 },
			new { index = 2, pid = 303 }));
	}
}
