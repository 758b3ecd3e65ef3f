/*
 * Shows a user level-up: old and new level, the new max character level, the stamina earned across
 * all levels gained, and the level's guide text when it has one. On close in the lobby it
 * refreshes the home panel and may rerun the event check.
 */
using UnityEngine;

public class UI_LevelUp_User_Popup : UI_LevelUp_Base
{	
	[SerializeField]
	private UILabel Label_UserLevel_src;
	[SerializeField]
	private UILabel Label_UserLevel_dest;
	[SerializeField]
	private UILabel Label_Stamina_dest;
	[SerializeField]
	private UILabel Label_MaxLevel_dest;    

    [SerializeField]
    private UILabel Label_Description;

    [SerializeField]
    private UILabel Label_New;
	[SerializeField]
	private Transform Sprite_Stamina_Icon;    

    [SerializeField]
    private GameObject newContentsGO;
    
    protected override void OnDestroy()
    {
		Label_UserLevel_src = null;
		Label_UserLevel_dest = null;
		Label_Stamina_dest = null;
		Label_MaxLevel_dest = null;        
        Label_Description = null;
        Label_New = null;

		Sprite_Stamina_Icon = null;
        newContentsGO = null;

        base.OnDestroy();
    }
    
    /// <summary>
    /// 레벨업 정보 세팅
    /// </summary>
    public void SetLevelUp(UserLevelData prevLevel, UserLevelData currLevel)
	{		
		// 석판 획득 갯수
		int stamina = 0;
		// Sums the bonus for each level gained, excluding the old one: going from 10 to 12 adds
		// levels 11 and 12; no gain gives 0, and levels without data add nothing.
		for (int i = prevLevel.Level+1; i <= currLevel.Level; ++i)
		{
            UserLevelData leveldata = MonoSingleton<Info_Manager>.instance.User.GetLevelInfo(i);
			if (leveldata != null)
				stamina += leveldata.LevelUp_Bonus_Stamina;			
		}
        Label_Stamina_dest.text = stamina.ToString();
		Transform isTransform = Label_Stamina_dest.transform;
		// The icon is placed left of the label by the label's width, at y 0.
		Sprite_Stamina_Icon.localPosition = new Vector3(isTransform.localPosition.x - Label_Stamina_dest.width, 0.0f);

        Label_UserLevel_src.text = prevLevel.Level.ToString();
        Label_UserLevel_dest.text = currLevel.Level.ToString();
        Label_MaxLevel_dest.text = currLevel.Max_Char_Level.ToString();

        // The guide block shows only when the guide text is not null and not empty.
        newContentsGO.SetActive(currLevel.LevelUp_Guide != null &&
                                currLevel.LevelUp_Guide.Length > 0);
        if (newContentsGO.activeSelf)
        {
            MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Description, currLevel.LevelUp_Guide);
        }

        SetActive(true);
    }

    protected override void onCloseThisContent()
    {
        // Outside the lobby, or when the home panel is not active, closing does nothing more; the
        // event check also needs no semi panel to be open.
        if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Lobby)
        {
            bool bHome = MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.HOME);
            if (bHome)
            {
                MonoSingleton<PanelManager>.instance.Home.Refresh();

                if (!MonoSingleton<PanelManager>.instance.IsActiveSemiPanel())
                {
                    MonoSingleton<EventSysManager>.instance.CheckEventState();
                }
            }
        }
    }
}
