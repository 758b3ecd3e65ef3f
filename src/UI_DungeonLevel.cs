/*
 * Shows a level-select popup for one game mode. Init caches eight child buttons named Level1 to
 * Level8 under "Level", then stores the mode and base stage PID and fills the labels. Only the
 * first five buttons map to stages, at base PID plus index; the other three show a fixed string
 * and keep their requirement marker on. A click takes the level number from the last character of
 * the button name. OpenDungeon opens the stage info popup only when the player's level is high
 * enough and the remaining clear count is at least one.
 */
using SRDebugUtil;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_DungeonLevel : MonoBehaviour
{
	private Transform trans_This;

	private int StagePID;

	private Def.EGAME_MODE_TYPE _eGameMode;

	/// <summary>
	/// Button count; names must stay single-digit because clicks read only the last character.
	/// </summary>
	private int iMAX_BUTTON = 8;

	private List<Transform> lstButtonList = new List<Transform>();

	private void OnDestroy()
	{
		trans_This = null;
		Util.ListDeleteAll(lstButtonList);
	}

	private void SetTrans()
	{
		trans_This = base.transform;
		Transform transform = trans_This.FindChild("Level");
		// Each Init call appends another set. RefreshInfo reads only the first iMAX_BUTTON
		// entries.
		for (int i = 0; i < iMAX_BUTTON; i++)
		{
			lstButtonList.Add(transform.FindChild($"Level{i + 1}"));
		}
	}

	public void Init(byte byGameMode, int stagePID)
	{
		SetTrans();
		StagePID = stagePID;
		_eGameMode = (Def.EGAME_MODE_TYPE)byGameMode;
		RefreshInfo();
	}

	public void RefreshInfo()
	{
		UILabel label = trans_This.FindChild("Label_RemainEnter").GetComponent<UILabel>();
		// Remaining clears for this mode, the same count that OpenDungeon checks before opening.
		label.text = MonoSingleton<Info_Manager>.instance.Map.GetStageWeekdayClearCount(_eGameMode).ToString();
		for (int i = 0; i < iMAX_BUTTON; i++)
		{
			UILabel component = lstButtonList[i].FindChild("Label_Require").GetComponent<UILabel>();
			GameObject gameObject = lstButtonList[i].FindChild("Sprite_Require").gameObject;
			// Indices 0–4 map to stages StagePID+0 to StagePID+4.
			if (i < 5)
			{
				int byRequire_Level = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_eGameMode, StagePID + i).byRequire_Level;
				int level = MonoSingleton<Info_Manager>.instance.User.GetLevel(MonoSingleton<Info_Manager>.instance.User.sUser.Exp);
				string @string = MonoSingleton<Info_Manager>.instance.String.GetString("Unit16");
				component.text = $"{@string} {byRequire_Level}";
				// The require sprite marks a level the player can't enter yet.
				if (level < byRequire_Level)
				{
					gameObject.SetActive(true);
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
			else
			{
				MonoSingleton<Info_Manager>.instance.String.SetLabel(component, "Info13");
				gameObject.SetActive(true);
			}
		}
	}

	public void OnClickLevelButton(GameObject _gLevelButton)
	{
		// "Level3" gives 3, so the opened stage is StagePID+2. Values 6–8 only toast the fixed
		// message.
		byte b = Convert.ToByte(_gLevelButton.name[_gLevelButton.name.Length - 1].ToString());
		if (b < 6)
		{
			OpenDungeon(StagePID + (b - 1));
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Info13", 0.5f, null);
		}
	}

	public void OpenDungeon(int intputPID)
	{
		Info_Map.Master_Stage tempStageInfo = null;
		MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(_eGameMode, intputPID, out tempStageInfo);
		int byRequire_Level = tempStageInfo.byRequire_Level;
		int level = MonoSingleton<Info_Manager>.instance.User.GetLevel(MonoSingleton<Info_Manager>.instance.User.sUser.Exp);
		int stageWeekdayClearCount = MonoSingleton<Info_Manager>.instance.Map.GetStageWeekdayClearCount(_eGameMode);
		// If the level is too low, nothing happens. If it is high enough but no clears remain, a
		// toast is shown instead of the popup.
		if (level >= byRequire_Level)
		{
			if (stageWeekdayClearCount < 1)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast26", 0.5f, null);
			}
			else
			{
				MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.OpenStageInfoPopup(intputPID, _eGameMode);
			}
		}
	}

	public void OnCloseLevelPopup()
	{
		trans_This.gameObject.SetActive(false);
	}

	public bool IsActive()
	{
		return base.gameObject.activeSelf;
	}

	public void SetActive(bool bactive)
	{
		base.gameObject.SetActive(bactive);
	}
}
