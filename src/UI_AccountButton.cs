/*
 * Drives one account-link button and its label: SetEnable switches the button on or off and swaps
 * the label text and color to match. Every click handler first requires the current user to be a
 * guest. Only the Google handler goes further: it asks AccountManager to authenticate and, on
 * success, switches the account to the returned user type and auth object.
 */
using System;

using UnityEngine;
using AssetBundles;
using SERVICE.TID;
using SRNet;
using IXROREL.Auth;
using IXROREL;

public class UI_AccountButton : CachingMonoBehaviour
{
	[SerializeField]
	private	UIButton		_uiButton;
	[SerializeField]
	private UILabel			_uiLabel;

	protected override void OnDestroy()
	{
		_uiButton = null;
		_uiLabel = null;

		base.OnDestroy();
	}

	/// <summary>
	/// Returns false and logs an error when either serialized reference is unassigned, so SetEnable
	/// never touches a missing component.
	/// </summary>
	bool SafeCheck()
	{
		if(_uiButton == null || _uiLabel == null)
		{
			Debug.LogError("[Button] OR [Label] is Null");
			return false;
		}
		return true;
	}

	public void SetEnable( bool enable )
	{
		if( !SafeCheck() )
			return;

		//버튼 활성화
		_uiButton.isEnabled 	= enable;

		//라벨 텍스트
		string s = enable ? "UserInfo19" : "UserInfo18";

		_uiLabel.text	= MonoSingleton<Info_Manager>.instance.String.GetString(s);
		_uiLabel.color	= enable ? Color.white : Color.gray;
		
	}
	
	public void SetVisible( bool visible )
	{
		SetActive( visible );
	}


	/// <summary>
	/// Returns true only for a guest user; any other user type gets a message box with key
	/// "NetworkMsg383" and false, so linking can start only from a guest account.
	/// </summary>
	bool CheckGuestUser()
	{
		if( MonoSingleton<Info_Manager>.instance.User.sUser.GetUserType() != Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST )
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "NetworkMsg383", null );
			return false;
		}
		return true;
	}


	public void OnButtonClickFacebook()
	{
		if( !CheckGuestUser() )
			return;
	}

	public void OnButtonClickGoogle()
	{
		if( !CheckGuestUser() )
			return;

		// Runs with the authentication outcome; a failed result is only logged, while a successful
		// one hands the user type and auth object to ChangeAccount.
		System.Action<bool, Def.DEF_USER_TYPE, AuthBase> onAuthDone = delegate(bool result, Def.DEF_USER_TYPE usertype, AuthBase authbase) 
		{
			Debug.LogFormat( "[UI_UserInfoPopup] ConnectAccount_Google:: result:'{0}', usertype:'{1}', authbase:'{2}'", result, usertype, authbase ); 		
			if( result )
				MonoSingleton<AccountManager>.instance.ChangeAccount( usertype, authbase );
		};

		// The outcome is delivered to onAuthDone, which alone decides whether ChangeAccount runs.
		MonoSingleton<AccountManager>.instance.Authenticate( Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLE, false, onAuthDone );
	}

	public void OnButtonClickGameCenter()
	{
		if( !CheckGuestUser() )
			return;
	}
}
