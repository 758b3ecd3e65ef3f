/*
 * Shows the current quest as a draggable popup that can be expanded to list every mission and
 * reward, or collapsed to a short bar. OpenQuestPopup restores the saved position and expanded
 * state from player prefs. Refresh then takes the current quest from the quest data and hands it
 * to CQuest_FullInfo, which fills one CQuest_MissionInfo per mission slot and one CQuest_Reward
 * per reward slot. Clicking a mission row routes back through this popup's OnClickMove, which
 * checks the destination's level gate and then jumps to a campaign stage or a home-button
 * destination. The expanded state and the drag position both persist through the two prefs keys.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using UnityEngine;


//===================================================================================
// 분기 퀘스트 팝업
//===================================================================================
public class UI_Quest_Popup : PopupBase
{
    #region CONST

    /// <summary>
    /// Prefs key holding the last EQUEST_POPUP_STATE as an int; ChangeMode writes it and
    /// OpenQuestPopup reads it back, defaulting to NONE, which is shown expanded.
    /// </summary>
    private const string c_PrefsQuest_Open = "Quest_Open";
    /// <summary>
    /// Prefs key holding the dragged content position as text such as "(12.500, -30.000, 0.000)";
    /// the press handler set in Awake writes it on release and InitPosition parses it.
    /// </summary>
    private const string c_PrefsQuest_Position = "Quest_Position";

    #endregion // CONST



    #region SERIALIZE

    [SerializeField] private Transform      trans_Contents      = null;
    [SerializeField] private UISprite       _questBG = null;
    [SerializeField] private UI_HomeButton  script_HomeButton   = null;
    [SerializeField] private UIEventListener event_Listener     = null;
    [SerializeField] private UILabel        Label_QuestName     = null;
    [SerializeField] private Transform      trans_Close         = null;

    /// <summary>
    /// Captured in Awake before any saved position is applied, so InitPosition can fall back to it
    /// when nothing has been stored.
    /// </summary>
    private Vector3 vec_InitPosition;   // popup 초기 위치

    // 전체 퀘스트 (펼쳤을 때)
    [SerializeField] private BoxCollider                box_Quest       = null;
    /// <summary>
    /// Collapsed view, shown by ChangeMode when the state is not NONE or OPEN.
    /// </summary>
    [SerializeField] private CQuest_AbstractInfo        cAbstractInfo   = null;
    /// <summary>
    /// Expanded view with the mission rows and reward icons, shown for NONE and OPEN.
    /// </summary>
    [SerializeField] private CQuest_FullInfo            cFullInfo       = null;
    /// <summary>
    /// Shows the last quest's special reward; SetSpecialReward activates it only when last-quest
    /// data is found.
    /// </summary>
    [SerializeField] private CQuest_Reward              _specialReward     = null;
    [SerializeField] private UILabel LabelSpecialReward = null;

    /// <summary>
    /// Shown or hidden by the reward button through SetRewardBtnState.
    /// </summary>
    [SerializeField]    private GameObject      questProgressGo     = null;
    [SerializeField]    private UIProgressBar   questProgressBar    = null;

    [SerializeField]    private UILabel         Label_Value         = null;

    #endregion // SERIALIZE



    #region DATA

    /// <summary>
    /// Expanded or collapsed state of the popup body; ChangeMode applies it to the views and saves
    /// it to prefs.
    /// </summary>
    private EQUEST_POPUP_STATE eState;                     // 팝업 사이즈 상태
    /// <summary>
    /// Separate toggle for the progress section. It starts at OPEN, so the first OnClickRewardBtn
    /// collapses it, and it is not saved between sessions.
    /// </summary>
    private EQUEST_POPUP_STATE _eRewardBtnState = EQUEST_POPUP_STATE.OPEN;

    /// <summary>
    /// The switches in this class treat NONE and OPEN alike as expanded. END matches no case, so
    /// ChangeMode shows it collapsed and the click toggles leave it unchanged.
    /// </summary>
    public enum EQUEST_POPUP_STATE : byte
    {
        NONE    = 0,
        OPEN    = 1,    // Open
        CLOSE   = 2,    // Close
        END     = 3,
    }

    #endregion // DATA



    #region CLASS

    /// <summary>
    /// One mission row with a description, a progress count and a move button. The button stays
    /// visible while the mission is unfinished or level-locked and is hidden once the mission is
    /// complete, which IsActiveQuest and GetActiveQuestButton rely on.
    /// </summary>
    [Serializable]
    public class CQuest_MissionInfo
    {
        /// <summary>
        /// Position in the quest's mission list of the one mission that stays locked until the
        /// quest's required level is reached.
        /// </summary>
        private const int iLevelCheckMissionIndex = 0;
        [SerializeField]    private Transform   trans_This      = null;

        [SerializeField]    private UISprite    Sprite_Dot      = null;     // 점 갯수
        [SerializeField]    private UILabel     Label_Des       = null;     // 간략 설명
        [SerializeField]    private UILabel     Label_Count     = null;     // 진행 정도
        [SerializeField]    private UIEventListener  Event_Listener   = null;    // 클릭
        
        private Info_Quest.CQuest_Mission   missionData;            // 개별 미션 데이터

        /// <summary>
        /// Set by CheckNeedLevel and read by OnClickMove, so SetQuestInfo must run before the row
        /// is clicked.
        /// </summary>
        private bool        bOnNeedLevel;
        private bool        bLevelCheckMission;
        /// <summary>
        /// Locked rows use the first color; finished rows use the second.
        /// </summary>
        private Color32     color_NonActive = new Color32(190, 66, 23, 255);
        private Color32     color_Complete  = new Color32(155, 146, 123, 255);

        /// <summary>
        /// Clears every reference; any other member called afterwards would hit a null.
        /// </summary>
        public void Dispose()
        {
            trans_This          = null;
            Sprite_Dot          = null;
            Label_Des           = null;
            Label_Count         = null;
            missionData         = null;
            Event_Listener      = null;
        }


        /// <summary> 미션 데이터 설정 </summary>
        public void SetQuestInfo(int iQuestPID, Info_Quest.CQuest_Mission _missionData)
        {
            // Stored first because SetDesLabel and OnClickMove both read missionData.
            missionData = _missionData;
            // The handler is assigned rather than added, so repeated refreshes never stack click
            // handlers.
            Event_Listener.onClick = OnClickMove;
            // The completion flag returned by the level and completion checks decides whether the
            // description key gets the completed prefix.
            this.SetDesLabel(CheckNeedLevel(iQuestPID, _missionData));
        }

        /// <summary> 미션 진행에 필요한 레벨 체크 </summary>
        private bool CheckNeedLevel(int iQuestPID, Info_Quest.CQuest_Mission _missionData)
        {
            // The quest master data supplies the mission order and the required level. When it is
            // missing, the row keeps its previous label state and reports not complete.
            Info_Quest.CQuestData cQuestData    = MonoSingleton<Info_Manager>.instance.Quest.GetQuestMasterData(iQuestPID);
            if (cQuestData == null)
            {
                Debug.LogWarning("error : UI_Quest_Panel's class CQuest_MissionInfo method CheckNeedLevel is failed. cQuestData is null");
                return false;
            }

            // True only for the mission at iLevelCheckMissionIndex; every other mission skips the
            // level gate.
            bLevelCheckMission  = cQuestData.lstQuestMission[iLevelCheckMissionIndex].iQuestMissionPID == _missionData.iQuestMissionPID;
            bOnNeedLevel = MonoSingleton<Info_Manager>.instance.User.GetLevel() >= cQuestData.iNeedLevel;
            // For example, with a required level of 10, a level-7 user sees the first mission
            // locked, while the other missions still show their progress or completion.
            if (bOnNeedLevel || !bLevelCheckMission)
            {
                return CheckComplete(_missionData);
            }

            // In place of the count, shows the required level plus a localized suffix in the
            // locked color. The button stays visible so that a click gives the toast in
            // OnClickMove.
            Label_Count.text    = string.Format("{0} {1}", Info_String.FormatLevelString(cQuestData.iNeedLevel), MonoSingleton<Info_Manager>.instance.String.GetString("Popup73"));
            Label_Count.color   = color_NonActive;
            Label_Count.enabled = true;

            Label_Des.color     = color_NonActive;
            Event_Listener.gameObject.SetActive(true);

            return false;
        }


        /// <summary> 퀘스트 완료 체크 </summary>
        private bool CheckComplete(Info_Quest.CQuest_Mission _missionData)
        {
            // A mission is done once its count reaches the needed value; for example, 5 of 5 is
            // complete, while 4 of 5 shows "4/5" in white.
            bool bComplete = _missionData.iCount >= _missionData.iNeedValue;
            if (bComplete)
            {
                Label_Des.color         = color_Complete;
                Label_Count.enabled     = false;
                // Hiding the button also drops this row from GetActiveQuestButton's search.
                Event_Listener.gameObject.SetActive(false);
            }
            else
            {
                Label_Count.text        = string.Format("{0}/{1}", Util.ConvNumberToStringWithComma(_missionData.iCount), Util.ConvNumberToStringWithComma(_missionData.iNeedValue));
                Label_Count.color       = Color.white;
                Label_Count.enabled     = true;

                Label_Des.color         = Color.white;
                Event_Listener.gameObject.SetActive(true);
            }

            return bComplete;
        }


        /// <summary> 이동 </summary>
        public void OnClickMove(GameObject _gObeject)
        {
            // The in-app activity event is sent before the level check, so it is recorded even
            // when the move is refused.
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.MoveMainQuest);

            // A locked first mission shows a toast instead of moving.
            if (!bOnNeedLevel && bLevelCheckMission)
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast46", 1.0f);
                return;
            }

            // The move goes through the popup manager's Quest_Popup instance, because this row
            // class holds no reference to its popup.
            MonoSingleton<UI_PopupManager>.instance.Quest_Popup.OnClickMove(missionData.byMissionLocation);
        }


        /// <summary> 활성화 여부 </summary>
        public void SetActive(bool _bActive){ trans_This.gameObject.SetActive(_bActive); }


        /// <summary> 활성화 여부 </summary>
        public bool IsActiveQuest(){ return Event_Listener.gameObject.activeSelf; }
        /// <summary>
        /// GetActiveQuestButton returns this object when this row is the first one with a visible
        /// button.
        /// </summary>
        public GameObject GetActiveButton() { return Event_Listener.gameObject; }


        /// <summary> 설명 라벨 설정 </summary>
        private void SetDesLabel(bool bComplete)
        {
            // The key is "description&amount", with the need value formatted by
            // Util.ConvNumberToStringWithComma; completed missions get "[s]+" in front, and the
            // localization call resolves the combined key.
            string desKeyString = string.Empty;
            if (bComplete)
            {
                desKeyString    = string.Format("{0}+{1}", "[s]", string.Format("{0}&{1}", missionData.strDescription, Util.ConvNumberToStringWithComma(missionData.iNeedValue)));
            }
            else
            {
                desKeyString    = string.Format("{0}&{1}", missionData.strDescription, Util.ConvNumberToStringWithComma(missionData.iNeedValue));
            }

            MonoSingleton<Info_Manager>.instance.String.SetLabelLocalization(Label_Des, desKeyString);
        }

        
    }

    /// <summary>
    /// One reward icon slot made of the item icon, its frame and a quantity label.
    /// </summary>
    [Serializable]
    public class CQuest_Reward
    {
        [SerializeField]    private Transform   trans_Item          = null;
        [SerializeField]    private UITexture   Tex_Item            = null;
        [SerializeField]    private UITexture   Tex_Frame           = null;
        [SerializeField]    private UILabel     Label_Qty           = null;

        public void Dispose()
        {
            trans_Item  = null;
            Tex_Item    = null;
            Tex_Frame   = null;
            Label_Qty   = null;
        }

        /// <summary> 보상 정보 설정 </summary>
        public void SetRewardInfo(Info_Quest.SQuest_Reward _rewardInfo)
        {
            // Icon and frame come from the reward's item PID; the quantity is shown as "x"
            // followed by the comma-formatted amount.
            IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _rewardInfo.iPID, null, null);
            Label_Qty.text  = string.Format("x{0}", Util.ConvNumberToStringWithComma(_rewardInfo.iQty));
        }


        /// <summary> 활성화/비활성화 </summary>
        public void SetActive(bool active) { trans_Item.gameObject.SetActive(active); }
    }

    /// <summary>
    /// Collapsed summary view; code outside this class only changes its visibility.
    /// </summary>
    [Serializable]
    public class CQuest_AbstractInfo
    {
        [SerializeField]    private Transform   trans       = null;

        public void Dispose() { trans = null; }


        /// <summary> 간단 정보 설정 </summary>
        public void SetInfo(Info_Quest.CQuestData _Info)
        {
            int iComplete = _Info.lstQuestMission.FindAll(item => item.iCount >= item.iNeedValue).Count;
        }


        /// <summary> 활성화/비활성화 </summary>
        public void SetActive(bool _bActive) { trans.gameObject.SetActive(_bActive); }
    }

    /// <summary>
    /// Expanded view that pairs its serialized row and reward slots with the current quest's data
    /// by index.
    /// </summary>
    [Serializable]
    public class CQuest_FullInfo
    {
        [SerializeField]    private Transform   trans       = null;
        /// <summary>
        /// Row slots, filled in list order from the quest's missions.
        /// </summary>
        [SerializeField]    private List<CQuest_MissionInfo>    lstMission      = new List<CQuest_MissionInfo>();
        [SerializeField]    private List<CQuest_Reward>         lstRewardObject = new List<CQuest_Reward>();

        /// <summary>
        /// Disposes each row and reward slot before Util.ListDeleteAll clears the lists.
        /// </summary>
        public void Dispose()
        {
            foreach (CQuest_MissionInfo item in lstMission) { item.Dispose(); }
            Util.ListDeleteAll(lstMission);

            foreach (CQuest_Reward item in lstRewardObject) { item.Dispose(); }
            Util.ListDeleteAll(lstRewardObject);
        }


        /// <summary> 상세 퀘스트 설정 </summary>
        public void SetQuestInfo(Info_Quest.CQuestData cNowQuest)
        {
            // Slot i always receives mission i, so the quest needs at least as many missions as
            // there are slots; any extra missions are not shown.
            int iIndex = 0;
            foreach (CQuest_MissionInfo item in lstMission)
            {
                item.SetQuestInfo(cNowQuest.iQuestPID, cNowQuest.lstQuestMission[iIndex]);
                ++iIndex;
            }

            iIndex = 0;
            foreach (CQuest_Reward item in lstRewardObject)
            {
                // Rewards are paired the same way, by index against lstReward.
                item.SetRewardInfo(cNowQuest.lstReward[iIndex]);
                ++iIndex;
            }
        }


        /// <summary> 활성화/비활성화 </summary>
        public void SetActive(bool _bActive) { trans.gameObject.SetActive(_bActive); }

        /// <summary>
        /// Returns the first row, in slot order, whose move button is visible, or null once every
        /// mission is complete.
        /// </summary>
        public GameObject GetActiveQuestButton()
        {
            foreach (CQuest_MissionInfo item in lstMission)
            {
                if(item.IsActiveQuest())
                {
                    return item.GetActiveButton();
                }
            }

            return null;
        }
    }

    #endregion // CLASS



    #region MONOBEHAVIOUR METHOD

    /// <summary> 활성화 </summary>
    void Awake()
    {
        // When the drag handle is released, the content position is saved with three decimals
        // using the invariant culture, so InitPosition parses it the same way whatever the device
        // locale.
        event_Listener.onPress  = (GameObject go, bool bPress) => 
        {
            if (!bPress)
            {
                Vector3 vecPos = trans_Contents.localPosition;
                Info_User.PlayerPrefs_SetString(c_PrefsQuest_Position, string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3})", vecPos.x, vecPos.y, vecPos.z));
            }
        };

        // Recorded before any saved position is applied.
        vec_InitPosition        = trans_Contents.localPosition;
        // The popup starts hidden; OpenQuestPopup is what shows it.
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Clears references and disposes the nested views before the base cleanup runs.
    /// </summary>
    protected override void OnDestroy()
    {
        trans_Contents      = null;
        Label_QuestName     = null;
        script_HomeButton   = null;
        box_Quest           = null;
        questProgressBar    = null;
        Label_Value         = null;
        LabelSpecialReward = null;

        if (cFullInfo != null)      { cFullInfo.Dispose(); }
        if (cAbstractInfo != null)  { cAbstractInfo.Dispose(); }

        base.OnDestroy();
    }

    #endregion // MONOBEHAVIOUR METHOD



    #region PUBLIC METHOD

    /// <summary> 활성화 </summary>
    public void OpenQuestPopup()
    {
        // Position and mode are restored before Refresh fills in the data, and the object is
        // activated last.
        InitPosition();
        int iOpenState  = Info_User.PlayerPrefs_GetInt(c_PrefsQuest_Open, (int)EQUEST_POPUP_STATE.NONE);

        // The saved int is narrowed to a byte before the enum cast. With nothing saved the value
        // is NONE, which ChangeMode shows expanded.
        ChangeMode((EQUEST_POPUP_STATE)(byte)iOpenState);
        this.Refresh();

        this.gameObject.SetActive(true);
    }


    // Popup Handler
    public override void ClosePopup()
    {
        base.ClosePopup();
    }


    /// <summary> 리프레시 </summary>
    public void Refresh()
    {
        // Assumes a current quest exists; its name, missions, rewards and PID drive every section
        // below.
        Info_Quest.CQuestData cNowQuest     = MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetNowQuest();
        MonoSingleton<Info_Manager>.instance.String.SetLabelLocalization(Label_QuestName, cNowQuest.strQuestName);

        cFullInfo.SetQuestInfo(cNowQuest);

        cAbstractInfo.SetInfo(cNowQuest);
        SetSpecialReward(ref cNowQuest);

        Info_Quest.CQuestData cLastQuest;
        if (MonoSingleton<Info_Manager>.instance.Quest.TryGetLastQuestData(out cLastQuest))
        {
            // Quests before the current one count as complete, with PIDs used as sequence numbers.
            // For example, current PID 5 with a last quest PID of 20 sets the bar to 4/20 = 0.2
            // and the label to "4/20".
            int completeCount   = cNowQuest.iQuestPID - 1;
            if (completeCount == 0)
            {
                questProgressBar.value      = 0.0f;
            }
            else
            {
                questProgressBar.value      = (float)completeCount / cLastQuest.iQuestPID;
            }
        }
        else
        {
            // Without last-quest data, the count label and the special reward text keep whatever
            // they showed before.
            return;
        }

        // Uses cLastQuest, which is set here because TryGetLastQuestData succeeded.
        Label_Value.text    = string.Format("{0}/{1}", cNowQuest.iQuestPID - 1, cLastQuest.iQuestPID);

        string itemName = string.Empty;
        Info_Item.Master_Item masterItem;
        // Uses the last entry of the last quest's reward list and wraps the item name in color
        // tags. If the item is not found, the localized text is formatted with an empty name.
        if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(cLastQuest.lstReward[cLastQuest.lstReward.Count - 1].iPID, out masterItem))
        {
            itemName    = string.Format("[-][6CF462]{0}[-]", masterItem.GetItemName());
        }
        LabelSpecialReward.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Quest_Popup2"), itemName);
    }


    /// <summary> 팝업 좌표 설정 </summary>
    private void InitPosition()
    {
        string strPosition  = Info_User.PlayerPrefs_GetString(c_PrefsQuest_Position, string.Empty);
        Vector3 vecPosition = new Vector3();

        if (strPosition.Length > 0)
        {
            // Vector3의 ToString()을 이용하여 값을 만들었기 때문에 Parsing 과정이 필요
            float[] arrFloat    = new float[3];
            int iIndex          = 0;
            StringBuilder sb    = new StringBuilder();
            // Parentheses are skipped and other characters collect in sb; each comma writes sb
            // into the next float slot. For "(12.500, -30.000, 0.000)" the commas give 12.5 and
            // -30, and the final 0 is written after the loop; leading spaces are accepted by the
            // float parse.
            foreach (char cToken in strPosition) 
            {
                if (cToken == '(' || cToken == ')') { continue; }

                if (cToken == ',')
                {
                    if (cToken == strPosition[strPosition.Length - 1] || cToken == ',')
                    {
                        // Convert.ToSingle parses with the invariant culture, matching the dot
                        // decimal separator of the text saved on release.
                        arrFloat[iIndex]    = Convert.ToSingle(sb.ToString(), CultureInfo.InvariantCulture);
                        sb.Remove(0, sb.Length);
                        ++iIndex;
                    }
                }
                else
                {
                    sb.Append(cToken);
                }
            }

            // Only the text left after the last comma is written here, and only while a slot
            // remains.
            if (sb.Length > 0 && iIndex < arrFloat.Length)
            {
                arrFloat[iIndex]    = Convert.ToSingle(sb.ToString(), CultureInfo.InvariantCulture);
            }

            vecPosition     = new Vector3(arrFloat[0], arrFloat[1], arrFloat[2]);
        }
        else
        {
            // With nothing saved, the layout position captured in Awake is used.
            vecPosition     = vec_InitPosition;
        }

        trans_Contents.localPosition    = vecPosition;
    }


    /// <summary> 모험의 탑 입장으로 씬 변경 </summary>
    private void OnMoveToAdventureEnter(Def.EGAME_MODE_TYPE eGameMode)
    {
        // Opens the adventure entry panel first, then selects the game mode on the adventure
        // manager.
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER, false);
        UI_Adventure_Manager.SetAdventure(eGameMode);
    }


    /// <summary> 요정 특별보상 정보 설정 </summary>
    private void SetSpecialReward(ref Info_Quest.CQuestData nowQuest)
    {
        // The special reward comes from the last quest, not the current one; without a last quest
        // the slot keeps its previous visibility.
        Info_Quest.CQuestData lastQuest;
        if (MonoSingleton<Info_Manager>.instance.Quest.TryGetLastQuestData(out lastQuest))
        {
            _specialReward.SetActive(true);
            _specialReward.SetRewardInfo(lastQuest.GetSpeicalReward());
        }
    }
    #endregion // PUBLIC METHOD



    #region EVENT_HANDLING

    /// <summary> 팝업창 모양 변환 </summary>
    public void ChangeMode(EQUEST_POPUP_STATE _state)
    {
        Vector3 _dragFix    = trans_Contents.GetComponent<UIDragObject>().dragMovement;
        _dragFix.Set(trans_Contents.position.x + 1, trans_Contents.position.y, trans_Contents.position.z);

        eState                      = _state;
        bool isOpen = false;

        // NONE and OPEN expand the body; CLOSE and any other value collapse it.
        switch (eState)
        {
            case EQUEST_POPUP_STATE.CLOSE:
            {
                isOpen  = false;

                break;
            }
            case EQUEST_POPUP_STATE.NONE:
            case EQUEST_POPUP_STATE.OPEN:
            {
                isOpen = true;

                break;
            }
        }

        if (isOpen == true)
        {
            cFullInfo.SetActive(true);
            cAbstractInfo.SetActive(false);

            // The press collider covers the expanded body (440 by 290, centered 125 down) or only
            // the 70-high header bar when collapsed.
            box_Quest.center    = new Vector3(0.0f, -125.0f);
            box_Quest.size      = new Vector3(440.0f, 290.0f);
        }
        else
        {
            cFullInfo.SetActive(false);
            cAbstractInfo.SetActive(true);

            box_Quest.center    = new Vector3(0.0f, 0.0f);
            box_Quest.size      = new Vector3(440.0f, 70.0f);
        }

        // Saved on every call so the next OpenQuestPopup restores the same state.
        Info_User.PlayerPrefs_SetInt(c_PrefsQuest_Open, (byte)eState);

        // A negative y scale mirrors the arrow vertically while the body is expanded.
        SetActiveButton(trans_Close, isOpen );
    }

    private void SetRewardBtnState(EQUEST_POPUP_STATE state)
    {
        bool isOpen = false;
        switch (state)
        {
            case EQUEST_POPUP_STATE.CLOSE:
                {
                    isOpen  = false;

                    break;
                }
            case EQUEST_POPUP_STATE.NONE:
            case EQUEST_POPUP_STATE.OPEN:
                {
                    isOpen = true;

                    break;
                }
        }

        // The progress section is visible for NONE and OPEN and hidden for CLOSE.
        questProgressGo.SetActive(isOpen);

        if (isOpen == true)
        {
            // The background is 265 high with the progress section and 207 without. The collider
            // is changed only when the body is in the OPEN state, so NONE keeps the sizes
            // ChangeMode set.
            _questBG.SetDimensions(_questBG.width, 265);

            if (eState == EQUEST_POPUP_STATE.OPEN)
            {
                box_Quest.center    = new Vector3(0.0f, -150.0f);
                box_Quest.size      = new Vector3(440.0f, 290.0f);
            }
        }
        else
        {
            _questBG.SetDimensions(_questBG.width, 207);

            if (eState == EQUEST_POPUP_STATE.OPEN)
            {
                box_Quest.center    = new Vector3(0.0f, -100.0f);
                box_Quest.size      = new Vector3(440.0f, 250.0f);
            }
        }
    }


    /// <summary> 활성화 버튼의 방향을 전환 </summary>
    private void SetActiveButton(Transform trArrow, bool bOnOff)
    {
        if (bOnOff)     // 활성화
        {
            trArrow.localScale  = new Vector3(1.0f, -1.0f, 1.0f);
        }
        else            // 비활성화
        {
            trArrow.localScale  = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    /// <summary> 활성화 버튼  </summary>
    public void OnClickActiveButton()
    {
        // CLOSE becomes OPEN and NONE or OPEN becomes CLOSE; ChangeMode then applies and saves the
        // new state.
        switch (eState)
        {
            case EQUEST_POPUP_STATE.CLOSE:  { eState    = EQUEST_POPUP_STATE.OPEN;  break; }
            case EQUEST_POPUP_STATE.NONE:
            case EQUEST_POPUP_STATE.OPEN:   { eState    = EQUEST_POPUP_STATE.CLOSE; break; }
        }

        ChangeMode(eState);
    }

    public void OnClickRewardBtn()
    {
        // Same toggle as the body state, but applied only to the progress section and never saved.
        switch(_eRewardBtnState)
        {
            case EQUEST_POPUP_STATE.CLOSE:      { _eRewardBtnState  = EQUEST_POPUP_STATE.OPEN;  break; }
            case EQUEST_POPUP_STATE.NONE:
            case EQUEST_POPUP_STATE.OPEN:       { _eRewardBtnState  = EQUEST_POPUP_STATE.CLOSE; break; }
        }

        SetRewardBtnState(_eRewardBtnState);
    }

    /// <summary> 미션 클릭 시 이동 </summary>
    public void OnClickMove(byte byMoveLocation)
    {
        // Level gate for the destination; when it is limited, the manager shows its toast and
        // nothing moves.
        Def.ECONTENTS_NEEDLEVEL needLevel   = MonoSingleton<Info_Manager>.instance.Quest.GetMoveLoacation_NeedLevel(byMoveLocation);

        bool isLimited  = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(needLevel);
        if(isLimited)
        {
            return;
        }

        // Locations 0 and 1 open normal or heroic campaign entry. 12 and 13 jump straight to
        // heroic stage 10 or normal stage 6 if already cleared, and otherwise fall back to entry.
        // Any other value is mapped to a home-button type and fired through script_HomeButton.
        switch (byMoveLocation)
        {
            case 0: // 일반모험 1스테이지 입장
                OnMoveToAdventureEnter(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
                break;
            case 1: // 영웅모험 1스테이지 입장
                OnMoveToAdventureEnter(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
                break;
            case 12: //영웅모험 10스테이지
                bool bClear_HeroStage10 = MonoSingleton<Info_Manager>.instance.Map.IsClearStage(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, 10);
                if (bClear_HeroStage10)
                {
                    // The move happens only when SetAppearPlace returns true.
                    if (UI_Adventure_Manager.SetAppearPlace(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, true, 0, (int)10, 0, Info_Map.eAPPEARPLACE.NOT))
                    {
                        UI_Adventure_Manager.MoveToAppearPlace(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
                    }                   
                }
                else
                    OnMoveToAdventureEnter(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
                break;
            case 13: //일반모험 6스테이지
                bool bClear_Stage6 = MonoSingleton<Info_Manager>.instance.Map.IsClearStage(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 6);
                if (bClear_Stage6)
                {
                    if (UI_Adventure_Manager.SetAppearPlace(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, true, 0, (int)6, 0, Info_Map.eAPPEARPLACE.NOT))
                    {
                        UI_Adventure_Manager.MoveToAppearPlace(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
                    }
                }
                else
                    OnMoveToAdventureEnter(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
                break;
            default:   // Other
                script_HomeButton.eButtonType   = MonoSingleton<Info_Manager>.instance.Quest.GetMoveLoacation_ButtonType(byMoveLocation);
                script_HomeButton.OnClick_Home();
                break;
        }
    }

    /// <summary>
    /// Succeeds when at least one mission row still has a visible move button.
    /// </summary>
    public bool TryGetActiveQuestButton(out GameObject go)
    {
        go  = cFullInfo.GetActiveQuestButton();

        return go != null;
    }
    #endregion // EVENT_HANDLING
}
