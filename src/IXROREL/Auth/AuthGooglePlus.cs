/*
 * Signs in with Google Play Games, or reuses a Google id saved by an earlier login, and reports
 * the member id and server auth code through the AuthBase callback.
 */
using IXROREL.Auth;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace IXROREL.Auth{
	public class AuthGooglePlus : AuthBase
    {
		private const string authPassToken = "AUTH_PASS_TOKEN_PLACEHOLDER";

		private bool IsAuthentication;

		public override void Init()
		{
			var config = new PlayGamesClientConfiguration.Builder().Build();
			PlayGamesPlatform.InitializeInstance(config);
			// GooglePlayGames 활성화
			PlayGamesPlatform.Activate();
		}

		public override void Authenticate(callAuthResult callresult)
		{
			base.Authenticate (callresult);
	        GoogleLogin();
	    }

	    public override void UnAuthenticate(callAuthResult callresult)
		{
			base.UnAuthenticate (callresult);
			GoogleLogOut();
	    }

	    private void GoogleLogin()
	    {
			//get last google id 
			if (AuthManager.LoadGoogleAccountID() != string.Empty && MonoSingleton<AccountManager>.instance.ExistLastLoginAccount() &&
				MonoSingleton<Info_Manager>.instance.User.sUser.GetUserType() != Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST)
			{
				// This branch is taken when a saved Google id exists, a last-login account exists
				// and the user is not a guest; success is reported at once with the fixed pass
				// token and no Play Games call.
				_MemberID	= AuthManager.LoadGoogleAccountID();
				_AuthToken	= authPassToken;
				_RawResult	= string.Empty;
				onAuthResult(true);
			}
			else if(!IsAuthentication)
			{
				// While this flag is set, another call only logs; base.Authenticate has already
				// replaced the callback, so the pending sign-in reports to the newer caller.
				IsAuthentication = true;
				PlayGamesPlatform.Instance.Authenticate((bool success) =>
				{
					if (success)
					{
						PlayGamesPlatform.Instance.GetServerAuthCode((code, result) =>
							{
								_MemberID	= PlayGamesPlatform.Instance.GetUserId();
								// The token is the second argument of the auth code callback;
								// saving the id lets later logins take the cached branch.
								_AuthToken	= result;
								_RawResult	= string.Empty;
								AuthManager.SaveGoogleAccountID(_MemberID);
								onAuthResult(success);
							}
						);
						Debug.Log("[Google]Login successful!");
					}
					else
					{
						Debug.LogWarning("[Google]Failed to sign in with Google Play Games.");
						onAuthResult(success);
					}
					IsAuthentication = false;
				}
				);
			}
			else
			{
				Debug.Log("[Google] Is LogIn Called");
			}
		}

		//Google Logout
		private void GoogleLogOut(){
			(Social.Active as PlayGamesPlatform).SignOut();
			IsAuthentication = false;
			onAuthResult(true);
			Debug.Log("[Google] Is LogOut Called");
		}
	}
}
