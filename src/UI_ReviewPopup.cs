/*
 * Asks the user for a store review at most until they answer. Either choice clears the user's
 * review flag, and CBT users never see the popup.
 */
using UnityEngine;


public class UI_ReviewPopup : PopupBase
{
    #region public method

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void ClosePopup()
    {
        base.ClosePopup();
    }

    /// <summary>
    /// Any hide turns event-system navigation back on, whatever path closed the popup.
    /// </summary>
    public override void SetActive(bool bActive)
    {
        if (!bActive)
            MonoSingleton<EventSysManager>.instance.mNavigation.SetEnable(true);

        base.SetActive(bActive);
    }

    public void OpenReviewPopup()
    {

        // For CBT users the flag is cleared and the popup stays hidden.
        if (MonoSingleton<Info_Manager>.instance.User.bIsCBT)
        {
            MonoSingleton<Info_Manager>.instance.User.SetReviewFlag(false);
            return;
        }

        SetActive(true);
    }

    public void OnClickReview()
    {
        MonoSingleton<GameManager>.instance.StoreReviewPopupOn();            
        MonoSingleton<Info_Manager>.instance.User.SetReviewFlag(false);
        SetActive(false);
    }

    public void OnClickCancel()
    {
        MonoSingleton<Info_Manager>.instance.User.SetReviewFlag(false);
        SetActive(false);
    }

    /// <summary>
    /// Opens the review popup when the flag is set, and returns whether it did, so callers can tell
    /// a popup is now showing.
    /// </summary>
    public static bool CheckReviewFlag()
    {
        if (MonoSingleton<Info_Manager>.instance.User.GetReviewFlag())
        {
            MonoSingleton<UI_PopupManager>.instance.Review_Popup.OpenReviewPopup();
            return true;
        }

        return false;
    }
    #endregion
}
