/*
 * Signs in through Unity's Social local user on the Game Center platform and reports the outcome
 * through the AuthBase callback that Authenticate stored.
 */
using IXROREL.Auth;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace IXROREL.Auth{
	public class AuthGameCenter : AuthBase
    {
		public override void Init()
		{
			base.Init ();
			// Lets Game Center show its own banner when an achievement completes.
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner (true);
		}
		public override void Authenticate(callAuthResult callresult)
		{
			base.Authenticate (callresult);
	        GameCenterLogin ();
	    }

	    public override void UnAuthenticate(callAuthResult callresult)
		{
			base.UnAuthenticate (callresult);
	        GameCenterLogout();
	    }

	    private void GameCenterLogin()
	    {
	        // GameCenter SignIn
			Social.localUser.Authenticate((bool success) =>
			{
				Debug.LogFormat("[iOS_GameCenter] GameCenterLogin = Result:'{0}'",success);

				if (success)
				{
					// Colons are stripped from the platform id, so "G:123" becomes the member id
					// "G123".
					_MemberID	= Social.localUser.id.Replace(":", string.Empty);
					_AuthToken	= string.Empty;
					_RawResult	= string.Empty;
					onAuthResult(success);
				}
				else
				{
					Debug.LogWarning("[iOS_GameCenter] Failed to sign in with iOS GameCenter.");
					// On failure, the false result is reported only after the player closes the
					// one-button popup.
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenOneButtonNetworkMsg ("Login17", "Popup3", ()=>{
						onAuthResult(false);
					});
				}
			});
		}

		private void GameCenterLogout()
		{
		}
	}
}
