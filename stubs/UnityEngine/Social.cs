// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the default platform is local and signs in nobody
// (Authenticate answers false).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	public class Local : ISocialPlatform
	{
		sealed class LocalUser : ILocalUser
		{
			public string id { get { return ""; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}

		readonly ILocalUser m_User = new LocalUser();

		public ILocalUser localUser { get { return m_User; } }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : Local
	{
		/// <summary>
		/// Does nothing here; on Unity's Game Center platform this sets whether the banner is
		/// shown.
		/// </summary>
		public static void ShowDefaultAchievementCompletionBanner(bool value) { }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static SocialPlatforms.ISocialPlatform s_Active;

		public static SocialPlatforms.ISocialPlatform Active
		{
			get { if (s_Active == null) s_Active = new SocialPlatforms.Local(); return s_Active; }
			set { s_Active = value; }
		}
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
	}
}
