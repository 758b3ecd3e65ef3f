/*
 * Shows the roulette gift list in a scroll panel. Open fetches the list from Info_Roulette and
 * gives the panel its count, and the panel then calls SetCellData for each visible cell. Close
 * drops the list and hides the view.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_RouletteRewardList : CachingMonoBehaviour, IScrollCellDataLinker
{
    [SerializeField]
    protected UIScrollPanel _uiScrollPanel;

    protected List<Info_Roulette.RouletteGift_Master>   _lstGift;

    //----------------------------------------------------------------------------------------------------------

    public void Init()
    {
        // Registers this object as the cell data source, then starts closed.
        _uiScrollPanel.InitScrollPanel(this);

        Close();
    }

    protected override void OnDestroy()
    {
        _uiScrollPanel = null;

        Util.ListDeleteAll(ref _lstGift);

        base.OnDestroy();
    }

    public void Open()
    {
        SetActive(true);


        _lstGift = MonoSingleton<Info_Manager>.instance.Roulette.GetGiftList();

        
        _uiScrollPanel.SetData(_lstGift.Count);
    }

    public void Close()
    {
        _lstGift = null;

        SetActive(false);
    }

    //----------------------------------------------------------------------------------------------------------

    // for ESC key
    public bool ESCCloseEvent()
    {
        bool bExcuted = false;

        // Returns true only when the view was open and has now closed, so the caller stops
        // handling ESC.
        if (activeSelf)
        {
            bExcuted = true;
            Close();
        }

        return bExcuted;
    }

    public void OnClickClosePopup()
    {
        Close();
    }

    public void SetCellData(UIScrollCell uiCell, int idxCell)
    {
        UI_RouletteCellSlot uiScrollCell = uiCell as UI_RouletteCellSlot;
        if(uiScrollCell == null)
            return;

        // Cells of other types and out-of-range indexes are left unchanged.
        if(idxCell >= 0 && idxCell < _lstGift.Count)
            uiScrollCell.SetData(_lstGift[idxCell]);

    }
}
