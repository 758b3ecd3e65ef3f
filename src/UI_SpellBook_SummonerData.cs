/*
 * Holds the spell-book state for summoner cards. InitSummonerList builds one SummonerSpellData per
 * summoner card, kept both in a dictionary by card PID and in list order, then selects the deck's
 * current summoner. SetCurrSummoner clears the per-summoner fields and, when the PID is known,
 * passes that card's training exp to getInfos, which caches the exp tier, class name and next
 * spell to open. Training replies go through getInfos again with the new exp. InitSummonerList
 * must run before SetCurrSummoner, since the dictionary is created there.
 */
using SRNet;
using System.Collections.Generic;
using System.Text;

public class UI_SpellBook_SummonerData
{
    #region Data Type
    /// <summary>
    /// Per-card snapshot: the card's ids and player info, its summoner master entry and its spell
    /// list, all read once at construction.
    /// </summary>
    public class SummonerSpellData
    {
        public readonly int iCard_PID;
        public readonly long nCard_UID;

        public readonly PlayerMyCharInfo infoMyCard;
        public readonly Info_Char.Master_SummonerChar masterSummonerRef;

        private List<Info_Spell.Master_Spell> _lstSpell;

        #region public interface
        public List<Info_Spell.Master_Spell> lstSpell { get { return _lstSpell; } }

        /// <summary>
        /// Re-sorts the cached spell list in place through the spell manager, keyed by this card's
        /// PID, and returns the same list instance that lstSpell exposes.
        /// </summary>
        public List<Info_Spell.Master_Spell> Recv_Rpy_Spell_Inprint() {

            Info_Manager.instance.Spell.SortSpellList( iCard_PID , ref _lstSpell );

            return _lstSpell;
        }
        #endregion

        public SummonerSpellData( Info_Manager infoMgr , PlayerMyCharInfo infoCard )
        {
            iCard_PID = infoCard.iCard_PID;
            nCard_UID = infoCard.nCard_UID;

            infoMyCard = infoCard;

            // The return value is ignored; masterSummonerRef keeps whatever the lookup writes to
            // its out parameter.
            infoMgr.Char.TryGetSummoner( iCard_PID , out masterSummonerRef );

            _lstSpell = infoMgr.Spell.GetSpellList( iCard_PID );
        }
    }
    #endregion

    #region var
    /// <summary>
    /// The dictionary and the list hold the same SummonerSpellData objects: the dictionary serves
    /// PID lookups in SetCurrSummoner, and the list gives the scroll order in the UI.
    /// </summary>
    private Dictionary<int , SummonerSpellData> _dicSummonerSpell;
    private List<SummonerSpellData> _lstSummonerSpell;

    private SummonerSpellData _currSummonerData;

    private int _iCurrSummonExp;
    private int _iCurrSummonLevel;

    /// <summary>
    /// Exp tier last found for _iCurrSummonExp; getInfos reuses it until the exp exceeds its
    /// iCom_EndExp.
    /// </summary>
    private Info_Spell.Master_SummonExp _infoSummonExp;
    private Info_Spell.Master_Spell _infoNextOpenSpell;
    private string _strSummonerClassName = string.Empty;
    #endregion

    #region public interface
    public List<SummonerSpellData> lstSummonerSpell { get { return _lstSummonerSpell; } }

    /// <summary>
    /// Both ids read 0 when no summoner is selected, including after a failed SetCurrSummoner.
    /// </summary>
    public int iCurrSummonerCardPID { get { return ( _currSummonerData == null ? 0 : _currSummonerData.iCard_PID ); } }
    public long nCurrSummonerCardUID { get { return ( _currSummonerData == null ? 0 : _currSummonerData.nCard_UID ); } }
    public int iSummonTrainExp { get { return _iCurrSummonExp; } }
    public string summonerClassName { get { return _strSummonerClassName; } }
    public Info_Spell.Master_SummonExp infoSummonExp { get { return _infoSummonExp; } }
    public Info_Spell.Master_Spell infoNextOpenSpell { get { return _infoNextOpenSpell; } }

    /// <summary>
    /// Tears down the instance and nulls the caller's reference; a null reference is left as it is.
    /// </summary>
    public static void Destroy( ref UI_SpellBook_SummonerData td )
    {
        if ( td != null ) {
            td.doDestroy();
            td = null;
        }
    }

    /// <summary>
    /// Resets only the selection and its cached tier, level, name and next spell; the summoner
    /// dictionary and list are kept. Nulling _infoSummonExp forces the next getInfos to look the
    /// tier up again.
    /// </summary>
    public void Clear()
    {
        _currSummonerData = null;
        _iCurrSummonExp = 0;
        _iCurrSummonLevel = 0;
        _strSummonerClassName = string.Empty;
        _infoSummonExp = null;
        _infoNextOpenSpell = null;
    }

