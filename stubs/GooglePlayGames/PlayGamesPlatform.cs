// Stand-in for the Google Play Games plugin: a social platform that signs in nobody. Authenticate answers false,
// reports answer false, the server auth code is empty, and Activate makes it Unity's active social platform.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes
	{
		SignInRequired,
	}
}

namespace GooglePlayGames
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		sealed class LocalUser : ILocalUser
		{
			public string userName { get { return ""; } }
			public string id { get { return ""; } }
			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				if (callback != null)
					callback(false);
			}
		}

		static PlayGamesPlatform sInstance;

		readonly ILocalUser mLocalUser = new LocalUser();
		PlayGamesClientConfiguration mConfiguration;

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (sInstance == null)
					sInstance = new PlayGamesPlatform(new PlayGamesClientConfiguration());
				return sInstance;
			}
		}

		PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			mConfiguration = configuration;
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			sInstance = new PlayGamesPlatform(configuration);
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return mLocalUser; } }

		public void Authenticate(Action<bool> callback)
		{
			mLocalUser.Authenticate(callback);
		}

		public void SignOut()
		{
		}

		public string GetUserId()
		{
			return mLocalUser.id;
		}

		// Nobody is signed in, so there is no code.
		public void GetServerAuthCode(Action<CommonStatusCodes, string> callback)
		{
			if (callback != null)
				callback(CommonStatusCodes.SignInRequired, string.Empty);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("[PlayGames] Not signed in: no achievements to show.");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("[PlayGames] Not signed in: no leaderboard to show.");
		}
	}
}
