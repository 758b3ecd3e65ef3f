/*
 * Shows an enhance result: an optional skill row when the new enhance level has a skill, a stat
 * comparison, and before/after character icons. The refund list is kept and handed to the refund
 * popup when this content closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_LevelUp_Enhance_Popup : UI_LevelUp_Base
{		
	[SerializeField]
	private UI_LevelUp_CharIcon _uiCharIcons;

	[SerializeField]
	private GameObject _rootSkill;
    [SerializeField]
    private UITexture Tex_Skill;
    [SerializeField]
    private UILabel Label_SkillName;

    [SerializeField]
    UI_LevelUp_CharStat _uiStatObject;

    Vector3[] vec_BattleValue = new Vector3[2];
    List<SRNet.SItem> lstRefuned = new List<SRNet.SItem>();

    protected override void OnDestroy()
    {        
		_uiCharIcons = null;
		_rootSkill = null;
		Label_SkillName = null;
        Tex_Skill = null;

        _uiStatObject = null; 

        base.OnDestroy();
    }

    /// <summary>
    /// 증화 정보    
    /// </summary>
    public void SetEnhanceInfo(PlayerMyCharInfo myChar, byte byPrevEnhance, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT, List<SRNet.SItem> _lstRefund)
    {        
        // Keeps the caller's list itself, not a copy, until the close hook passes it on.
        lstRefuned = _lstRefund;

        int iCharPID = myChar.iCard_PID;
        byte byCurrEnhance = myChar.byEnhance;
        byte byCurrEvolution = myChar.byEvolution;        

        // Skill visibility is decided first because the stat panel and icons take their position
        // from it.
        bool bIsSkillOn = SetSkillIcon(iCharPID, byCurrEnhance);
        _rootSkill.SetActive(bIsSkillOn);

        _uiStatObject.SetStatInfo(myChar, prevBattlerPower, prevSTR, prevAGI, prevINT);
        _uiStatObject.SetPosition(bIsSkillOn);

        // Evolution is passed twice because only the enhance level changes here.
        _uiCharIcons.SetCharIcon(iCharPID, byCurrEvolution, byPrevEnhance, byCurrEvolution, byCurrEnhance);
        _uiCharIcons.SetPosition(bIsSkillOn);

        SetActive(true);
    }

    /// <summary>
    /// 증강 정보중 스킬 아이콘 정보 표시 
    /// </summary>
    /// <returns> true 스킬 중첩시 / false 스킬 중첩 안하는 케릭터 </returns>
    private bool SetSkillIcon(int iCard_PID, byte byCurrEnance)
    {
        Info_Skill.Master_Skill skillInfo = null;
        int iPID = MonoSingleton<Info_Manager>.instance.Char.GetCharSkillPIDByEnhance(iCard_PID, byCurrEnance);
        // A PID of 0 or less means no skill at this enhance level; the row is hidden and its icon
        // and name are left untouched.
        if (iPID <= 0)
            return false;
       
        MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iPID, out skillInfo);

        IconUtil.SetSkillIcon(skillInfo, Tex_Skill);
        // If the skill data is missing the name is blanked, but the method still returns true, so
        // the row shows.
        Label_SkillName.text = skillInfo == null ? string.Empty : skillInfo.GetSkillName();

        return true;
    }

    /// <summary>
    /// Reports whether the last SetEnhanceInfo showed the skill row.
    /// </summary>
    public bool CheckSkillIcon()
    {
        return _rootSkill.activeSelf;
    }

    protected override void onCloseThisContent()
    {
        // Runs after CloseThisContent has hidden this panel.
        MonoSingleton<UI_PopupManager>.instance.Refund_Popup.OpenRefundPopup(lstRefuned);
    }
}