    public void InitSummonerList()
    {
        _dicSummonerSpell = new Dictionary<int , SummonerSpellData>();
        _lstSummonerSpell = new List<SummonerSpellData>();

        Info_Manager infoMgr = Info_Manager.instance;
        List<PlayerMyCharInfo> lstCard = infoMgr.Card.GetSummonerCardList();

        foreach ( PlayerMyCharInfo c in lstCard ) {

            SummonerSpellData sd = new SummonerSpellData( infoMgr , c );

            // Dictionary.Add throws if two cards share a card PID, so the card list must hold each
            // PID once.
            _dicSummonerSpell.Add( c.iCard_PID , sd );
            _lstSummonerSpell.Add( sd );
        }

        initCurrSummoner();
    }

    /// <summary>
    /// Selects the summoner set as current in the deck; if that PID is not among the summoner
    /// cards, nothing ends up selected.
    /// </summary>
    private void initCurrSummoner()
    {
        int iCardPID = Info_Manager.instance.Deck.CurrentSummoner.PID;
        SetCurrSummoner( iCardPID );
    }

    public bool SetCurrSummoner( int iCard_PID )
    {
        // Clear runs first, so a PID not in the dictionary leaves no summoner selected and returns
        // false, with TryGetValue writing null into _currSummonerData.
        Clear();

        if ( _dicSummonerSpell.TryGetValue( iCard_PID , out _currSummonerData ) == false ) {
            return false;
        }

        return getInfos( _currSummonerData.infoMyCard.iSummonTrainExp );
    }

    public List<Info_Spell.Master_Spell> GetSpellList()
    {
        return ( _currSummonerData == null ? null : _currSummonerData.lstSpell );
    }
    #endregion

    #region private method
    /// <summary>
    /// Stores the new exp and looks the tier up only when none is cached or the exp has passed the
    /// cached tier's iCom_EndExp. For example, with a tier ending at 500, exp 480 reuses it while
    /// 520 triggers a new lookup. Returns whether a tier is cached.
    /// </summary>
    private bool getInfos( int iSumExp )
    {
        _iCurrSummonExp = iSumExp;

        if ( _infoSummonExp == null ||
             _iCurrSummonExp > _infoSummonExp.iCom_EndExp )
        {
            Info_Manager infoMgr = Info_Manager.instance;

            if ( infoMgr.Spell.TryGetSummonerClassInfo( _iCurrSummonExp , out _infoSummonExp ) == true ) {

                int iNewLevel = _infoSummonExp.iSumLevel;
                // The class name is rebuilt only when the level rises; after Clear the level is 0,
                // so any level above 0 rebuilds it.
                if ( _iCurrSummonLevel < iNewLevel ) {
                    _strSummonerClassName = string.Format( "{0}{1} {2}" , _infoSummonExp.iSumLevel , infoMgr.String.GetString( "Spell28" ) , infoMgr.String.GetString( "SummonerGrade1" ) );
                }

                // The next spell is fetched again when none is cached or the cached one reports
                // IsEnableOpen for the new level; otherwise the cached spell stays.
                if ( _infoNextOpenSpell == null || _infoNextOpenSpell.IsEnableOpen( iNewLevel ) == true ) {

                    // Uses the current card's PID, which reads 0 when no summoner is selected.
                    infoMgr.Spell.TryGetNextOpenSpell( iCurrSummonerCardPID , iNewLevel , out _infoNextOpenSpell );
                }

                _iCurrSummonLevel = iNewLevel;

            } else {
                // When no tier matches the exp, the next spell is cleared and _infoSummonExp holds
                // whatever the failed lookup wrote.
                _infoNextOpenSpell = null;
            }
        }

        return ( _infoSummonExp != null );
    }

    private void doDestroy()
    {
        Util.DicDeleteAll( ref _dicSummonerSpell );

        if ( _lstSummonerSpell != null ) {
            _lstSummonerSpell.Clear();
            _lstSummonerSpell = null;
        }

        _infoSummonExp = null;
        _infoNextOpenSpell = null;
    }
    #endregion

    #region Packet
    /// <summary>
    /// Sends the train request for the current card's UID; Recv_Rpy_Spell_Train takes the new exp
    /// from the reply.
    /// </summary>
    public void Send_Req_Spell_Train( byte reqType )
    {
        Singleton<NetManager_GS>.instance.Send_Req_Spell_Train( nCurrSummonerCardUID , reqType );
    }

    public bool Recv_Rpy_Spell_Train( int iSumExp )
    {
        return getInfos( iSumExp );
    }

    public List<Info_Spell.Master_Spell> Recv_Rpy_Spell_Inprint()
    {
        return ( _currSummonerData == null ? null : _currSummonerData.Recv_Rpy_Spell_Inprint() );
    }
    #endregion
}
