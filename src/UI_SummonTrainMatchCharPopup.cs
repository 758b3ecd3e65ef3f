/*
 * Shows the opponent for the current summon-training stage before a battle. Open reads the stage
 * id from Info_Manager. For a secret stage it shows the secret card and a fixed string. Otherwise
 * it fills the name and card from the match char, or blanks them when there is no master char.
 * OnClickBattle closes the popup and opens deck setting for the stored stage id. Init and
 * OnClickClose hide the popup root and this object.
 */
using UnityEngine;

public class UI_SummonTrainMatchCharPopup : CachingMonoBehaviour
{
    [SerializeField]
    private GameObject _rootPopup;

    [SerializeField]
    private UILabel Label_Step;
    [SerializeField]
    private UILabel Label_Name;

    [SerializeField]
    private GameObject _secretCard;
    [SerializeField]
    private SRCardObjectCreator _uiCard;

    private int _iStagePID;

    protected override void OnDestroy()
    {
        Label_Step = null;
        Label_Name = null;

        _secretCard = null;
        _uiCard = null;
        base.OnDestroy();
    }

    public void Init() { OnClickClose(); }
    public void Open()
    {
        _rootPopup.SetActive(true);
        SetActive(true);

        // Kept in a field so OnClickBattle can pass the same id after the popup has closed.
        _iStagePID = MonoSingleton<Info_Manager>.instance.SummonTraining.iStagePID;
        bool isSecretStage = Info_SummonTraining.IsSceretStage(_iStagePID);
        _secretCard.SetActive(isSecretStage);

        // NGUI color tags wrap the stage number, magenta for secret stages and yellow otherwise,
        // and [-] ends the color. Normal stage 4 gives "[ffff00]4[-]/15".
        Label_Step.text = string.Format("{0}{1}[-]/{2}", isSecretStage ? "[ff00ff]" : "[ffff00]", _iStagePID, 15);
        if (isSecretStage)
        {
            Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString("SummonTraining11");
        }
        else
        {
            Info_SummonTraining.MatchCharInfo matchInfo = MonoSingleton<Info_Manager>.instance.SummonTraining.GetMatchChar();
            Info_Char.Master_Char masterChar = matchInfo.masterChar;
            if (masterChar != null)
            {
                Label_Name.text = MonoSingleton<Info_Manager>.instance.Char.GetCharName(matchInfo.iChar_PID);
                _uiCard.SetUnitCardData(masterChar, matchInfo.iLevel, matchInfo.byEnhance, matchInfo.byEvolution);
            }
            else
            {
                Label_Name.text = string.Empty;
                // With no master char the card shows as UNKNOWN, with every value zero.
                _uiCard.SetCardData(SRCardObject.ECARD_TYPE.UNKNOWN, 0, 0, 0, 0);
            }
        }
    }

    public void OnClickBattle()
    {
        // Closes before opening deck setting, so the popup is hidden behind the next panel.
        OnClickClose();
        MonoSingleton<PanelManager>.instance.OpenDeckSetting(Def.EGAME_MODE_TYPE.SUMMON_TRAINING, _iStagePID, false);
    }
    public void OnClickClose()
    {
        _rootPopup.SetActive(false);
        SetActive(false);
    }
}
