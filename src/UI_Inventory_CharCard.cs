/*
 * Scroll cell that shows one character card in the inventory popups and keeps its card UID and
 * PID, which the popups read back when a cell is selected.
 */
using UnityEngine;


public class UI_Inventory_CharCard : UIScrollCell
{
    [SerializeField]
    private SRCardObjectCreator _CardObject;

    private long lUID;

    public int PID;


    //////////////////////////////////////////////////////////////////////////
    protected override void OnDestroy()
    {
        _CardObject = null;

        base.OnDestroy();
    }

    public void SetCharCardData(PlayerMyCharInfo charInfo, bool showGradeStar = true)
    {
        lUID = charInfo.nCard_UID;
        PID = charInfo.iPID;
        
		// The card is drawn in the MY_CARD_INVEN style; showGradeStar controls whether grade stars
		// appear.
		_CardObject.SetCardData(SRCardObject.ECARD_TYPE.MY_CARD_INVEN, charInfo.iCard_PID, charInfo.GetLevel(), charInfo.byEnhance
            , charInfo.byEvolution, true, 0, showGradeStar);
    }

    public long GetCardUID()
    {
        return lUID;
    }
}
