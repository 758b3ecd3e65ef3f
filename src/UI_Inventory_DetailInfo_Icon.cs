/*
 * One clickable icon cell inside an item's detail popup, filled through one of four SetIconInfo
 * overloads: an artefact card, a monster card with its enhancement, a stage where the item drops,
 * or a content area. The first two only display, and they set notMoveIcon so clicks do nothing.
 * The stage and content overloads store contentsType and iNeedLv, and the stage overload also
 * stores the stage record and clear state, all of which OnClick reads later. Each overload ends in
 * SetSlotEnable, which greys and locks the cell when the target can't be reached. OnClick closes
 * the inventory panel before moving to the chosen content.
 */
using GameDB;
using UnityEngine;

public class UI_Inventory_DetailInfo_Icon : CachingMonoBehaviour
{
    #region Variables
    //----------------------------------------------------
    [SerializeField] private SRCardObjectCreator itemData;
    [SerializeField] private GameObject randMonGO;
    [SerializeField] private GameObject contentsGO;

    [SerializeField] private UISprite Sprite_ContentsIcon;
    [SerializeField] private UILabel Label_Name;
    [SerializeField] private GameObject Sprite_Lock;

    [SerializeField] private UIWidget iconWidget;


    private Def.ECONTENTS_NEEDLEVEL _needLv;
    /// <summary>
    /// Scale passed to IconUtil.SetContentsIcon for the content sprite: x and y are 0.7, and z is 0
    /// because the two-argument Vector3 constructor is used.
    /// </summary>
    private Vector3 contentsIconScale = new Vector3(0.7f, 0.7f);

