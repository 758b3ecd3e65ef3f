/*
 * Runs tutorial navigation during battle. IsPlayNavigation admits only a navigation that is not
 * cleared, belongs to the current scene and meets its condition. SetNavigationStepData loads that
 * navigation's steps. PlayStep finds the step numbered iCurrentStep and hands its delay to
 * EventSysManager. OnPlayStep applies the step's direction and opens its dialog, either at once or
 * when the matching in-game event fires. Dialog click callbacks and tag events release the used
 * tags and call NextStep, which advances the step number and calls PlayStep again until no step
 * matches and the navigation is turned off.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameNaviSystem : NavigationSystem
{
    /// <summary>
    /// In-game event keys; each shares its byte with the navigation condition that it triggers.
    /// </summary>
    public enum E_Navi : byte
    {
        StartBattle = (byte)Info_NavigationData.ECONDITION_INGAME_TYPE.START_GAME,
    }

    /// <summary>
    /// Starts enabled, with an empty queue of navigations kept in ascending key order by the
    /// SortedDictionary.
    /// </summary>
    public InGameNaviSystem()
    {
        bEnable = true;

        onNaviQueue = new SortedDictionary<int, Info_NavigationData.NavigationMasterData>();
    }

    protected override void SetNavigationStepData()
    {
        // Both lists are recreated for each navigation, so completed steps from an earlier one do
        // not carry over; currentNavi must be set before this runs.
        currentInGameStepData = new List<Info_NavigationData.InGameNaviData>();
        lstCompleteStep = new List<int>();
        MonoSingleton<Info_Manager>.instance.Navigation.GetInGameNaviData(currentNavi._pid, out currentInGameStepData);
    }

    /// <summary>
    /// Returns false at the first failed check, in this order: already cleared, wrong scene,
    /// condition not met.
    /// </summary>
    public override bool IsPlayNavigation(Info_NavigationData.NavigationMasterData navi)
    {
        var infoNavi = MonoSingleton<Info_Manager>.instance.Navigation;
        if (infoNavi.IsClearedNavi(navi._pid))
            return false;


        if (false == infoNavi.CheckNavigationScene(navi))
            return false;


        if (false == infoNavi.CheckNaviCondition(navi))
            return false;

        return true;
    }

    protected override void PlayStep()
    {
        // Steps are matched by their _step value, not by list position, so a gap in the numbering
        // ends the navigation. Example: with steps 0, 1 and 3, finishing step 1 sets iCurrentStep
        // to 2, nothing matches, and OffNavigation runs.
        var iNextStep = currentInGameStepData.FindIndex(item => item._step == iCurrentStep);
        if (iNextStep == -1)
        {
            OffNavigation();
            return;
        }

        float fdelayTime = currentInGameStepData[iNextStep].delayTime;
        // The step is not opened here; its delay is passed to EventSysManager together with this
        // system.
        MonoSingleton<EventSysManager>.instance.SetDealyPlayStep(this, fdelayTime);
    }

    /// <summary>
    /// Relies on a step numbered iCurrentStep existing, as PlayStep has already checked; a
    /// FindIndex result of -1 would make the indexer below throw.
    /// </summary>
    public void OnPlayStep()
    {
        int iIndex = currentInGameStepData.FindIndex(item => item._step == iCurrentStep);

        float fdelayTime = currentInGameStepData[iIndex].delayTime;
        MonoSingleton<DialogManager>.instance.CloseDialog();
        // The direction, such as added summon cost, is applied right away, even when the dialog
        // below waits for an event.
        NaviDirection();

        // After the match has ended, a DEFAULT-condition step opens its dialog at once with no
        // event object. In every other case the dialog waits for an in-game event keyed by the
        // byte of the step's condition type.
        if( MonoSingleton<StageManager>.instance.isGameEnd && currentInGameStepData[iIndex]._condition_Type == Info_NavigationData.EINGAME_CONDITION_TYPE.DEFAULT )
        {
            MLTag tag = GetObjectTag(currentInGameStepData[iIndex], null);
            OpenDialog(currentInGameStepData[iIndex], tag);
            lstUsedTag.Add(tag);
            lstCompleteStep.Add(iCurrentStep);
        }
        else
        {
            // When the event fires, the game state is paused first and the tag is then resolved
            // from the event's object, so a group tag can pick the child that raised it.
            // iCurrentStep is read when the event fires, not when it is registered.
            EventSysManager.EventData eData = new EventSysManager.EventData((data) =>
            {
                MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OnPause();
                MLTag tag = GetObjectTag(currentInGameStepData[iIndex], data.objectTag);
                OpenDialog(currentInGameStepData[iIndex], tag);
                lstUsedTag.Add(tag);
                lstCompleteStep.Add(iCurrentStep);
            });

            MonoSingleton<EventSysManager>.instance.inGameEvent.AddEventData((byte)currentInGameStepData[iIndex]._condition_Type, eData);
        }
    }

    /// <summary>
    /// Closes the dialog and lifts a pause left by the OnPlayStep event handler. It then records
    /// the finished step in iPrevStep, adds one to iCurrentStep and plays that step.
    /// </summary>
    public override void NextStep()
    {
        MonoSingleton<DialogManager>.instance.CloseDialog();

        if (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
            MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause();

        this.iPrevStep = this.iCurrentStep;
        ++this.iCurrentStep;

        PlayStep();
    }


    /// <summary>
    /// Opens the kind of dialog named by the step's template. If the template lookup fails, nothing
    /// opens and the navigation stays on this step. A dialog that fails to open, or a tag-based
    /// type whose tag is null, turns the navigation off. Types that are not listed do nothing.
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
                    // NORMAL, BUBBLE_CLICK and EXPLAIN advance through this click callback, which
                    // releases the step's used tags before calling NextStep.
                    onClickNormal = () =>
                    {
                        ClearUsedTag();

                        this.NextStep();
                    };

                    if (false == MonoSingleton<DialogManager>.instance.OpenNormalDialog(dialogData, onClickNormal, null))
                        OffNavigation();
                    break;

                case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
                    // BUBBLE_BUTTON advances through the tag event registered in GetObjectTag, not
                    // through a dialog callback; without a tag the navigation is stopped.
                    if (tagObject == null || false == MonoSingleton<DialogManager>.instance.OpenBubbleDialog_Button(dialogData, tagObject.transform, tagObject.GetSize()))
                        OffNavigation();
                    break;

                case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:
                    DialogManager.onClickDialog onClickBubble = null;
                    onClickBubble = () =>
                    {
                        ClearUsedTag();

                        this.NextStep();
                    };

                    if (tagObject == null || false == MonoSingleton<DialogManager>.instance.OpenBubbleDialog_Click(dialogData, tagObject.transform, tagObject.GetSize(), onClickBubble))
                        OffNavigation();
                    break;

                // EFFECT_ONLY, like BUBBLE_BUTTON, advances only through the tag event that
                // GetObjectTag registered.
                case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
                    if (tagObject == null || false == MonoSingleton<DialogManager>.instance.OnEffectOnly(dialogData, tagObject.transform))
                        OffNavigation();
                    break;

                case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
                    DialogManager.onClickDialog onClickExplain = null;
                    onClickExplain = () =>
                    {
                        ClearUsedTag();

                        this.NextStep();
                    };

                    // An EXPLAIN dialog with no tag is opened at the world origin, and the
                    // navigation is not stopped.
                    if (tagObject == null)
                    {
                        if (false == MonoSingleton<DialogManager>.instance.OpenExplainDialog(dialogData, Vector3.zero, onClickExplain))
                            OffNavigation();
                    }
                    else if (false == MonoSingleton<DialogManager>.instance.OpenExplainDialog(dialogData, tagObject.GetWorldPosition(), onClickExplain))
                        OffNavigation();
                    break;
            }
        }
    }

    /// <summary>
    /// Applies the side effect of the current step. Only ADD_COST_5 does anything here: it adds 5
    /// to my summon cost. No matching step, or any other direction type, changes nothing.
    /// </summary>
    public override void NaviDirection()
    {
        var stepData = currentInGameStepData.Find(item => item._step == iCurrentStep);
        if( stepData != null )
        {
            switch (stepData._direction_Type)
            {
                case Info_NavigationData.EINGAME_DIRECT_TYPE.ADD_COST_5:
                    MonoSingleton<StageManager>.instance.Add_MySummonCost(5);
                    break;
            }
        }
    }


    /// <summary>
    /// Finds the on-screen tag that a step points at. For BUBBLE_BUTTON and EFFECT_ONLY it also
    /// arms the tag with OnPicking and a dialog event that releases the used tags and calls
    /// NextStep. EXPLAIN and BUBBLE_CLICK tags are returned unarmed, because their dialog callback
    /// advances the navigation. NORMAL, a failed template lookup and a missing tag return null.
    /// </summary>
    private MLTag GetObjectTag(Info_NavigationData.NaviData step, GameObject gEventObject)
    {
        Info_Dialog.DialogTemplateData dialogData = new Info_Dialog.DialogTemplateData();
        if (MonoSingleton<Info_Manager>.instance.Dialog.GetDialogTemplateData(step._dialogTemplatePID, ref dialogData))
        {
            switch (dialogData._type)
            {
                case Info_Dialog.EDIALOG_TYPE.NORMAL:
                    break;

                case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
                case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
                    MLTag.delEvent tagEvent = (eventObject) =>
                    {
                        ClearUsedTag();

                        this.NextStep();
                    };

                    MLObjectTag objectTag = null;
                    MonoSingleton<MLObjectTagManager>.instance.GetObjectTag(step._pickingObjectPID, ref objectTag);
                    if (objectTag == null)
                    {
                        // A missing tag is logged as an error on every step except step 3, where
                        // it passes silently and null is returned.
                        if( step._step != 3 )
                            Debug.LogError(string.Format("EventSysManager NavigationSystem Error : can't find MLObjectTag. objectPID {0}", step._pickingObjectPID));
                    }
                    else
                    {
                        // single tag
                        if (objectTag.GetObjectType() == MLObjectTag.ETAG_OBJECT_TYPE.BUTTON)
                        {
                            objectTag.OnPicking();
                            objectTag.AddDialogEvent(dialogData._BubbleEvent, tagEvent);

                            return objectTag;
                        }
                        // group tag
                        else if (objectTag.GetObjectType() == MLObjectTag.ETAG_OBJECT_TYPE.ROOT && gEventObject != null)
                        {
                            MLRootTag rootObjectTag = (MLRootTag)objectTag;
                            // For a group tag the child is chosen by the sibling index of the
                            // object that raised the event; without one, as on the match-end
                            // path, no tag is returned.
                            var lowObject = rootObjectTag.GetLowObject(gEventObject.transform.GetSiblingIndex());
                            var siblingIndex = gEventObject.transform.GetSiblingIndex();
                            if (lowObject == null)
                            {
                                Debug.LogError(string.Format("Navigation Error : MLRootTag do not have that child index. index {0}"
                                                            , siblingIndex));
                            }
                            else
                            {
                                lowObject.OnPicking();
                                lowObject.AddDialogEvent(dialogData._BubbleEvent, tagEvent);

                                return lowObject;
                            }
                        }
                    }
                    break;

                case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
                case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:

                    MLObjectTag objectTag_Explain = null;
                    // A picking PID of 0 skips both the lookup and the error log and returns null.
                    // EXPLAIN then opens at the origin, while BUBBLE_CLICK turns the navigation
                    // off.
                    if (step._pickingObjectPID == 0)
                        break;

                    MonoSingleton<MLObjectTagManager>.instance.GetObjectTag(step._pickingObjectPID, ref objectTag_Explain);
                    if (objectTag_Explain == null)
                    {
                        Debug.LogError(string.Format("EventSysManager NavigationSystem Error : can't find MLObjectTag. objectPID {0}", step._pickingObjectPID));
                    }
                    else
                    {
                        // single tag
                        if (objectTag_Explain.GetObjectType() == MLObjectTag.ETAG_OBJECT_TYPE.BUTTON)
                        {
                            return objectTag_Explain;
                        }
                        // group tag
                        else if (objectTag_Explain.GetObjectType() == MLObjectTag.ETAG_OBJECT_TYPE.ROOT && gEventObject != null)
                        {
                            MLRootTag rootObjectTag = (MLRootTag)objectTag_Explain;
                            var lowObject = rootObjectTag.GetLowObject(gEventObject.transform.GetSiblingIndex());
                            var siblingIndex = gEventObject.transform.GetSiblingIndex();
                            if (lowObject == null)
                            {
                                Debug.LogError(string.Format("Navigation Error : MLRootTag do not have that child index. index {0}"
                                                            , siblingIndex));
                            }
                            else
                            {
                                return lowObject;
                            }
                        }
                    }
                    break;
            }
        }

        return null;
    }

    /// <summary>
    /// Identifies this system to the navigation base as the INGAME kind.
    /// </summary>
    public override Info_NavigationData.ENAVIGATION_TYPE GetNaviType()
    {
        return Info_NavigationData.ENAVIGATION_TYPE.INGAME;
    }
}
