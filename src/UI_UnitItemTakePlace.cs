/*
 * Scroll cell showing a stage where a unit item can be obtained, with the boss icon, element and
 * stage name. SetData looks up the stage and colors the cell white when it is cleared, grey
 * otherwise. Clearing the stored stage PID to zero marks the stage locked. onClicked then either
 * shows a locked message or opens the adventure entry panel.
 */
using UnityEngine;

public class UI_UnitItemTakePlace : UIScrollCell
{
	private UILabel Label_Place;
	private UITexture Tex_Char;
	private UISprite Sprite_Element;
	private Def.EGAME_MODE_TYPE _eGameMode;
	int _iStagePID;
	
	protected override void onInit()
	{
		// Expects a Background child holding Label and Boss, with Tex_Char and Sprite_Element
		// under Boss; a missing child leaves a null that throws on the next lookup.
		Transform bg = cachingTR.FindChild("Background");
		Label_Place = bg.FindChild("Label").GetComponent<UILabel>();
		Transform boss = bg.FindChild("Boss");
		Tex_Char  = boss.FindChild("Tex_Char").GetComponent<UITexture>();
		Sprite_Element  = boss.FindChild("Sprite_Element").GetComponent<UISprite>();
	}

	protected override void OnDestroy()
	{
		Label_Place = null;
		Tex_Char = null;
		Sprite_Element = null;

		base.OnDestroy();
	}

	public void SetData(Def.EGAME_MODE_TYPE gameMode, int stagePID)
	{
		_eGameMode = gameMode;
		_iStagePID = stagePID;
		Info_Map.Master_Stage temp = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_eGameMode, _iStagePID);
	
		IconUtil.SetCharIconAndAttr(Tex_Char, temp.iBossPID, Sprite_Element);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Place, temp.StageNameKey);
		
		bool bIsClear = false;
		// Normal mode checks the normal clear table; every other mode uses the hero clear table.
		if (_eGameMode == Def.EGAME_MODE_TYPE.S_MODE_NOMAL)
		{
			bIsClear = MonoSingleton<Info_Manager>.instance.Map.dicStageNomalClear.ContainsKey(_iStagePID);
		}
		else
		{
			bIsClear = MonoSingleton<Info_Manager>.instance.Map.dicStageHeroClear.ContainsKey(_iStagePID);
		}

		if (bIsClear)
		{
			Tex_Char.color = Color.white;
			Sprite_Element.color = Color.white;
			Label_Place.color = Color.white;
		}
		else
		{		// 미개방 시
			// Zero doubles as the locked marker tested in onClicked, so an uncleared stage's PID
			// is dropped after its display data is loaded.
			_iStagePID = 0;
			Color ColSilhouette = new Color(0.5f, 0.5f, 0.5f);
			Tex_Char.color = ColSilhouette;
			Sprite_Element.color = ColSilhouette;
			Label_Place.color = ColSilhouette;
		}
	}

	protected override void onClicked()
	{
		if(_iStagePID == 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "Toast14");
		}
		else
		{
			if (_eGameMode == Def.EGAME_MODE_TYPE.S_MODE_NOMAL)
			{
				MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
			}
			else
			{
				MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
			}
	
			//
			MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER);
			// The adventure panel is opened before SetAdventure receives the stored game mode.
			UI_Adventure_Manager.SetAdventure(_eGameMode);
		}
	}
}
