/*
 * Scroll cell data source for roulette gifts. Init registers it with the scroll panel and then
 * runs the onInit hook for subclasses. SetCellData reads _lstGift, which is cleared on disable, so
 * it must be assigned again before the panel asks for cells.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_RouletteSlotList : CachingMonoBehaviour, IScrollCellDataLinker
{
    [SerializeField]
    protected UIScrollPanel                 _uiScrollPanel;

    protected List<Info_Roulette.RouletteGift_Master>   _lstGift;
    //----------------------------------------------------------------------------------------------------------

    protected virtual void onInit()
    {

    }
    public void Init()
    {
        _uiScrollPanel.InitScrollPanel(this);

        onInit();

    }

    protected override void OnDestroy()
    {
        _uiScrollPanel = null;
        _lstGift = null;

        base.OnDestroy();
    }

    private void OnDisable()
    {
        _lstGift = null;
    }

    public void SetCellData(UIScrollCell uiCell, int idxCell)
    {
        UI_RouletteCellSlot uiScrollCell = uiCell as UI_RouletteCellSlot;
        if(uiScrollCell == null)
            return;

        // Out-of-range indexes and cells that are not roulette slots are skipped.
        if(idxCell >= 0 && idxCell < _lstGift.Count)
            uiScrollCell.SetData(_lstGift[idxCell]);
    }
}
