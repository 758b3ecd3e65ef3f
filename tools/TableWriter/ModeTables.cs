// Tables of the game modes beyond the campaign (chaos tower, raids, sky island, guild dungeon): none of them is on
// the path, so each is written empty, a valid table that its Data_Init loads.
using System.Collections.Generic;

public static class ModeTables
{
	public static void Write()
	{
		Tables.Save("ChaosTower_Boss_Table", new List<Info_ChaosTower.TowerBossData>());

		Tables.Save("Raid/Raid_Table", new Dictionary<int, Info_Raid.RaidInfo>());
		Tables.Save("Raid/Condition_Change_Table", new Dictionary<int, Info_Raid.RaidConditionChange>());
		Tables.Save("Raid/Boss_Damage_Pattern_Table", new Dictionary<int, Info_Raid.RaidDamagePattern>());
		Tables.Save("Raid/Raid_Reward_Table", new List<Info_Raid.RaidReward>());
		Tables.Save("Raid/Raid_Guild_Reward_Table", new List<Info_Raid.RaidReward>());

		Tables.Save("HeavenlyIsland/HeavenlyIsland_Table", new Dictionary<int, Info_HeavenlyIsland.HeavenlyIslandData>());
		Tables.Save("HeavenlyIsland/HeavenlyIsland_Reward_Table", new Dictionary<int, Info_HeavenlyIsland.Island_RewardData>());
		Tables.Save("HeavenlyIsland/HeavenlyIsland_Raid_Table", new Dictionary<int, Info_Raid.RaidInfo>());

		Tables.Save("GuildDungeon/GuildDungeon_Stage_Table", new Dictionary<int, Info_GuildJourney.GuildDungeon_Stage>());
		Tables.Save("GuildDungeon/GuildDungeon_Master_Table", new Dictionary<int, Info_GuildJourney.GuildDungeon_Master>());
		Tables.Save("GuildDungeon/GuildDungeon_Raid_Table", new Dictionary<int, Info_Raid.RaidInfo>());
	}
}
