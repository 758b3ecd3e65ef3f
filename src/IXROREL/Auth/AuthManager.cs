/*
 * AuthBase holds a login's member id, token and raw result, plus a one-shot result callback that
 * each subclass answers through onAuthResult. AuthManager wraps init, login and logout calls with
 * logging and keeps the guest and Google ids in PlayerPrefs.
 */
using UnityEngine;

namespace IXROREL.Auth{
	abstract public class AuthBase
	{
		public delegate void	callAuthResult(AuthBase self, bool result);
		protected callAuthResult		_CallAuthResult = null;

		protected string 	_MemberID = string.Empty ;
		public string 		MemberID {
			get{
				return _MemberID;
			}
		}

		protected string 	_AuthToken = string.Empty;
		public string	AuthToken {
			get{
				return _AuthToken;
			}
		}

		protected string	_RawResult = string.Empty;
		public string RawResult
		{
			get{ 
				return _RawResult; 
			}
		}

		public virtual void	Init()
		{
		}

		public virtual void	Authenticate(callAuthResult callresult)
		{
			if(callresult == null)
			{
				Debug.LogError ("[AuthBase] callresult is null.");
			}

			// The callback is stored even when null, after the error is logged; subclasses call
			// this before starting, so the callback is in place when they report.
			_CallAuthResult = callresult;
		}

		public virtual void UnAuthenticate(callAuthResult callresult)
		{
			if(callresult == null)
			{
				Debug.LogError ("[AuthBase] callresult is null.");
			}

			_CallAuthResult = callresult;
		}

		public virtual void	onAuthResult(bool result)
		{
			if(_CallAuthResult != null)
			{
				Debug.LogFormat ("[AuthBase] Result:'{0}'",	result);
				
				// The callback is cleared after one call, so a second result without a new
				// Authenticate or UnAuthenticate only logs an error.
				_CallAuthResult(this, result);
				_CallAuthResult = null;
			}
			else
			{
				Debug.LogError ("[AuthBase] callresult is null.");
			}
		}

	}


	public class AuthManager {

		public AuthManager() {
			
		}

	    public static AuthBase	Init(AuthBase authobj)
		{
			if(authobj == null)
			{
				Debug.LogError("AuthObject is Null.");
			}
			authobj.Init();
			Debug.LogFormat("AuthManager:{0} Init.", authobj.GetType());
			return authobj;
		}

		public static void	Authenticate(AuthBase authobj, AuthBase.callAuthResult callresult)
		{
			if(authobj == null)
			{
				Debug.LogError("AuthObject is Null.");
			}
			authobj.Authenticate(callresult);
			Debug.LogFormat("AuthManager:{0} Authenticate.", authobj.GetType());
		}

		public static void	UnAuthenticate(AuthBase authobj, AuthBase.callAuthResult callresult)
		{
			if(authobj == null)
			{
				Debug.LogError("AuthObject is Null.");
			}
			authobj.UnAuthenticate(callresult);
			Debug.LogFormat("AuthManager:{0} UnAuthenticate.", authobj.GetType());
		}

		public static string GetGuestID()
		{
			string keyPrefs = "GuestID";
			string guestID = PlayerPrefs.GetString(keyPrefs, string.Empty);
			// The GUID is made on the first call and saved, so later calls return the same id
			// until PlayerPrefs is cleared.
			if (guestID == string.Empty)
			{
				guestID = System.Guid.NewGuid().ToString();
				PlayerPrefs.SetString(keyPrefs, guestID);
				PlayerPrefs.Save();
			}
			return guestID;
		}

		public static string LoadGoogleAccountID()
		{
			string keyPrefs = "GoogleId";
			// Returns an empty string when no id was saved, which AuthGooglePlus treats as having
			// no cached login.
			string googleId = PlayerPrefs.GetString(keyPrefs, string.Empty);
			return googleId;
		}

		public static void SaveGoogleAccountID(string id)
		{
			string keyPrefs = "GoogleId";
			PlayerPrefs.SetString(keyPrefs, id);
			// Saving here writes the id to disk right away instead of waiting for the application
			// to quit.
			PlayerPrefs.Save();
		}
	}
}
