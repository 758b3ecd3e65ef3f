namespace GameS2C
{
	/// <summary>
	/// Proxy.Friend_Spell_Ruin.cs writes its reply ids as GameS2C.RmiID.RmiID_P_Rpy_*. A type named RmiID in this namespace would hide
	/// Nettention.Proud.RmiID from every file here, so the ids live in GameS2C.GameS2C.RmiID: inside this namespace the
	/// qualifier GameS2C finds this class before the namespace. Each id equals its GameS2C.Common id.
	/// </summary>
	public static class GameS2C
	{
		public static class RmiID
		{
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Friend_Popup_List = Common.P_Rpy_Friend_Popup_List;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Friend_Find = Common.P_Rpy_Friend_Find;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Friend_Soldier_Reg = Common.P_Rpy_Friend_Soldier_Reg;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Friend_Management = Common.P_Rpy_Friend_Management;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Friend_Stamina_Send = Common.P_Rpy_Friend_Stamina_Send;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Friend_Stamina_Recv = Common.P_Rpy_Friend_Stamina_Recv;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Friend_Arena_Start = Common.P_Rpy_Friend_Arena_Start;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Spell_List = Common.P_Rpy_Spell_List;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Spell_Inprint = Common.P_Rpy_Spell_Inprint;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Spell_Train = Common.P_Rpy_Spell_Train;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Spell_Evolution = Common.P_Rpy_Spell_Evolution;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Spell_Enhance = Common.P_Rpy_Spell_Enhance;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Explore_Farm_Invite = Common.P_Rpy_Explore_Farm_Invite;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Explore_Invite_List = Common.P_Rpy_Explore_Invite_List;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Explore_Farm_Lookup = Common.P_Rpy_Explore_Farm_Lookup;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Ruin_My_Info = Common.P_Rpy_Ruin_My_Info;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Ruin_Attack_Start = Common.P_Rpy_Ruin_Attack_Start;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Ruin_Attack_Finish = Common.P_Rpy_Ruin_Attack_Finish;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Ruin_Reward = Common.P_Rpy_Ruin_Reward;
			public const Nettention.Proud.RmiID RmiID_P_Rpy_Guild_Create = Common.P_Rpy_Guild_Create;
		}
	}
}
