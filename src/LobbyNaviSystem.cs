/*
 * Drives lobby tutorial navigation from conditions that the lobby reports. OnCondition records a
 * condition and an object index in dicCondition, then, unless told not to, starts a waiting
 * navigation or replays the current step. IsPlayNavigation admits a navigation only when its first
 * step's condition is DEFAULT or already recorded. PlayStep waits until both the step's lobby
 * location and its condition hold, then uses up the condition and opens the dialog on the tag that
 * GetObjectTag resolves. Dialog callbacks and tag events call NextStep, which moves to the next
 * step number. NavigationConditionRefresh records the conditions the lobby currently meets from
 * user level, cleared navigations and stage progress.
 */
using System.Collections.Generic;
using UnityEngine;

public class LobbyNaviSystem : NavigationSystem
{
    /// <summary>
    /// Navigation info stored once in the constructor and shared by the checks and step loading
    /// below.
    /// </summary>
    Info_NavigationData infoNavi;
    /// <summary>
    /// Holds the conditions reported so far, each with an object index. GetObjectTag uses that
    /// index for ROOT tags whose step has no fixed child index. An entry is removed when a step
    /// that uses it plays, and reporting the same condition again overwrites its index.
    /// </summary>
    private Dictionary<Info_NavigationData.ECONDITION_LOBBY_TYPE, int> dicCondition;

    /// <summary>
    /// Casts EventSysManager's active navigation to this type; the cast throws if the active
    /// navigation is a different kind.
    /// </summary>
    public static LobbyNaviSystem current
    {
        get
        {
            return (LobbyNaviSystem)MonoSingleton<EventSysManager>.instance.mNavigation;
        }
    }

    public LobbyNaviSystem()
    {
        bEnable = true;
        infoNavi = MonoSingleton<Info_Manager>.instance.Navigation;

        onNaviQueue = new SortedDictionary<int, Info_NavigationData.NavigationMasterData>();
        dicCondition = new Dictionary<Info_NavigationData.ECONDITION_LOBBY_TYPE, int>();
    }

    /// <summary>
    /// Forgets every recorded condition, so steps that wait on one stay blocked until it is
    /// reported again.
    /// </summary>
    public void ClearConditionData()
    {
        dicCondition.Clear();
    }

    /// <summary>
    /// For users at level 4 or below, shows a bubble from dialog template 328 on tag 51. A click
    /// only closes the dialog and does not advance any navigation step.
    /// </summary>
    public void ChapterRewaedNavigation()
    {
        if (MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel > 4)
            return;

        Info_Dialog.DialogTemplateData dialogData = new Info_Dialog.DialogTemplateData();
        MonoSingleton<Info_Manager>.instance.Dialog.GetDialogTemplateData(328, ref dialogData);

        MLObjectTag objectTag = null;
        MonoSingleton<MLObjectTagManager>.instance.GetObjectTag(51, ref objectTag);
        objectTag.OnPicking();

        DialogManager.onClickDialog onClickBubble = null;
        onClickBubble = () =>
        {
            MonoSingleton<DialogManager>.instance.CloseDialog();
        };

        MonoSingleton<DialogManager>.instance.OpenBubbleDialog_Click(dialogData, objectTag.transform, objectTag.GetSize(), onClickBubble);
    }

    /// <summary>
    /// Every OnCondition call here passes false, so conditions are only recorded and no navigation
    /// starts playing from this method.
    /// </summary>
    public void NavigationConditionRefresh()
    {
        var infoNavi = MonoSingleton<Info_Manager>.instance.Navigation;
        var iUserLevel = MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel;
        // While navigation 23 is uncleared: at user level 2 or below, its USER_LEVEL_1 condition
        // is recorded; above that, the navigation is sent as completed through
        // Send_Req_Navigation_Comp.
        if( false == infoNavi.IsClearedNavi(23) )
        {
            if ( iUserLevel <= 2 )
            {
                // 기본 네비 초기화가 안되있으면 초기화
                OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.USER_LEVEL_1, 0, false);
            }
            else
            {
                Info_NavigationData.NavigationMasterData naviData = null;
                infoNavi.GetNavigationData(23, out naviData);
                MonoSingleton<Info_Manager>.instance.Navigation.Send_Req_Navigation_Comp(naviData);
            }
        }


