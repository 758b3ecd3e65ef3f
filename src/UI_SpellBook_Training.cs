/*
 * Training panel for the current summoner. OpenUpgradeInfo shows it, passes the summoner data to
 * the upgrade sub-panel and loads a preview character of the current summoner card in its idle
 * motion. A training reply refreshes the upgrade sub-panel and switches the preview to the
 * training motion.
 */
using UnityEngine;

public class UI_SpellBook_Training : CachingMonoBehaviour
{
    #region const variable
    private const SpriteAniName.E_TYPE c_previewChar_Idle = SpriteAniName.E_TYPE.Training_in;
    private const SpriteAniName.E_TYPE c_previewChar_Train = SpriteAniName.E_TYPE.Training_out;
    #endregion

    [SerializeField]
    private UI_SpellBook_TrainingUpgrade _uiUpgrade;
	[SerializeField]
	private GameObject _posChar;
	[SerializeField]
	private int _charSortOrder;
        
    private CharUI _previewChar;

    #region MonoBehaviour Functions

    protected override void OnDestroy()
    {
        _uiUpgrade = null;
        _posChar = null;
        _previewChar = null;
        base.OnDestroy();
    }
    #endregion

    #region public interface
    public void OpenUpgradeInfo( UI_SpellBook_SummonerData data )
    {
        SetActive(true);

        if (_uiUpgrade != null) {
            _uiUpgrade.SetData( data );
        }

		if (_previewChar == null) {
			// The preview is created once, under _posChar or under this object when that slot is
			// empty, and is reused on later openings.
			_previewChar = CharUI.Create( _posChar != null ? _posChar : cachingGO );
		}

		if (_previewChar != null) {
			_previewChar.SetChar( data.iCurrSummonerCardPID , false , _charSortOrder , c_previewChar_Idle , true , OnCharLoadingDone );
			_previewChar.PlayStart();
		}
    }

    /// <summary>
    /// Runs once the preview has loaded and loads the audio clips of both the idle and training
    /// motions, so either can play later.
    /// </summary>
    private void OnCharLoadingDone () {
        if (_previewChar == null)
            return;

        _previewChar.LoadMotionAudioClips(c_previewChar_Idle);
        _previewChar.LoadMotionAudioClips(c_previewChar_Train);
    }

    /// <summary>
    /// Hides the panel and has the sub-panel stop its next-spell effects; the preview character is
    /// kept.
    /// </summary>
    public void CloseUpgradePanel()
    {
        SetActive(false);
        
        if ( _uiUpgrade != null ) {
            _uiUpgrade.OnClosePanel();
        }
    }

    #endregion

    #region Packet
    public void Recv_Rpy_Spell_Train()
    {
        if ( _uiUpgrade != null ) {
            _uiUpgrade.Recv_Rpy_Spell_Train();
        }
        
        if ( _previewChar != null ) {
            _previewChar.SetMotion( c_previewChar_Train , true );
        }
    }
    #endregion
}
