// Def_Table: the shared tuning values (Info_Def.DefVal), preloaded before login. Each group keeps the defaults its
// class declares; the chat colours (NGUI colour codes) have none and are set here.
using T = Info_Def.DefVal;

public static class DefTables
{
	public static void Write()
	{
		T.ChatColor chatColor = Tables.Row<T.ChatColor>(new
		{
			normalUser = Tables.Row<T.ChatNickColorSet>(new { myNick = "7fd2ff", otherNick = "ffffff" }),
			guildUser = Tables.Row<T.ChatNickColorSet>(new { myNick = "7fd2ff", otherNick = "8cff6b" }),
			eventUserNick = "ffd700",
			eventType = "ffa500",
			defAlarm = "ffe08a",
			warnAlarm = "ff5050",
		});

		Tables.Save("Def_Table", Tables.Row<T>(new
		{
			chatColor,
			chatDef = new T.ChatDef(),						// 50 characters, 3 s between chats
			inGameLimitTime = new T.InGameLimitTime(),		// 240 s a battle, hurry up at 20 s
			inGameSummonCost = new T.InGameSummonCost(),	// +1 mana every 4 s
			inGameEndingSlow = new T.InGameEndingSlow(),
			inGamePlayTimeScale = new T.InGamePlayTimeScale(),
			inGameBuff = new T.InGameBuff(),
			inGameSummonTraining = new T.InGameSummonTraining(),
			inGameRankStarCalcTime = new T.InGameRankStarCalcTime(),	// 3 stars within 90 s, 2 within 150 s
			recoveryCoef = new T.RecoveryCoefficient(),
		}));
	}
}
