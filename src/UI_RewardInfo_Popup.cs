/*
 * Base reward popup. It lists reward items under a localized description, plays an opening
 * animation and keeps an optional callback that runs on close. Its overloads take either
 * SRewardInfo lists or a RewardItemDataPack, and all of them end in the overload that takes a
 * description key. That overload shows the popup and pushes it onto the popup manager's call
 * stack.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_RewardInfo_Popup : PopupBase
{
    #region   [Enum, Class, Struct]
    public delegate void Event_GetReward();

    public struct SRewardInfo
    {
        public int iPID;
        public int iQty;
        public bool bIsCard;
    }

    #endregion

    /// <summary>
    /// The string key used for the description when the caller gives none.
    /// </summary>
    private const string DefaultDes = "Market15";

    [SerializeField]
    private UI_RewardInfo_ItemList _uiItemList;

    [SerializeField]
    private UILabel _labelRewardDes;

    [SerializeField]
    private Animator _popupAni;

    private Event_GetReward _funcRewardEvent;

    protected override void OnDestroy()
    {
        _uiItemList = null;
        _funcRewardEvent = null;

        _labelRewardDes = null;

        _popupAni = null;

        base.OnDestroy();
    }

    #region public method
    /// <summary>
    /// After opening, this reports the condition to lobby navigation, but only while navigation is
    /// waiting on the chapter reward popup condition.
    /// </summary>
    public void OpenRewardPopup(List<SRewardInfo> lstReward, Event_GetReward funcEvent = null)
    {
        OpenRewardPopup(DefaultDes, lstReward, funcEvent);
        if(LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.CHATER_REWARD_POPUP))
            LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.CHATER_REWARD_POPUP, 0, true);
    }

    /// <summary>
    /// strDes is a string key, not display text: it is looked up in the string table.
    /// </summary>
    public void OpenRewardPopup(string strDes, List<SRewardInfo> lstReward, Event_GetReward funcEvent = null)
    {
        SetActive(true);
        _popupAni.enabled = true;

        _labelRewardDes.text = MonoSingleton<Info_Manager>.instance.String.GetString(strDes);

        _uiItemList.SetItemList(lstReward);
        _funcRewardEvent = funcEvent;

        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
    }


    /// <summary>
    /// Each pack entry turns into one SRewardInfo, which carries its delta quantity and its card
    /// flag.
    /// </summary>
    public void OpenRewardPopup(RewardItemDataPack rewardPack, Event_GetReward funcEvent = null)
    {
        List<SRewardInfo> lstReward = new List<SRewardInfo>();
        for (int i = 0; i < rewardPack.Count; ++i)
        {
            SRewardInfo stRewardInfo = new SRewardInfo
            {
                bIsCard = rewardPack[i].bGetCardFromItem,
                iPID = rewardPack[i].iPID,
                iQty = rewardPack[i].iDeltaQty,
            };

            lstReward.Add(stRewardInfo);
        }

        OpenRewardPopup(lstReward, funcEvent);
    }

    public override void ClosePopup()
    {
        if (_funcRewardEvent != null)
        {
            // The reward callback runs before the popup hides.
            _funcRewardEvent();
        }

        // Rebind returns the animator to its default pose, and disabling it lets the opening
        // animation play from the start on the next open.
        _popupAni.Rebind();
        _popupAni.enabled = false;

        _uiItemList.SetHideAll();

        base.ClosePopup();
    }
    #endregion
}
