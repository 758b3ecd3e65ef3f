/*
 * Fills a character info popup from one of three sources: a master character PID, an owned card
 * found by UID, or a stage monster. Each setter writes the name, level, card visual, ability
 * description and a one-line summary built by GetCharInfo. The PID and UID setters close the popup
 * when the lookup fails. Callers then use one of the SetPosition variants, which place the root
 * transform and make the popup visible; Awake starts it hidden.
 */
using System.Text;

using UnityEngine;
using static Info_Char;
using static Info_Map;

using My.LocalNotifications;
using static Info_Item;
using Shared.Util;
using static Info_Skill;

public class UI_CharInfoPopup : PopupBase
{
    [SerializeField] private Transform		trRoot                  = null;
    [SerializeField] private UILabel		Label_Name              = null;
    [SerializeField] private UILabel		Label_Level             = null;
    [SerializeField] private UILabel		Label_Info              = null;
    [SerializeField] private UILabel		Label_Ability           = null;

    [SerializeField] private SRCardObjectCreator cardObject         = null;

	void Awake()
	{
		this.SetActive(false);
	}

	protected override void OnDestroy()
	{
		this.trRoot  = null;
		this.Label_Name  = null;
		this.Label_Level  = null;
		this.Label_Info = null;
		this.Label_Ability = null;
		base.OnDestroy();
	}

	public void		SetCharInfo(int iPID)
	{
		Master_Char info;
		// When the PID has no master data, the popup is closed rather than left showing labels
		// from an earlier call.
		if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out info))
		{
			var sString = MonoSingleton<Info_Manager>.instance.String;

			sString.SetLabel(Label_Name, info.Name);
			Label_Level.	text		= Info_String.FormatLevelString(1);
			// A bare master character has no owned state, so the card is drawn at level 1 with
			// enhance 0 and the character's first evolution.
			cardObject.SetCardData
			(
				SRCardObject.ECARD_TYPE.CHAR,
				iPID,
				1,
				0,
				info.byFirstEvolution
			);

			Master_Skill masterSkill = info.masterAbilitySkill;
			if(masterSkill != null)
			{
				Label_Ability.text = masterSkill.GetSkillDesc();
			}
			else
			{
				// Cleared so the label does not keep the ability text from an earlier call.
				Label_Ability.text = string.Empty;
			}

			Label_Info.text = GetCharInfo(ref info);
		}
		else
		{
		    ClosePopup();
		}
	}

    public void SetCardInfo( long _UID )
    {
        PlayerMyCharInfo info = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByUID(_UID, true);
        if (info != null)
        {
            Master_Char c_MasterInfo    = info.charMasterRef;
            int iLevel                  = info.iLevel;
			
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Name, c_MasterInfo.Name);
            Label_Level.text = Info_String.FormatLevelString(iLevel);
            cardObject.SetCardData
            (
                SRCardObject.ECARD_TYPE.CHAR,
                info.iCard_PID,
                iLevel,
                info.byEnhance,
                info.byEvolution
            );

            Master_Skill masterSkill = c_MasterInfo.masterAbilitySkill;
            if (masterSkill != null)
            {
                Label_Ability.text = masterSkill.GetSkillDesc();
            }
            else
            {
                Label_Ability.text = string.Empty;
            }

            Label_Info.text = GetCharInfo(ref c_MasterInfo);
        }
        else
        {
            ClosePopup();
        }
    }

	/// <summary>
	/// Unlike SetCharInfo, an unknown PID leaves the popup untouched instead of closing it.
	/// </summary>
	public void		SetMonsterInfo(int charPID, Master_Stage stageInfo)
	{
        Master_Char charInfo;
        if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(charPID, out charInfo) == true)
        {
            SetMonsterInfo(charInfo, stageInfo);
        }
	}

    /// <summary>
    /// Level, enhance and evolution come from stageInfo.Monster, so stageInfo must not be null; a
    /// null sCharInfo changes nothing.
    /// </summary>
    public void SetMonsterInfo(Master_Char sCharInfo, Master_Stage stageInfo)
    {
        if (sCharInfo != null)
        {
            byte byEvolution    = stageInfo.Monster.byEvolution;
            byte byEhance       = stageInfo.Monster.byEnhance;
            int iLevel          = stageInfo.Monster.iLevel;

			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Name, sCharInfo.Name);
            Label_Level.text = Info_String.FormatLevelString(iLevel);
            cardObject.SetCardData
            (
                SRCardObject.ECARD_TYPE.CHAR, 
                sCharInfo.PID,
                iLevel,
                byEhance,
                byEvolution
            );

            Master_Skill masterSkill = sCharInfo.masterAbilitySkill;
            if (masterSkill != null)
            {
                Label_Ability.text = masterSkill.GetSkillDesc();
            }
            else
            {
                Label_Ability.text = string.Empty;
            }

            Label_Info.text = GetCharInfo(ref sCharInfo);
        }
    }

	/// <summary>
	/// Builds "tribe, position group, attack type". Position picks the middle part: below 20000
	/// gives Popup54, 20000 to 29999 gives Popup55, and anything higher gives Popup56. For example,
	/// Position 25000 fails the first test, passes the second, and produces "tribe, Popup55 text,
	/// attack type". sInfo is passed by ref but only read.
	/// </summary>
	private string GetCharInfo(ref Master_Char sInfo)
	{
	    var refString = MonoSingleton<Info_Manager>.instance.String;
	    var sb = new StringBuilder();
	    sb.Append(string.Format("{0}, ", refString.GetTribeString(sInfo.CardType.TribeType)));
	    string strType = string.Empty;
	    if (sInfo.Position < 20000)
	    {
	        strType = string.Format("{0}, ", refString.GetString("Popup54"));
	    }
        else if (sInfo.Position < 30000)
	    {
            strType = string.Format("{0}, ", refString.GetString("Popup55"));
	    }
	    else
	    {
            strType = string.Format("{0}, ", refString.GetString("Popup56"));
	    }
        sb.Append(strType);

        sb.Append(refString.GetAtkTypeString(sInfo.AtkType));

	    return sb.ToString();
	}

	/// <summary>
	/// Resets the root to unit scale at its parent's origin before showing.
	/// </summary>
	public void		SetPosition()
	{
		trRoot.localScale = Vector3.one;
		trRoot.localPosition = Vector3.zero;

        SetActive(true);
	}

	public void		SetPosition_World(Vector3 vec_Pos)
	{
		trRoot.position = vec_Pos;

        SetActive(true);
	}

    /// <summary>
    /// The world position is applied first and the padding is added afterwards in local space. A
    /// padding of (-200, 150, 0) therefore shifts the popup in the parent's units, not in world
    /// units.
    /// </summary>
    public void SetPosition_World(Vector3 vec_Pos, Vector3 vec_Padding)
    {
        trRoot.position = vec_Pos;
        trRoot.localPosition = trRoot.localPosition + vec_Padding;

        SetActive(true);
    }

	public override void	ClosePopup()
	{
		base.ClosePopup();
	}
}
