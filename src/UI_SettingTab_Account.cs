/*
 * Account settings tab. At Awake it hides the logout button when the user's bIsCBT flag is set. On
 * each tab open it chooses which account buttons are shown and enabled, based on that flag and the
 * user's type. Logout hands off to GameManager.AppLogOut.
 */
using UnityEngine;

public class UI_SettingTab_Account : UI_SettingTab
{
	/// <summary>
	/// Serialized so its label and sprite references can be assigned in the inspector; Release
	/// drops them on destroy.
	/// </summary>
	[System.Serializable]
	private struct AccountInfo
	{
		[SerializeField]
		private UILabel Label_UserKey;

		[SerializeField]
		private UILabel Label_UserName;

		[SerializeField]
		private UISprite Sprite_AccountIcon;

		public void Release()
		{
			Label_UserKey = null;
			Label_UserName = null;
			Sprite_AccountIcon = null;
		}
	}

	[SerializeField]
	private AccountInfo _accountInfo;

	[SerializeField]
	private UI_AccountButton Button_Facebook;

	[SerializeField]
	private UI_AccountButton Button_Google;

	[SerializeField]
	private UI_AccountButton Button_GameCenter;

	[SerializeField]
	private UIButton Button_Logout;

	private void Awake()
	{
		bool value = true;
		if (MonoSingleton<Info_Manager>.instance.User.bIsCBT)
		{
			value = false;
		}
		Button_Logout.SetActive(value);
	}

	protected override void OnDestroy()
	{
		_accountInfo.Release();
		Button_Facebook = null;
		Button_Google = null;
		Button_GameCenter = null;
		Button_Logout = null;
		base.OnDestroy();
	}

	protected override void onOpenTab()
	{
		SetButtonState();
	}

	public void SetButtonState()
	{
		// With bIsCBT set, all three account buttons are hidden and the user type is not read.
		if (MonoSingleton<Info_Manager>.instance.User.bIsCBT)
		{
			Button_Google.SetVisible(visible: false);
			Button_Facebook.SetVisible(visible: false);
			Button_GameCenter.SetVisible(visible: false);
			return;
		}
		Def.DEF_USER_TYPE userType = MonoSingleton<Info_Manager>.instance.User.sUser.GetUserType();
		// For a user type that has its own button, that button is shown disabled. The first case
		// also shows the second-declared button enabled. The guest case shows only that second
		// button, enabled, and any other type shows it disabled. The third button appears only for
		// its own type.
		switch (userType)
		{
		case Def.DEF_USER_TYPE.DEF_USER_TYPE_FACEBOOK:
			Button_Facebook.SetVisible(visible: true);
			Button_Facebook.SetEnable(enable: false);
			Button_Google.SetVisible(visible: true);
			Button_Google.SetEnable(enable: true);
			Button_GameCenter.SetVisible(visible: false);
			break;
		case Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS:
			Button_Google.SetVisible(visible: true);
			Button_Google.SetEnable(enable: false);
			Button_Facebook.SetVisible(visible: false);
			Button_GameCenter.SetVisible(visible: false);
			break;
		case Def.DEF_USER_TYPE.DEF_USER_TYPE_GAMECENTER:
			Button_GameCenter.SetVisible(visible: true);
			Button_GameCenter.SetEnable(enable: false);
			Button_Facebook.SetVisible(visible: false);
			Button_Google.SetVisible(visible: false);
			break;
		case Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST:
			Button_Facebook.SetVisible(visible: false);
			Button_Google.SetVisible(visible: true);
			Button_Google.SetEnable(enable: true);
			Button_GameCenter.SetVisible(visible: false);
			break;
		default:
			Button_Facebook.SetVisible(visible: false);
			Button_Google.SetVisible(visible: true);
			Button_Google.SetEnable(enable: false);
			Button_GameCenter.SetVisible(visible: false);
			break;
		}
	}

	public void OnButtonClickLogOut()
	{
		GameManager.AppLogOut();
	}
}
