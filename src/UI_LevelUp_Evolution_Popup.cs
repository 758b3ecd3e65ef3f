/*
 * Shows an evolution result: the character's big-profile card, stars for the new evolution level
 * and the before/after stat comparison, then shows itself. Unlike the enhance popup, it leaves the
 * stat panel at its current position.
 */
using UnityEngine;

public class UI_LevelUp_Evolution_Popup : UI_LevelUp_Base
{
    [SerializeField]
    private SRCardObjectCreator _uiCard;	// 캐릭터카드

    [SerializeField]
    private UIEvolutionStars _uiEvolutionStars;	

    [SerializeField]
    UI_LevelUp_CharStat _uiStatObject;

    protected override void OnDestroy()
    {
        _uiCard = null;
        _uiEvolutionStars = null;
        _uiStatObject = null;

        base.OnDestroy();
    }

    /// <summary>
    /// 각성 정보
    /// </summary>
    public void SetEvolutionInfo(PlayerMyCharInfo myChar, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT)
    {
        _uiCard.SetCardData(SRCardObject.ECARD_TYPE.IMG_BIG_PROFILE, myChar.iCard_PID);
        _uiEvolutionStars.SetEvolution(myChar.byEvolution);

        _uiStatObject.SetStatInfo(myChar, prevBattlerPower, prevSTR, prevAGI, prevINT);

        SetActive(true);
    }
}
