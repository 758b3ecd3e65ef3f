/*
 * One opponent slot in the arena panel. SetMatchUserData stores the slot number and index, then
 * either hides the data widgets, for index -1, or fills them from the arena match list for that
 * slot. After that it copies the match record into SmatchInfo. The details popup and the fight
 * button use that stored copy. OnFight needs a valid opponent and at least one remaining arena
 * count before it registers the opponent and opens deck setup.
 */
using UnityEngine;
using System.Collections.Generic;

using SRNet;

public class UI_ArenaUser : CachingMonoBehaviour
{
	[SerializeField]	UITexture _Tex_Icon;
	[SerializeField]	UITexture _Tex_Frame;

	[SerializeField]
	UISprite Sprite_Rank;
	[SerializeField]
	UI_ArenaRank _ArenaRank;
	[SerializeField]
	UIButton Button_Char;
	[SerializeField]
	UIButton Button_Fight;
	[SerializeField]
	UILabel Label_UserName;
	[SerializeField]
	UILabel Label_Rank;
	[SerializeField]
	UILabel Label_BattlePower;
	[SerializeField]
	UILabel Label_Point;

	/// <summary>
	/// Together with iIndex, this locates the opponent in the arena info. An index of -1 marks an
	/// empty slot.
	/// </summary>
	byte bySlotNum;
	int iIndex;

	Info_Arena.SMatch		SmatchInfo;

	UI_ArenaManager script_Arena;

	public void SetMatchUserData(byte slotNum, int index)
	{
		SetActive(true);
		bySlotNum = slotNum;
		iIndex = index;

		if (script_Arena == null)
			script_Arena = MonoSingleton<PanelManager>.instance.Arena;

		if (iIndex == -1)
		{
			// 빈값이면..
			SetDataActive(false);
		}
		else
		{
			SetDataActive(true);
			SetData();
		}

		// Runs for empty slots too, so SmatchInfo always reflects the latest call.
		MonoSingleton<Info_Manager>.instance.Arena.GetMatchUserData(bySlotNum, iIndex, out SmatchInfo);
	}

	protected override void OnDestroy()
	{
		_Tex_Icon = null;
		_Tex_Frame = null;
		Sprite_Rank = null;
		_ArenaRank = null;
		Button_Char = null;
		Button_Fight = null;
		Label_UserName = null;
		Label_Rank = null;
		Label_BattlePower = null;
		Label_Point = null;
		script_Arena = null;

		// Clears the opponent's character list held in the stored match record.
		Util.ListDeleteAll<SArenaMatchChar>(SmatchInfo.sMatchUser.lstMatchChar);

		base.OnDestroy();
	}

	public void SetData()
	{
		Info_Manager info = MonoSingleton<Info_Manager>.instance;
		List<SArenaMatchUser>  matchUserDatas = info.Arena.GetArenaMatchUserList(bySlotNum);

		// With no list for this slot number, the widgets keep their previous values.
		if (matchUserDatas == null)
			return;

		// iIndex must be a valid position in this slot's list. SetMatchUserData skips this path
		// for -1.
		SArenaMatchUser userInfo = matchUserDatas[iIndex];
		IconUtil.SetCharIcon(_Tex_Icon, userInfo.iCharIconPID, false);
		IconUtil.SetItemIcon(_Tex_Frame, null, userInfo.iFrameIconPID);
		Label_UserName.text = userInfo.strName;
		Label_Rank.text = Util.ConvNumberToStringWithComma(userInfo.lArenaPoint);
		Label_BattlePower.text = Util.ConvNumberToStringWithComma(userInfo.iBattle_Power);

		info.Reward.SetTearImg(Sprite_Rank, userInfo.byArenaTear );
		Label_Point.text = Util.ConvNumberToStringWithComma(userInfo.iAddPossible_ArenaPoint);
		_ArenaRank.SetRank(userInfo.byArenaTear);
	}

	void SetDataActive(bool bOn)
	{
		Button_Char.SetActive(bOn);
		Button_Fight.SetActive(bOn);
		Label_UserName.SetActive(bOn);
		Label_Rank.SetActive(bOn);
		Label_BattlePower.SetActive(bOn);

		_ArenaRank.SetActive(bOn);
	}

	public void OnUserData()
	{
		if (iIndex == -1)
			return;

		MonoSingleton<UI_PopupManager>.instance.Popup_MatchUser.SetPopup(ref SmatchInfo.sMatchUser );
	}

	public void OnFight()
	{
		// The toast appears only when both the UID is zero or below and the slot is empty.
		if (SmatchInfo.sMatchUser.lUser_UID <= 0 && iIndex == -1)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast73");
			return;
		}

		Info_Arena info = MonoSingleton<Info_Manager>.instance.Arena;

		// With no arena count left, the fight is refused before the opponent is registered.
		if (info.ArenaCount <= 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg125");
			return;
		}

		info.SetMatchUserData(ref SmatchInfo.sMatchUser);

		Def.EGAME_MODE_TYPE eMode = Def.EGAME_MODE_TYPE.ARENA;
		int unknownSide = 101;

		MonoSingleton<PanelManager>.instance.OpenDeckSetting(eMode, unknownSide);
	}
	
}
