/*
 * A scroll cell showing one place where an item can be obtained. It is set up in one of two ways.
 * A stage entry shows the stage name and boss icon and is enabled by the required level and,
 * outside daily dungeons, by the stage being cleared. A contents entry shows a contents icon and
 * description and is enabled by comparing the user level with the contents' needed level. The
 * stored fields then drive onClicked, which blocks on level and routes either to the adventure
 * manager or to the panel manager.
 */
using static Def;
using static Info_Item;
using static Info_Map;
using Shared.Util;
using UnityEngine;

public class UI_Equip_AppearPlace : UIScrollCell
{
    [SerializeField]
    private SRCardObjectCreator stageIcon     = null;

    [SerializeField]
    private GameObject contentsIconGO   = null;

    [SerializeField]
    private UISprite Sprite_ContentsIcon = null;

    /// <summary>
    /// Scale handed to IconUtil when the contents icon is drawn.
    /// </summary>
    [SerializeField]
    private Vector3 vec_ContentsIconScale = Vector3.zero;

    [SerializeField]
    private UILabel Label_StageName     = null;

    [SerializeField]
    private UIWidget wg_Place           = null;

    [SerializeField]
    private Color32 enableColor;

    [SerializeField]
    private Color32 disableColor;

    private int iStagePID               = 0;

    private int iItemPID                = 0;

    private int iNeedQty                = 0;

    private bool _bStageCleared         = false;

    /// <summary>
    /// Starts as the passed game mode; daily dungeon entries replace it with the stage's own mode.
    /// </summary>
    private EGAME_MODE_TYPE _eGameMode;

    private ECONTENTS_NEEDLEVEL NeedLv;

    private ECONTENTS_TYPE contentsType;

    /// <summary>
    /// Filled by CheckRequireLvOnStage or by the contents conversion, and checked again on click.
    /// </summary>
    private int iNeedLv                 = 0;

    /// <summary>
    /// Set only through SetEnableState; daily dungeon clicks navigate only while it is true.
    /// </summary>
    private bool bStageEnable           = false;

	protected override void OnDestroy()
	{
        stageIcon     = null;
        Sprite_ContentsIcon     = null;
        Label_StageName = null;
        wg_Place        = null;
        contentsIconGO  = null;
        base.OnDestroy();
    }

    public void SetAppearPlace(ECONTENTS_TYPE type, EGAME_MODE_TYPE gameMode, int stagePID, int itemPID, int needQty)
    {
        // Stage entries hide the contents icon; the description overload shows it instead.
        contentsIconGO.SetActive(false);

        _bStageCleared = false;
        _eGameMode = gameMode;
        contentsType = type;
        iStagePID = stagePID;

        iItemPID    = itemPID;
        iNeedQty    = needQty;

        Master_Stage stageInfo;

        string strName      = string.Empty;
        if (contentsType == ECONTENTS_TYPE.DAILY_DUNGEON)
        {
            // Daily dungeon stages are always looked up under HERO_TEST1, whatever gameMode was
            // passed. The stage's own GameMode is then used for everything after this point except
            // the cleared check.
            EGAME_MODE_TYPE type_tmp = EGAME_MODE_TYPE.HERO_TEST1;
            stageInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(type_tmp, iStagePID);

            _eGameMode = stageInfo.GameMode;

            string strStageLvName = stageInfo.GetDailyDegeonStageLevelName();
            // For daily dungeons, the stage name string is a format that receives the stage level
            // name.
            strName = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(stageInfo.StageNameKey), strStageLvName);
        }
        else
        {
            stageInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_eGameMode, iStagePID);

            string strKey   = stageInfo.StageNameKey;
            strName         = MonoSingleton<Info_Manager>.instance.String.GetString(strKey);
        }
        Label_StageName.text        = strName;

        // This uses the gameMode argument, not _eGameMode, so daily dungeon entries query the mode
        // the caller passed.
        _bStageCleared = MonoSingleton<Info_Manager>.instance.Map.IsClearStage(gameMode, stagePID);

        Info_Char.Master_Char charInfo = stageInfo.Monster.BossMonsterChar;
        if (charInfo != null)
        {
            stageIcon.SetCardData
            (
                SRCardObject.ECARD_TYPE.CHAR,
                charInfo.PID,
                0,
                true
            );
            stageIcon.SetActive(true);
        }
        else
        {
            stageIcon.SetActive(false);
        }
        
        // Non-daily stages need both the level requirement and a cleared stage; daily dungeons
        // need only the level. Either call also fills iNeedLv.
        bool IsEnable = false;
        if (contentsType != ECONTENTS_TYPE.DAILY_DUNGEON)
        {
            IsEnable = MonoSingleton<Info_Manager>.instance.Map.CheckRequireLvOnStage(_eGameMode, iStagePID, out iNeedLv) &&
                       _bStageCleared;
        }
        else
        {
            IsEnable = MonoSingleton<Info_Manager>.instance.Map.CheckRequireLvOnStage(_eGameMode, iStagePID, out iNeedLv);
        }

        SetEnableState(IsEnable);
    }

    public void SetAppearPlace(ECONTENTS_TYPE type, string strDes)
    {
        contentsType = type;

        contentsIconGO.SetActive(true);
        stageIcon.SetActive(false);
        IconUtil.SetContentsIcon(Sprite_ContentsIcon, vec_ContentsIconScale, type, true);
        
        Label_StageName.text = strDes;
        // The contents' needed level is cast to int, so the entry is enabled when that value is
        // less than or equal to the user's level.
        iNeedLv = (int)Def.Util.ConvertContentsToNeedLevel(type);
        SetEnableState(iNeedLv <= MonoSingleton<Info_Manager>.instance.User.GetLevel());
    }

    void SetEnableState(bool enable)
    {
        bStageEnable = enable;

        if (!bStageEnable)
        {
            // Disabled entries stay visible but are dimmed to 40% alpha and use the disabled label
            // colour.
            wg_Place.alpha = 0.4f;
            Label_StageName.color = disableColor;
        }
        else
        {
            wg_Place.alpha = 1.0f;
            Label_StageName.color = enableColor;
        }
    }

    protected override void onClicked()
    {
        // A true result means the level limit blocks the click, and nothing further happens.
        if (MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(iNeedLv))
        {
            return;
        }

        
        if(Master_Item.IsEnableMoveAppearPlace(this.contentsType))
        {
            switch (contentsType)
            {
                case ECONTENTS_TYPE.MODE_CAMPAIGN_NORMAL:
                case ECONTENTS_TYPE.MODE_CAMPAIGN_HEROIC:
                    // Campaign stages are handed to the adventure manager, and navigation only
                    // happens when that setup reports success.
                    bool bResult = UI_Adventure_Manager.SetAppearPlace(_eGameMode, _bStageCleared, this.iItemPID, this.iStagePID, this.iNeedQty, eAPPEARPLACE.NOT);
                    if (bResult)
                    {
                        UI_Adventure_Manager.MoveToAppearPlace(_eGameMode);
                    }
                    break;

                case ECONTENTS_TYPE.DAILY_DUNGEON:
                    // Daily dungeons open only when the entry is enabled, so a locked dungeon
                    // ignores the click.
                    if(bStageEnable == true)
                    {
                        MonoSingleton<PanelManager>.instance.MoveToContentsPanel(contentsType, _eGameMode, iStagePID);
                    }
                    break;

                default:
                    // Other contents open their panel without a specific stage, using mode END and
                    // stage 0.
                    MonoSingleton<PanelManager>.instance.MoveToContentsPanel(contentsType, EGAME_MODE_TYPE.END, 0);
                    break;
            }
        }
    }
}
