/*
 * Runs the guild creation panel. It shows the fixed diamond and gold costs and keeps the typed
 * name in strResult through OnChange. OnCreate checks that name, then asks for a diamond
 * confirmation whose callback sends the create request.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class UI_Guild_Create : CachingMonoBehaviour
{
	//UI
	#region
	[SerializeField] UILabel Label_GuildName;
	[SerializeField] UILabel Label_CostGold;
	[SerializeField] UILabel Label_CostDia;
	[SerializeField] UIInput Input_GuildName;


	#endregion

	string strResult = string.Empty;

	#region MonoBehaviour
	protected override void OnDestroy()
	{
		Label_GuildName = null;
		Label_CostDia = null;
		Label_CostGold = null;
		Input_GuildName = null;
		strResult = null;

		base.OnDestroy();
	}
	void Start()
	{
	}
#endregion

	public void OpenGuildCreateTab()
	{
		Input_GuildName.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString("Guild10");
		Util.SetLabelTextAsSortOfMoney(Label_CostDia, 200);
		Util.SetLabelTextAsSortOfMoney(Label_CostGold, 100000);
		SetActive(true);
	}

	public void ClearInputLabel(UILabel _InputLabel)
	{
		_InputLabel.text = string.Empty;
	}

	public void OnChange()
	{
		strResult = Input_GuildName.label.text;
	}
	
	public void OnCreate()
	{
		// An empty name, or one equal to the placeholder set in OpenGuildCreateTab, is rejected,
		// so submitting without typing stops here.
		if (strResult == string.Empty || strResult == MonoSingleton<Info_Manager>.instance.String.GetString("Guild10"))
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast61", 0.5f);
			return;
		}
		if (MonoSingleton<Info_Manager>.instance.String.IsContainedForbiddenWord_Char(strResult))
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("SummonerSelect4", 0.5f);
			return;
		}

		// Any single listed symbol, any whitespace or a double quote makes the name fail; for
		// example "my guild" fails on its space.
		string regularString = "[~!@\\#$%<>^&*\\()\\-=+_\\’]|\\s|\"";
		Regex check = new Regex(regularString);

		bool isTrue = check.IsMatch(strResult);
		string strStringKey = string.Empty;

		if (isTrue)
			strStringKey = "SummonerSelect10";
		else
		{
			// A name over 14 characters is rejected, so 14 passes and 15 fails; Length counts
			// UTF-16 code units.
			if (14 < strResult.Length || strResult == string.Empty)
				strStringKey = "SummonerSelect5";
		}

		if (strStringKey != string.Empty)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MonoSingleton<Info_Manager>.instance.String.GetString(strStringKey));
			return;
		}

		Info_Manager userInfo = MonoSingleton<Info_Manager>.instance;

		// Checks run in order and only the first failure acts. Under 200 diamonds opens the
		// diamond purchase, otherwise under 100000 gold opens the gold purchase, matching the
		// costs shown in OpenGuildCreateTab.
		if (200 > userInfo.User.sUser.Dia)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(null);
		}
		else if (100000 > userInfo.User.sUser.Gold)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(null);
		}
		else if (14 < strResult.Length)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, userInfo.String.GetString("SummonerSelect5"));
		}
		else if(userInfo.String.IsContainedForbiddenWord_Char(Label_GuildName.text))
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg334", 0.5f);
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.OpenQuestMsgBoxUseDiaContents(200, () =>
			{
				Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_Create(Label_GuildName.text);
			});
		}
	}
}
