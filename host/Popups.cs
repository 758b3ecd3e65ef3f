// The popup prefabs: the message box that UI_MsgBoxManager clones for every box and toast, and the lobby popups
// UI_PopupManager loads on first use, each with the class its loader takes from it.
using System;
using UnityEngine;

public static class Popups
{
	// Prefab path → the class UI_PopupManager takes from it.
	static readonly string[,] s_Popups =
	{
		{ "Prefab/UI/Lobby/Popup/Popup_Help", "UI_Help_Popup" },
		{ "Prefab/UI/Lobby/Popup/Popup_LvPackage", "UI_BMLvPackage_Popup" },
		{ "Prefab/UI/Lobby/Popup/Popup_RecvBattleBonusPoint", "UI_RecvBattleBonusPoint_Popup" },
		{ "Prefab/UI/Lobby/Popup/Popup_Review", "UI_ReviewPopup" },
		{ "Prefab/UI/Lobby/Popup/Popup_SpecialPackage", "UI_SpecialPackage_Popup" },
		{ "Prefab/UI/Lobby/Popup/UIAdviceTooltip_Popup", "UIAdviceTooltip_Popup" },
		{ "Prefab/UI/Lobby/Popup/UICharInfo", "UI_CharInfoPopup" },
		{ "Prefab/UI/Lobby/Popup/UIClearTicketPopup", "UI_ClearTicketResultPopup" },
		{ "Prefab/UI/Lobby/Popup/UIGetCard_Popup", "UI_GetCard_Popup" },
		{ "Prefab/UI/Lobby/Popup/UIHiddenMarket_Popup", "UI_HiddenMarket_Popup" },
		{ "Prefab/UI/Lobby/Popup/UIItemEnhance_Popup", "UI_ItemEnhance_Popup" },
		{ "Prefab/UI/Lobby/Popup/UIItemInfo", "UI_ItemInfoPopup" },
		{ "Prefab/UI/Lobby/Popup/UILevelUp_Popup", "UI_LevelUp_Popup" },
		{ "Prefab/UI/Lobby/Popup/UIMatchUserInfo", "UI_MatchUserInfo" },
		{ "Prefab/UI/Lobby/Popup/UIPopup_UseDia", "UI_UseDiaPopup" },
		{ "Prefab/UI/Lobby/Popup/UIRewardInfo_Popup", "UI_RewardInfo_Popup" },
		{ "Prefab/UI/Lobby/Popup/UIRewardInfo_ST_Special_Popup", "UI_RewardInfo_SummonTrainingSpecial_Popup" },
		{ "Prefab/UI/Lobby/Popup/UIStageInfo_Popup", "UI_StageInfoPopup" },
		{ "Prefab/UI/Lobby/Popup/UIUnit_Enhance_Refund_Popup", "UI_Unit_Enhance_Refund_Popup" },
		{ "Prefab/UI/Lobby/Popup/UI_Notice_Rolling", "UI_Notice_Rolling" },
		{ "Prefab/UI/Lobby/Popup/UI_Option_Popup", "UI_SettingPopup" },
		{ "Prefab/UI/Lobby/Popup/UI_QuestCheck_Popup", "UI_QuestCheck_Popup" },
		{ "Prefab/UI/Lobby/Popup/UI_Quest_Popup", "UI_Quest_Popup" },
		{ "Prefab/UI/Lobby/Popup/UI_RealTime_Alarm_Popup", "UI_RealTimeMission" },
		{ "Prefab/UI/Popup/UI_GameQuit_Popup", "UI_GameQuit_Popup" },
		{ "Prefab/UI/Popup/UI_ServerClosed_Popupp", "UI_ServerClosed_Popup" },
	};

	public static void Register()
	{
		EngineHost.RegisterPrefab("Prefab/UI/Popup/UI_MsgBox", BuildMsgBox);
		for (int i = 0; i < s_Popups.GetLength(0); i++)
		{
			Type type = typeof(CachingMonoBehaviour).Assembly.GetType(s_Popups[i, 1]);
			if (type == null)
				continue;
			EngineHost.RegisterPrefab(s_Popups[i, 0], go =>
			{
				go.layer = Scenes.MainUILayer;
				Placeholders.Fill(go.AddComponent(type));
			});
		}
	}

	// The message box: its panels, title, content, the dark background, and the OK / Yes / No / whole-box
	// buttons (UI_MsgBox wires them when it opens).
	static void BuildMsgBox(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_MsgBox box = go.AddComponent<UI_MsgBox>();
		Placeholders.Set(box, "panel_This", go.AddComponent<UIPanel>());
		// The box's own collider (a toast turns it off so it does not block input).
		go.AddComponent<BoxCollider>();
		Placeholders.Fill(box);
	}
}
