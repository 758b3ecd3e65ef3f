/*
 * Lets code write RmiID.P_Req_* for the icon, friend and spell requests as if RmiID declared them,
 * each forwarding to the GameC2S.Common member of the same name.
 */
using Nettention.Proud;

namespace SRNet
{
	/// <summary>
	/// The request ids that NetManager_GS.Icon_Friend_Spell.cs names as RmiID.P_Req_*, read from GameC2S.Common.
	/// </summary>
	public static class RmiIDExtension
	{
		/// <summary>
		/// A static extension block: its members attach to the RmiID type itself, not to an
		/// instance, so callers reach them through the type name.
		/// </summary>
		extension(RmiID)
		{
			// Each getter reads GameC2S.Common on every access rather than holding a copy, so
			// these ids always match that class.
			public static RmiID P_Req_Icon_Change { get { return GameC2S.Common.P_Req_Icon_Change; } }
			public static RmiID P_Req_Friend_My_List { get { return GameC2S.Common.P_Req_Friend_My_List; } }
			public static RmiID P_Req_Friend_Popup_List { get { return GameC2S.Common.P_Req_Friend_Popup_List; } }
			public static RmiID P_Req_Friend_Find { get { return GameC2S.Common.P_Req_Friend_Find; } }
			public static RmiID P_Req_Friend_Soldier_Reg { get { return GameC2S.Common.P_Req_Friend_Soldier_Reg; } }
			public static RmiID P_Req_Friend_Management { get { return GameC2S.Common.P_Req_Friend_Management; } }
			public static RmiID P_Req_Friend_Stamina_Send { get { return GameC2S.Common.P_Req_Friend_Stamina_Send; } }
			public static RmiID P_Req_Friend_Stamina_Recv { get { return GameC2S.Common.P_Req_Friend_Stamina_Recv; } }
			public static RmiID P_Req_Friend_Arena_Start { get { return GameC2S.Common.P_Req_Friend_Arena_Start; } }
			public static RmiID P_Req_Spell_List { get { return GameC2S.Common.P_Req_Spell_List; } }
			public static RmiID P_Req_Spell_Inprint { get { return GameC2S.Common.P_Req_Spell_Inprint; } }
			public static RmiID P_Req_Spell_Train { get { return GameC2S.Common.P_Req_Spell_Train; } }
		}
	}
}
