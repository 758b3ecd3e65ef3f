namespace SRNet
{
	/// <summary>
	/// Ids and result codes of the mission, stage, VIP, clear ticket, navigation and record requests. A result is
	/// FLAG.SUCCESS (1), a common error in [NetWork_Flag.COMMON_BASE, COMMON_END) = 100..118, or one of the
	/// NetWork_Flag_* codes; those never share a value, since some switches mix two of the sets.
	/// </summary>
	public static class SRRmi
	{
		public enum c2s
		{
			RPC_Req_Explore_Atk_Finish = 5039,
			RPC_Req_MissionList = 5040,
			RPC_Req_MissionComplete = 5041,
			RPC_Req_WeekDay_Dungeon_Info = 5042,
			RPC_Req_Stage = 5043,
			RPC_Req_VIP = 5044,
			RPC_Req_ClearTicket = 5045,
			RPC_Req_Navigation_Comp = 5046,
			RPC_Req_App_Quit = 5047,
			RPC_Req_Arena_Record = 5048,
			RPC_Req_Icon_List = 5049,
		}

		public enum FLAG : byte
		{
			SUCCESS = 1,
		}

		public enum NetWork_Flag : byte
		{
			COMMON_BASE = 100,
			COMMON_END = 119,
		}

		public enum NetWork_Flag_Mission : byte
		{
			FAIL = 0,
			WRONG_MISSION_TYPE = 2,
			WRONG_START_DATE = 3,
			WRONG_END_DATE = 4,
			WRONG_REWARD_TYPE = 5,
			WRONG_REWARD_VALUE = 6,
		}

		public enum NetWork_Flag_Trade : byte
		{
			REJECT_ALREADY_CLEAR = 7,
		}

		public enum NetWork_Flag_WeekDay_Dungeon : byte
		{
			FAIL = 0,
			WRONG_USER_PID = 8,
		}

		public enum NetWork_Flag_Stage : byte
		{
			FAIL = 0,
		}

		public enum NetWork_Flag_VIP : byte
		{
			FAIL = 0,
			NOT_ENOUGH_USER_STAMINA = 9,
			NOT_ENOUGH_USER_SKILLPOINT = 10,
			NOT_ENOUGH_DIA = 11,
			NOT_ENOUGH_VALUE = 12,
			WRONG_VIP_TYPE = 13,
			IS_WRONG_ACCESS = 14,
			REJECT_BUY_CLEARTICKET_DAY = 15,
			REJECT_BUY_STAMINA_DAY = 16,
			NOT_ENOUGH_VIP_LEVEL = 17,
			NOT_ENOUGH_DIA_KEY = 18,
			NOT_ENOUGH_VALUE_ARENA_COINITEM = 19,
		}

		public enum NetWork_Flag_ClearTicket : byte
		{
			FAIL = 0,
			NOT_ENOUGH_USER_STAMINA = 20,
			NOT_ENOUGH_ITEM = 21,
			NOT_ENOUGH_ENERGY_COUNT = 22,
			IS_WRONG_ACCESS = 23,
			REJECT_ALREADY_CLEAR = 24,
		}

		public enum NetWork_Flag_Raid : byte
		{
			NO_CLEAR_TIME = 25,
		}

		public enum NetWork_Flag_Navigation : byte
		{
			FAIL = 0,
			DONE_ALREADY = 26,
		}

		public enum NetWork_Flag_AppQuit : byte
		{
			FAIL = 0,
		}

		public enum NetWork_Flag_ArenaRecord : byte
		{
			FAIL = 0,
		}

		// The VIP purchase kinds, numbered as Info_VIP.EVIP_TYPE (the senders pass those numbers).
		public enum VIP : byte
		{
			BUY_STAMINA = 0,
			RESET_HEROMODE_TRY = 1,
			BUY_SKILLPOINT_UP = 2,
			RESET_ARENAMODE_TRY = 3,
			BUY_CLEARTICKET = 6,
			OPEN_MARKET_HIDDEN = 7,
			OPEN_MARKETR_BLACK = 8,
			RESET_RAID_TRY = 17,
			RESET_ARENA_WAIT = 18,
		}
	}
}
