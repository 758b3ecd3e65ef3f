/*
 * Fills the member id and login result from TaiwanSDKManager, leaves the token and raw result
 * empty, and reports through the AuthBase callback; logout only logs and reports success.
 */
using UnityEngine;
using IXROREL;
using IXROREL.Auth;

namespace IXROREL.Auth
{
	public class AuthFacebook : AuthBase {

		private bool bFBResult;

		public override void Init ( ) {
		}

		public override void Authenticate(callAuthResult callresult) {
			base.Authenticate (callresult);

			FacebookLogin ( );
		}

		public override void UnAuthenticate(callAuthResult callresult) {
			base.UnAuthenticate (callresult);
			FacebookLogout ( );
		}

		//Facebook 초기화
		void onInitComplete ( ) {
		}
		//Facebook 로그인
		void FacebookLogin ( ) {

			_MemberID 	= TaiwanSDKManager.instance.UserId;
			_AuthToken	= string.Empty;
			_RawResult	= string.Empty;
			// The result reported is whatever LoginSuccess holds at this moment; no login is
			// started here.
			onAuthResult(TaiwanSDKManager.instance.LoginSuccess);
		}

		//Log Out
		void FacebookLogout ( ) {
			Debug.Log ("[Facebook.LogOut Called]");
			onAuthResult (true);
		}

		void onHideUnity(bool isGameShown) {
			Debug.LogFormat ("[Facebook.onHideUnity.isGameShown]: {0}", isGameShown);
		}
	}
}