        // Stage-based conditions apply only up to user level 20. When the last cleared
        // normal-campaign stage PID is 6 or more, alarm 3 is refreshed and, if set, MAIL_NAVI_ABLE
        // is recorded while navigation 24 is uncleared; EXP_POTION_USE_ABLE is recorded while
        // navigation 25 is uncleared and a potion is usable. A PID from 25 to 27 records
        // ADVENTURE_CLEAR_2_7.
        if (iUserLevel <= 20)
        {
            var iLastClearStagePID = MonoSingleton<Info_Manager>.instance.Map.GetLastClearStagePID(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
            if (iLastClearStagePID >= 6)
            {
                if (false == infoNavi.IsClearedNavi(24))
                {
                    UI_Alarm.RefreshAlarm(3);
                    if ( UI_Alarm.GetAlarm(3) )
                        OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.MAIL_NAVI_ABLE, 0, false);
                }

                if( false == infoNavi.IsClearedNavi(25))
                {
                    if(MonoSingleton<Info_Manager>.instance.Card.CheckEXPPotionUsable() == true)
                    {
                        OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.EXP_POTION_USE_ABLE, 0, false);
                    }
                }
            }

            if( iLastClearStagePID >= 25 && iLastClearStagePID <= 27 )
            {
                OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.ADVENTURE_CLEAR_2_7, 0, false);
            }
        }

        // currentChpater starts at 0 and is then replaced by the out value. The condition needs
        // that value to equal chapter 0's stage count times 3, and reward slot 2 to be ENBALE.
        // Example: 10 stages in chapter 0 gives a limit of 30.
        if (false == infoNavi.IsClearedNavi(26))
        {
            var currentChpater = 0;
            var limitStageCount = MonoSingleton<Info_Manager>.instance.Map.GetChapterStageCount(currentChpater) * 3;     // 난이도 값 (0:Normal, 1:Hard, 2:craziness)
            var chapterRewards = UI_ChapterReward.CheckChapterRewardOn(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, currentChpater, out currentChpater);
            if (currentChpater == limitStageCount)
            {
                if (chapterRewards[2].state == UI_ChapterReward.EREWARD_STEP_STATE.ENBALE)
                {
                    OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.CHATER_REWARD_RECV_ABLE, 0, false);
                }
            }
        }
    }

    /// <summary>
    /// Reloads the step data for currentNavi and starts with no completed steps, so currentNavi
    /// must be set first.
    /// </summary>
    protected override void SetNavigationStepData()
    {
        currentLobbyStepData = new List<Info_NavigationData.LobbyNaviData>();
        infoNavi.GetLobbyNaviData(currentNavi._pid, out currentLobbyStepData);

        lstCompleteStep = new List<int>();
    }

    /// <summary>
    /// Adds two lobby checks after the shared ones: the step 0 location must match the current
    /// lobby location, and the step 0 data's condition must be DEFAULT or already present in
    /// dicCondition. Every rejection is logged.
    /// </summary>
    public override bool IsPlayNavigation(Info_NavigationData.NavigationMasterData navi)
    {
        if (infoNavi.IsClearedNavi(navi._pid))
        {
            Debug.Log(string.Format("Navagation Sysyem : PlayCheck. This navi is cleared. pid {0}", navi._pid));
            return false;
        }

        if (false == infoNavi.CheckNavigationScene(navi))
        {
            Debug.Log(string.Format("Navagation Sysyem : PlayCheck. This navi is different Scene. pid {0}", navi._pid));
            return false;
        }

        if (false == infoNavi.CheckNaviCondition(navi))
        {
            Debug.Log(string.Format("Navagation Sysyem : PlayCheck. This navi not match condition. pid {0}", navi._pid));
            return false;
        }

        if (false == infoNavi.CheckNavigationLobbyLocation(navi, 0))
        {
            Debug.Log(string.Format("Navagation Sysyem : PlayCheck. This navi not match location. pid {0}", navi._pid));
            return false;
        }

        Info_NavigationData.LobbyNaviData stepData = null;
        infoNavi.GetLobbyNaviData_At(navi._pid, 0, out stepData);
        if (stepData._Condition != Info_NavigationData.ECONDITION_LOBBY_TYPE.DEFAULT)
        {
            if (false == dicCondition.ContainsKey(stepData._Condition))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Finds the step whose _step equals iCurrentStep; if there is none, the navigation has
    /// finished. A step at another lobby location, or one whose condition is not recorded yet, just
    /// returns. It is tried again when CheckLocation or OnCondition calls PlayStep.
    /// </summary>
    protected override void PlayStep()
    {
        var iNextStep = currentLobbyStepData.FindIndex(item => item._step == iCurrentStep);
        if (iNextStep == -1)
        {
            Debug.Log(string.Format("Navigation System : Off navi PID {0}", currentNavi._pid));
            OffNavigation();
            return;
        }
        if (!infoNavi.CheckNavigationLobbyLocation(currentNavi, iCurrentStep))
        {
            Debug.Log(string.Format("Navigation System : Waiting navi PID {0}, Step {1}. because panel diffrent", currentNavi._pid, iCurrentStep));
            return;
        }

        Info_NavigationData.LobbyNaviData stepData = currentLobbyStepData[iNextStep];
        // An OPEN_HELP step applies its direction and ends the navigation without showing a
        // dialog.
        if ( currentLobbyStepData[iNextStep]._Direct == Info_NavigationData.ELOBBY_DIRECT_TYPE.OPEN_HELP )
        {
            NaviDirection();
            OffNavigation();
            return;
        }

        if (CheckCondition(stepData._Condition))
        {
            NaviDirection();

            // GetObjectTag must run before the condition is removed, because a ROOT tag with index
            // -1 reads its child index from dicCondition. Removing the condition afterwards stops
            // one report from unlocking a later step. Marking the step complete stops OnCondition
            // from replaying it.
            MLTag objectTag = GetObjectTag(stepData);
            lstUsedTag.Add(objectTag);
            OpenDialog(currentLobbyStepData[iNextStep], objectTag);
            dicCondition.Remove(stepData._Condition);
            lstCompleteStep.Add(iCurrentStep);

            Debug.Log(string.Format("Navigation System : Play navi PID {0}, Step {1}", stepData._pid, stepData._step));
        }
        else
        {
            Debug.Log(string.Format("Navigation System : Waiting navi PID {0}, Step {1}. because not on condition", currentNavi._pid, iCurrentStep));
        }
    }

    /// <summary>
    /// Unlike the in-game version, this neither releases used tags nor lifts a pause. It closes the
    /// dialog, adds one to the step number and plays that step.
    /// </summary>
    public override void NextStep()
    {
        MonoSingleton<DialogManager>.instance.CloseDialog();
        Debug.Log(string.Format("Navigation System : On Next step. current step {0}, next step {1}", iCurrentStep, iCurrentStep + 1));

        this.iPrevStep = this.iCurrentStep;
        ++this.iCurrentStep;
        PlayStep();
    }

    /// <summary>
    /// Opens the kind of dialog named by the step's template, and calls ForcedOffNavi for any
    /// dialog that fails to open. A tag-based type with a null tag only logs a warning and returns,
    /// so the navigation is not ended.
    /// </summary>
    protected override void OpenDialog(Info_NavigationData.NaviData step, MLTag tagObject)
    {
        Info_Dialog.DialogTemplateData dialogData = new Info_Dialog.DialogTemplateData();
        if (MonoSingleton<Info_Manager>.instance.Dialog.GetDialogTemplateData(step._dialogTemplatePID, ref dialogData))
        {
            switch (dialogData._type)
            {
                case Info_Dialog.EDIALOG_TYPE.NORMAL:
                    DialogManager.onClickDialog onClickNormal = null;
                    // NORMAL, BUBBLE_CLICK and EXPLAIN advance through their click callback.
                    // BUBBLE_BUTTON and EFFECT_ONLY advance through the tag event that
                    // GetObjectTag registers.
                    onClickNormal = () =>
                    {
                        this.NextStep();
                    };

                    if (false == MonoSingleton<DialogManager>.instance.OpenNormalDialog(dialogData, onClickNormal, null))
                        ForcedOffNavi();
                    break;

                case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
                    if( tagObject == null )
                    {
                        Debug.LogWarning("Tag Error!!");
                        return;
                    }

                    if (false == MonoSingleton<DialogManager>.instance.OpenBubbleDialog_Button(dialogData, tagObject.transform, tagObject.GetSize()))
                        ForcedOffNavi();
                    break;

                case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:
                    DialogManager.onClickDialog onClickBubble = null;
                    onClickBubble = () =>
                    {
                        this.NextStep();
                    };

                    if (tagObject == null)
                    {
                        Debug.LogWarning("Tag Error!!");
                        return;
                    }

                    if (false == MonoSingleton<DialogManager>.instance.OpenBubbleDialog_Click(dialogData, tagObject.transform, tagObject.GetSize(), onClickBubble))
                        ForcedOffNavi();
                    break;

                case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
                    if (tagObject == null)
                    {
                        Debug.LogWarning("Tag Error!!");
                        return;
                    }

                    if (false == MonoSingleton<DialogManager>.instance.OnEffectOnly(dialogData, tagObject.transform))
                        ForcedOffNavi();
                    break;

                case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
                    DialogManager.onClickDialog onClickExplain = null;
                    onClickExplain = () =>
                    {
                        this.NextStep();
                    };

                    // An EXPLAIN dialog with no tag is opened at the world origin, not forced off.
                    if (tagObject == null)
                    {
                        if (false == MonoSingleton<DialogManager>.instance.OpenExplainDialog(dialogData, Vector3.zero, onClickExplain))
                            ForcedOffNavi();
                    }
                    else if (false == MonoSingleton<DialogManager>.instance.OpenExplainDialog(dialogData, tagObject.GetWorldPosition(), onClickExplain))
                            ForcedOffNavi();

                    break;
            }
        }
    }

    /// <summary>
    /// Indexes currentLobbyStepData by iCurrentStep, so it assumes a step's list position equals
    /// its step number. A tag is resolved only for a MOVE_HOMEPANEL step that has a picking PID.
    /// Its world position, or Vector3.zero without a tag, is passed with the step to
    /// OnLobbyNaviDirect.
    /// </summary>
    public override void NaviDirection()
    {
        var lobbyNavi = currentLobbyStepData[iCurrentStep];
        MLTag pickingTag = null;
        if( lobbyNavi._pickingObjectPID != -1 && lobbyNavi._Direct == Info_NavigationData.ELOBBY_DIRECT_TYPE.MOVE_HOMEPANEL )
        {
           pickingTag = GetObjectTag(lobbyNavi);
        }

        Vector3 vPosion = Vector3.zero;
        if ( pickingTag != null )
            vPosion = pickingTag.GetWorldPosition();

        infoNavi.OnLobbyNaviDirect(ref lobbyNavi, vPosion);
    }

    /// <summary>
    /// Returns true when navigation data is already loaded, in which case the current step is tried
    /// again even if it keeps waiting, or when a waiting navigation is started. Otherwise returns
    /// false.
    /// </summary>
    public bool CheckLocation()
    {
        if (haveNaviData)
        {
            PlayStep();
            return true;
        }

        if (CheckActiveNavagation())
        {
            OnNavigation();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Records the condition with its object index and overwrites any earlier index. With
    /// bCheckActiveNavi true, it then starts a navigation if none is loaded, or replays the current
    /// step unless that step is already complete. Example: step 2 waits on a condition; reporting
    /// it calls PlayStep, which now finds the condition recorded.
    /// </summary>
    public void OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE type, int objectIndex, bool bCheckActiveNavi = true)
    {
        Debug.Log(string.Format("Navigation System : On condition {0}. current step {1}, prev step {2}", type, this.iCurrentStep, this.iPrevStep));
        if (false == dicCondition.ContainsKey(type))
        {
            dicCondition.Add(type, objectIndex);
        }
        else
            dicCondition[type] = objectIndex;

        if (false == bCheckActiveNavi)
            return;

        if( false == haveNaviData )
        {
            Debug.Log(string.Format("Navigation System : On condition. do not have play navigation data"));
            if( CheckActiveNavagation() )
            {
                OnNavigation();
            }
        }
        else if( false == lstCompleteStep.Contains(iCurrentStep) )
        {
            Debug.Log(string.Format("Navigation System : On condition. play navi step."));
            PlayStep();
        }
        else
        {
            Debug.Log(string.Format("Navigation System : On condition. But this step is contains complete "));
        }
    }

    /// <summary>
    /// DEFAULT always passes; any other condition passes only while it is recorded in dicCondition.
    /// </summary>
    public bool CheckCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE type)
    {
        if (type == Info_NavigationData.ECONDITION_LOBBY_TYPE.DEFAULT)
            return true;

        return dicCondition.ContainsKey(type);
    }

    /// <summary>
    /// Scans list entries from index iCurrentStep to the end, treating list position as step
    /// number. Returns true if any remaining step waits on this type, and false when no step data
    /// is loaded.
    /// </summary>
    public bool CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE type)
    {
        if( null != currentLobbyStepData )
        {
            for( int i = iCurrentStep; i < currentLobbyStepData.Count; ++i )
            {
                if (currentLobbyStepData[i]._Condition == type)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Resolves the tag that a step's dialog points at. A picking PID of -1 wraps the navigation's
    /// direct object in a temporary tag. Otherwise a BUTTON tag is used directly, and a ROOT tag
    /// gives its child at _PickingObjectIndex. NORMAL dialogs and failed lookups return null.
    /// </summary>
    private MLTag GetObjectTag(Info_NavigationData.LobbyNaviData step)
    {
        Info_Dialog.DialogTemplateData dialogData = new Info_Dialog.DialogTemplateData();
        MLTag lowObjectTag = null;

        if (MonoSingleton<Info_Manager>.instance.Dialog.GetDialogTemplateData(step._dialogTemplatePID, ref dialogData))
        {
            switch (dialogData._type)
            {
                case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
                case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
                case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
                case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:
                    MLTag.delEvent tagEvent = (eventObject) =>
                    {
                        this.NextStep();
                    };

                    // 방향표시 오브젝트가 없을 때 임시 오브젝트 생성 해서 보여줌
                    if (step._pickingObjectPID == -1)
                    {
                        GameObject gameObject = null;
                        if (MonoSingleton<Info_Manager>.instance.Navigation.TryGetDirectObject(out gameObject))
                        {
                            lowObjectTag = MLTempTag.AddTempTag(gameObject);
                        }
                        else
                        {
                            Debug.LogWarning(string.Format("Info_NavigationData Error : Can't find direct object. naviPID {0}, step {1}", step._pid, step._step));
                            return null;
                        }
                    }
                    // 있을 때는 MLObjectTag 찾아서 보여줌
                    else
                    {
                        MLObjectTag objectTag = null;
                        MonoSingleton<MLObjectTagManager>.instance.GetObjectTag(step._pickingObjectPID, ref objectTag);

                        //** Button 태그와 Root 하위 태그만 사용가능
                        if (objectTag == null)
                        {
                            Debug.LogError(string.Format("NavigationSystem Error : Not have _pickingObjectPID {0}.", step._pickingObjectPID));
                            return null;
                        }
                        switch (objectTag.GetObjectType())
                        {
                            case MLObjectTag.ETAG_OBJECT_TYPE.BUTTON:
                                lowObjectTag = objectTag;
                                break;

                            case MLObjectTag.ETAG_OBJECT_TYPE.ROOT:
                                int iIndex = step._PickingObjectIndex;
                                if (iIndex == -1)
                                {
                                    if (false == dicCondition.ContainsKey(step._Condition))
                                    {
                                        Debug.LogError(string.Format("NavigationSystem Error : Not have _pickingObjectPID {0}.", step._pickingObjectPID));
                                        return null;
                                    }

                                    // Example: for a ROOT step with index -1 whose condition was
                                    // reported as OnCondition(type, 4), child 4 is picked.
                                    iIndex = dicCondition[step._Condition];
                                }

                                MLRootTag rootObjectTag = (MLRootTag)objectTag;
                                lowObjectTag = rootObjectTag.GetLowObject(iIndex);
                                if (lowObjectTag == null)
                                {
                                    Debug.LogError(string.Format("Navigation Error : MLRootTag do not have that child index. index {0}"
                                        , step._PickingObjectIndex));
                                    return null;
                                }
                                break;
                        }
                        
                    }
                    // EXPLAIN and BUBBLE_CLICK tags are returned unarmed, because their dialog
                    // click callback already calls NextStep.
                    if (dialogData._type != Info_Dialog.EDIALOG_TYPE.EXPLAIN
                        && dialogData._type != Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK)
                    {
                        lowObjectTag.OnPicking();
                        lowObjectTag.AddDialogEvent(dialogData._BubbleEvent, tagEvent);
                    }
                    break;
            }
        }

        return lowObjectTag;
    }


    public override Info_NavigationData.ENAVIGATION_TYPE GetNaviType()
    {
        return Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI;
    }
}
