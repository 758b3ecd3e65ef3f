/*
 * Adds a total damage popup that the result manager can open. Panel_ResultCreator picks a result
 * panel type, tutorial first and then by game mode, and loads that prefab when it is constructed.
 * CreateResultPanel instantiates the prefab under a parent, matches its depth to the parent panel
 * and leaves it inactive until Panel_Result.Open.
 */
using UnityEngine;
using SRNet;
using CodeStage.AntiCheat.ObscuredTypes;

// 전체 대미지가 있는 인게임 결과에 사용
public class Panel_Result_WithTotalDamage : Panel_Result
{
    public override UI_InGameUI_TotalDamage GetTotalDamagePopup()
    {
        // Each call loads the prefab and adds a new child under this panel; nothing here reuses an
        // earlier popup.
        UnityEngine.GameObject prefab = (UnityEngine.GameObject)SR_Global.Resource_Load_Prefab("Prefab/UI/InGame/Popup_ResultTotalDamage");
        UnityEngine.GameObject go = NGUITools.AddChild(cachingGO, prefab);

        return go.GetComponent<UI_InGameUI_TotalDamage>();
    }

    public void OnClickTotalDamage()
    {
        MonoSingleton<ResultManager>.instance.OpenTotalDamagePopup();
    }
}

public abstract class Panel_ResultCreator
{
    private UnityEngine.GameObject _prefabResult;

    protected abstract Panel_Result getResultPanel(UnityEngine.GameObject goPanel);

    public Panel_ResultCreator(string filename)
    {
        string prefab = string.Format("Prefab/UI/InGame/Panel/{0}", filename);
        _prefabResult = (UnityEngine.GameObject)SR_Global.Resource_Load_Prefab(prefab);
    }

    /// <summary>
    /// The tutorial check comes before the mode checks, so a tutorial stage always gets the
    /// tutorial panel; modes that are not matched fall back to the default panel.
    /// </summary>
    public static Panel_ResultCreator Create()
    {
        Panel_ResultCreator rc = null;

        Info_Map instMap = MonoSingleton<Info_Manager>.instance.Map;
        if (Info_NavigationData.IsTutorialStage)
        {
            rc = new Panel_ResultCreatorT<Panel_TutorialResult>("Panel_TutorialResult");
        }
        else if(instMap.Check_SameGameMode(Def.EGAME_MODE_TYPE.ARENA))
        {
            rc = new Panel_ResultCreatorT<Panel_ArenaResult>("Panel_ArenaResult");
        }
        else if (instMap.Check_SameGameMode(Def.EGAME_MODE_TYPE.RAID))
        {
            rc = new Panel_ResultCreatorT<Panel_RaidResult>("Panel_RaidResult");
        }
        else if (instMap.Check_SameGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON))
        {
            rc = new Panel_ResultCreatorT<Panel_DungeonResult>("Panel_DungeonResult");
        }
        else
        {
            rc = new Panel_ResultCreatorT<Panel_DefaultResult>("Panel_DefaultResult");
        }

        return rc;
    }

    public virtual void CleanUp()
    {
        _prefabResult = null;
    }


    /// <summary>
    /// Returns null when the prefab did not load in the constructor.
    /// </summary>
    public Panel_Result CreateResultPanel(UnityEngine.GameObject goParent)
    {
        Panel_Result pr = null;
        if (_prefabResult != null)
        {
            UnityEngine.GameObject go = NGUITools.AddChild(goParent, _prefabResult);
            pr = getResultPanel(go);

            UIPanel root = goParent.GetComponent<UIPanel>();
            if (root != null)
            {
                Util.AdjustPanelDepthAndSortOrderBaseOnRootPanel(go, root);
            }
            // Left inactive so the panel is only shown when Open calls SetActive(true).
            go.SetActive(false);
        }
        return pr;
    }
}

public class Panel_ResultCreatorT<T> : Panel_ResultCreator 
    where T : Panel_Result
{
    public Panel_ResultCreatorT(string filename) : base(filename)
    {

    }

    /// <summary>
    /// Adds the component when the prefab lacks it, so the caller always gets a T.
    /// </summary>
    protected override Panel_Result getResultPanel(UnityEngine.GameObject goPanel)
    {
        T pr = goPanel.GetComponent<T>();
        if (pr == null)
        {
            pr = goPanel.AddComponent<T>();
        }
        return pr;
    }
}

public class Panel_TutorialResult : Panel_Result
{
    /// <summary>
    /// Guards OnClick_TutorialEnd so Send_TutorialEnd is sent at most once per panel instance.
    /// </summary>
    private bool bSendPacket = false;


    public void OnClick_TutorialEnd()
    {
        if (bSendPacket == true)
            return;

        SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "OnClick_TutorialEnd()\n");
        MonoSingleton<ResultManager>.instance.Send_TutorialEnd();

        bSendPacket = true;
    }
}

public class UI_InGameUI_Button_ResultOK : UI_Button
{
    [SerializeField] protected Info_Map.EINGAME_TO_LOBBY_TYPE _toLobbyType;

    protected virtual void OnClickEvent()
    {
        // Clicks are ignored while the scene manager is loading.
        if (MonoSingleton<SR_SceneManager>.instance.CheckLoading() == true)
            return;

        MonoSingleton<ResultManager>.instance.OnClickResultOK(_toLobbyType);
    }
    void OnClick()
    {
        OnClickEvent();
    }
}
