/*
 * Shows the outcome of using clear tickets. When the result list is empty, the popup hides itself
 * and shows a simple message box instead. Otherwise it registers on the popup manager's call
 * stack, becomes visible and passes the ticket count, gold, exp and results to the list. Closing
 * lets the list clean up before the popup hides and the base close runs.
 */
using static Info_Item;
using System.Collections.Generic;
using UnityEngine;


public class UI_ClearTicketResultPopup : PopupBase
{
#region MONO
    [SerializeField] UI_ClearTicketList _uiClearTicketList = null;

    //@Override
    protected override void	OnDestroy()
    {
        _uiClearTicketList = null;

        base.OnDestroy();
    }
#endregion

#region PUBLIC METHODS
    public void OpenPopup(byte byClearTicketCnt, int iShowGold, int iShowExp, List<Item_ClearTicketResult> lstClearTicketResult)
    {
        if (lstClearTicketResult.Count == 0)
        {
            SetActive(false);

            MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("NetworkMsg388");
            return;
        }

        UI_PopupManager popup_Manager = MonoSingleton<UI_PopupManager>.instance;
        // Pushed before activation so the popup manager tracks this popup as open.
        popup_Manager.PushCallStack(this);
        
        SetActive(true);

        _uiClearTicketList.SetClearTicketList(byClearTicketCnt, iShowGold, iShowExp, lstClearTicketResult);
    }

    //@Override
    public override void	ClosePopup()
    {
        // The list is cleaned up before hiding so its contents do not remain for the next
        // OpenPopup.
        _uiClearTicketList.OnClosePopup();
        SetActive(false);

        base.ClosePopup();
    }

    #endregion
    #region UI CALLBACK METHODS
    public void OnButtonClickClose()
    {
        ClosePopup();
    }
    #endregion
}
