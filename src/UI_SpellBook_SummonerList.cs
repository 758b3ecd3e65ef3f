/*
 * Drives the scroll of summoner cards in the spell book. SetSummonerList hands the panel the item
 * count and the selected PID's index, and the panel calls SetCellData to put a card icon in each
 * cell. When a scroll settles, OnScrollMoveFinished reports the card at the start cell to the main
 * spell-book panel and refreshes the class-name label from it. InitObject must run first so the
 * panel has this linker and the main panel reference.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_SpellBook_SummonerList : CachingMonoBehaviour , IScrollCellDataLinker
{
    [SerializeField]
    private UIScrollPanel _scrollPanel;
	[SerializeField]
	private GameObject _rootScrollArrow;

    [SerializeField]
    private UILabel Label_ClassName;

    private List<UI_SpellBook_SummonerData.SummonerSpellData> _lstSummonerSpellRef = null;
    private UI_SpellBook_Main _uiSpellBookMain = null;

    #region MonoBehaviour Functions
    protected override void OnDestroy()
    {
        _scrollPanel = null;
		_rootScrollArrow = null;
        Label_ClassName = null;
        _uiSpellBookMain = null;
        _lstSummonerSpellRef = null;
        base.OnDestroy();
    }
    #endregion

    #region public interface
    public void InitObject( UI_SpellBook_Main uiMain )
    {
        _uiSpellBookMain = uiMain;

        if (_scrollPanel != null) {
            _scrollPanel.InitScrollPanel( this );
            _scrollPanel.SetFuncOnScrollMoveFinished( OnScrollMoveFinished );
        }
    }

    public void OnCloseList()
    {
        if ( _scrollPanel != null ) {
            _scrollPanel.OnClosePanel();
        }
    }

    /// <summary>
    /// Refreshes the class-name label first, from the main panel's current value. When the PID is
    /// not in the list, FindIndex returns -1 and that is passed to SetData as the start index.
    /// Scrolling and the arrow root turn on only with two or more summoners; with one, none, or no
    /// scroll panel both stay off.
    /// </summary>
    public void SetSummonerList( List<UI_SpellBook_SummonerData.SummonerSpellData> lstData , int iSummonerPID )
    {
        SetSummonerClassName();

		int iNumData = 0;
		bool bEnableScroll = false;

        if ( _scrollPanel != null )
        {
            _lstSummonerSpellRef = lstData;

            if ( _lstSummonerSpellRef != null ) {

                iNumData = _lstSummonerSpellRef.Count;
                int iArrayIdx = _lstSummonerSpellRef.FindIndex(
                    s => ( s.iCard_PID == iSummonerPID ) );

                _scrollPanel.SetData( iNumData , iArrayIdx, false );

            } else {

                // A null list is shown as an empty panel with no start index.
                _scrollPanel.SetData( 0 , -1 , false );
            }

            bEnableScroll = iNumData > 1;
            _scrollPanel.isEnableScroll = bEnableScroll;
        }

        if ( _rootScrollArrow != null ) {
            _rootScrollArrow.SetActive( bEnableScroll );
        }

    }

    private void SetSummonerClassName()
    {
        if ( Label_ClassName != null ) {
            Label_ClassName.text = ( _uiSpellBookMain == null ? string.Empty : _uiSpellBookMain.summonerClassName );
        }
    }

    public void OnClickSpellUpgrade()
    {
        if ( _uiSpellBookMain != null ) {
            _uiSpellBookMain.OnClickSummonerTraining();
        }
    }
    #endregion

    #region IScrollCellDataLinker function
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_SpellBook_Summoner uiSpellBook = uiCell as UI_SpellBook_Summoner;
        if (uiSpellBook == null)
        {
            return;
        }

        // Indexes outside the list leave the cell as it was.
        if (idxItem >= 0 && idxItem < _lstSummonerSpellRef.Count)
        {
            uiSpellBook.SetSummonerIcon(_lstSummonerSpellRef[idxItem].infoMyCard);
        }
    }

    public void OnScrollMoveFinished( int idxAbsStartCell )
    {
        // Indexes outside the list, or a missing main panel or list, change nothing.
        if ( _uiSpellBookMain != null && _lstSummonerSpellRef != null && 
             idxAbsStartCell >= 0 && idxAbsStartCell < _lstSummonerSpellRef.Count )
        {
            int iCard_PID = _lstSummonerSpellRef[idxAbsStartCell].iCard_PID;
            _uiSpellBookMain.OnSummonerChanged( iCard_PID );
            // Runs after OnSummonerChanged so the label reads the class name of the newly chosen
            // summoner.
            SetSummonerClassName();
        }
    }
    #endregion
}
