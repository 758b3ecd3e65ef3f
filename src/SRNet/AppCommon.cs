/*
 * Holds process-wide connection constants: a session GUID and a port for each server the client
 * talks to (game, chat, load balance, channel, account), plus a login version number. Each port is
 * copied from the DefAddr singleton in a static field initializer, so the values are fixed once
 * AppCommon is first used.
 */
using Nettention.Proud;
using System;
using UnityEngine;

namespace SRNet
{
    public class AppCommon
    {
		public static Nettention.Proud.Guid m_Version = new Nettention.Proud.Guid("{0x3ae33249,0xecc6,0x4980,{0xbc,0x5d,0x7b,0xa,0x99,0x9c,0x7,0x39}}");	//Session GUID
		/// <summary>
		/// Static initializers run in textual order on first use of AppCommon, so the DefAddr
		/// instance must be ready by then. Each int is copied once, so a later change to a DefAddr
		/// port does not show up here.
		/// </summary>
		public static int m_serverPort = Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT;
		public static Nettention.Proud.Guid m_Version_CS = new Nettention.Proud.Guid("{0xe9e62585,0x9de1,0x4d33,{0xac,0x7f,0x13,0x38,0x64,0x1f,0xef,0x5c}}");	//Session GUID
		public static int m_serverPort_CS = Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT;
		public static Nettention.Proud.Guid m_Version_LS = new Nettention.Proud.Guid("{0xe5e43957,0x3de2,0x7d23,{0xcc,0x8f,0x14,0x39,0x66,0x2f,0xec,0x8c}}");	//Session GUID
		public static int m_serverPort_LS = Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT;
		public static Nettention.Proud.Guid m_Version_CHS = new Nettention.Proud.Guid("{0x1de42398,0x44c4,0x3592,{0xcd,0x2e,0x2c,0xb1,0xd8,0x76,0x91,0x49}}");	//Session GUID
		public static int m_serverPort_CHS = Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_PORT;
		public static Nettention.Proud.Guid m_Version_AS = new Nettention.Proud.Guid("{0x1de42398,0x44c4,0x3500,{0xc1,0x23,0x2c,0xb2,0xd8,0x76,0x91,0x49}}"); //Session GUID
		public static int m_serverPort_AS = Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_PORT;
		public static int iLoginVersion = 1;
	}
}