    /// <summary>
    /// Stage record kept for OnClick; only the stage overload assigns it.
    /// </summary>
    private Info_Map.Master_Stage _masterStageRef;
    private int _iItemPID = 0;
    /// <summary>
    /// Set only by the stage overload: true only when both the level requirement and the
    /// stage-clear check pass.
    /// </summary>
    private bool _isActiveStage;
    /// <summary>
    /// Level the player needs for the target. It comes from the out value of CheckRequireLvOnStage
    /// for stages, or from ConvertContentsToNeedLevel for content, and OnClick checks it before any
    /// navigation.
    /// </summary>
    private int iNeedLv = 0;
    private Def.ECONTENTS_TYPE contentsType;
    /// <summary>
    /// When true, OnClick does nothing at all. It starts true, so a cell that was never filled
    /// ignores clicks.
    /// </summary>
    private bool notMoveIcon = true;
    //----------------------------------------------------
    #endregion
    #region MONOBEHAVIOUR METHODS
    protected override void OnDestroy()
    {
        randMonGO = null;
        itemData = null;
        contentsGO = null;
        Sprite_ContentsIcon = null;
        Sprite_Lock = null;
        Label_Name = null;
        iconWidget = null;
        _masterStageRef = null;
        base.OnDestroy();
    }
    #endregion
    /// <summary>
    /// Shows an artefact card and its localized name for an item PID. If the PID is not found, the
    /// card, name and lock state keep whatever they showed before.
    /// </summary>
    public void SetIconInfo(int itemPID)
    {
        notMoveIcon = true;
        itemData.SetActive(true);
        contentsGO.SetActive(false);
        randMonGO.SetActive(false);
        Info_Item.Master_Item retItem;
        if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(itemPID, out retItem))
        {
            itemData.SetCardData(SRCardObject.ECARD_TYPE.Artefact, retItem.PID);
            Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString(retItem.Name);
            SetSlotEnable(true);
        }
    }

    public void SetIconInfo(UI_Inventory_DetailInfo_Item.SEquip_Card sCharInfo)
    {
        notMoveIcon = true;
        itemData.SetActive(true);
        contentsGO.SetActive(false);
        randMonGO.SetActive(false);
        // The card is set before the lookup, so an unknown character PID still gets its card but
        // no name.
        itemData.SetCardData(SRCardObject.ECARD_TYPE.Monster, sCharInfo.iPID);
        Info_Char.Master_Char retChar;
        if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(sCharInfo.iPID, out retChar))
        {
            IconUtil.SetCardName(Label_Name, retChar.Name, sCharInfo.byEnhance);
        }
        SetSlotEnable(true);
    }

    /// <summary>
    /// stage
    /// </summary>
    public void SetIconInfo(Def.ECONTENTS_TYPE place, Def.EGAME_MODE_TYPE mode, int stagePID, int itemPID)
    {
        // Stage cells are clickable; OnClick uses the stage record, the item PID and the clear
        // state stored below.
        notMoveIcon = false;

        itemData.SetActive(true);
        contentsGO.SetActive(false);
        Info_Map.Master_Stage masterInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(mode, stagePID);

        contentsType = place;

        _masterStageRef = masterInfo;
        _iItemPID = itemPID;

        int monsterPid = masterInfo.iBossPID;

        // Chaos Tower stages show randMonGO in place of a card; every other mode shows the stage's
        // boss as a monster card.
        randMonGO.SetActive(mode == Def.EGAME_MODE_TYPE.CHAOS_TOWER);
        itemData.SetActive(!randMonGO.activeSelf);
        if (!randMonGO.activeSelf)
        {
            itemData.SetCardData(SRCardObject.ECARD_TYPE.Monster, monsterPid);
        }

        // Because of the &&, IsClearStage is skipped when the level check fails. iNeedLv is still
        // filled by the first call, since an out parameter is always assigned.
        _isActiveStage = MonoSingleton<Info_Manager>.instance.Map.CheckRequireLvOnStage(mode, stagePID, out iNeedLv)
                && MonoSingleton<Info_Manager>.instance.Map.IsClearStage(mode, stagePID);


        // The stage PID is the default {0} value. Modes whose enum value lies between
        // SCENARIO_STAGE and HERO_HUNT_STAGE inclusive use the record's level name instead, so
        // this test depends on the enum order.
        string levelString = stagePID.ToString();

        if(masterInfo.GameMode >= Def.EGAME_MODE_TYPE.SCENARIO_STAGE && masterInfo.GameMode <= Def.EGAME_MODE_TYPE.HERO_HUNT_STAGE)
        {
            levelString = masterInfo.GetDailyDegeonStageLevelName();
        }

        // The localized stage name is a format string, and its {0} receives levelString.
        Label_Name.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(_masterStageRef.StageNameKey), levelString);
        SetSlotEnable(_isActiveStage);
    }

    /// <summary>
    /// Content-area cell. The user's level is compared with the content's needed level: if 20 is
    /// needed, user level 19 locks the slot and level 20 unlocks it.
    /// </summary>
    public void SetIconInfo(Def.ECONTENTS_TYPE place)
    {
        notMoveIcon = false;
        contentsType = place;

        itemData.SetActive(false);
        randMonGO.SetActive(false);
        contentsGO.SetActive(true);

        IconUtil.SetContentsIcon(Sprite_ContentsIcon, contentsIconScale, place);
        Label_Name.text = Info_Item.Master_Item.GetItemAppearDes(place);

        iNeedLv = (int)Def.Util.ConvertContentsToNeedLevel(place);

        SetSlotEnable(MonoSingleton<Info_Manager>.instance.User.GetLevel() >= iNeedLv);
    }

    private void SetSlotEnable(bool enable)
    {
        // A disabled slot shows the lock sprite and drops the whole widget to 60% opacity.
        Sprite_Lock.SetActive(!enable);
        iconWidget.alpha = enable? 1f : 0.6f;
    }

    #region Event
    //----------------------------------------------------
    private void OnClick()
    {
        // The checks run in this order: the display-only guard, the level gate, then whether this
        // content type allows a move at all.
        if (notMoveIcon)
            return;
        // When this check returns true, the click ends here and nothing is navigated.
        if (MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(iNeedLv))
            return;
        if (Info_Item.Master_Item.IsEnableMoveAppearPlace(contentsType))
        {
            switch (contentsType)
            {
                case Def.ECONTENTS_TYPE.MODE_CAMPAIGN_NORMAL:
                case Def.ECONTENTS_TYPE.MODE_CAMPAIGN_HEROIC:
                    // A locked or uncleared stage shows a toast and leaves the inventory open.
                    if (_isActiveStage == false)
                    {
                        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast14", 1f, null);
                        return;
                    }

                    // The inventory is closed, and the move made, only when SetAppearPlace returns
                    // true.
                    if (UI_Adventure_Manager.SetAppearPlace(_masterStageRef.GameMode, _isActiveStage, _iItemPID, _masterStageRef.iPID, 0, Info_Map.eAPPEARPLACE.NOT))
                    {
                        UI_Inventory popup = MonoSingleton<PanelManager>.instance.Inventory;
                        popup.ClosePanel();

                        UI_Adventure_Manager.MoveToAppearPlace(_masterStageRef.GameMode);
                    }
                    break;

                case Def.ECONTENTS_TYPE.DAILY_DUNGEON:
                    if (_isActiveStage == false)
                    {
                        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast14", 1f, null);
                        return;
                    }

                    // The inventory panel closes before the content panel opens at the stored
                    // stage's mode and PID.
                    UI_Inventory inventory = MonoSingleton<PanelManager>.instance.Inventory;
                    inventory.ClosePanel();

                    MonoSingleton<PanelManager>.instance.MoveToContentsPanel(contentsType, _masterStageRef.GameMode, _masterStageRef.iPID);
                    break;

                case Def.ECONTENTS_TYPE.MODE_CHAOSTOWER:
                    if (_isActiveStage == false)
                    {
                        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast93", 1f, null);
                        return;
                    }

                    UI_Inventory chaosInven = MonoSingleton<PanelManager>.instance.Inventory;
                    chaosInven.ClosePanel();

                    // Chaos Tower always passes CHAOS_TOWER rather than the stage record's own
                    // GameMode.
                    MonoSingleton<PanelManager>.instance.MoveToContentsPanel(contentsType, Def.EGAME_MODE_TYPE.CHAOS_TOWER, _masterStageRef.iPID);
                    break;

                // Any other content gets no stage: END mode and stage 0.
                default:
                    UI_Inventory eventInven = MonoSingleton<PanelManager>.instance.Inventory;
                    eventInven.ClosePanel();

                    MonoSingleton<PanelManager>.instance.MoveToContentsPanel(contentsType, Def.EGAME_MODE_TYPE.END, 0);
                    break;
            }
        }
    }
    //----------------------------------------------------
    #endregion
}
