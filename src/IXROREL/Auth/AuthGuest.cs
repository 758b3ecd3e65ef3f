/*
 * Takes the member id from TaiwanSDKManager and reports success synchronously, before logging;
 * unauthentication reports success without clearing the id.
 */
using UnityEngine;

namespace IXROREL.Auth
{
	public class AuthGuest : AuthBase {

        public override void Authenticate(callAuthResult callresult)
		{
			base.Authenticate (callresult);
            _MemberID 	= TaiwanSDKManager.instance.UserId;
            _AuthToken	= string.Empty;
			_RawResult	= string.Empty;

			// Reported inside Authenticate, so the caller's callback runs before Authenticate
			// returns.
			onAuthResult(true);

			Debug.LogFormat("[AuthGuest] deviceUID:'{0}'", _MemberID);
			Debug.Log("[AuthGuest] Authenticate Called.");
		}

		public override void UnAuthenticate(callAuthResult callresult)
		{
			base.UnAuthenticate (callresult);
			onAuthResult(true);

			Debug.Log("[AuthGuest] UnAuthenticate Called.");
		}
	}
}
