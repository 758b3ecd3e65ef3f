/*
 * Manages up to two shields on a character: a base shield with its own hit points and a special
 * shield that absorbs one whole non-base hit. AddShield fills a slot and can start a countdown,
 * SetDamage lets incoming damage hit the shields before the character, and Update runs the
 * countdowns. When both slots are empty, the character is told to destroy this shield object. Each
 * slot keeps a buff icon, and the special shield's effect hides the base one.
 */
using System;
using UnityEngine;


public class DefensiveMatrix : CachingMonoBehaviour
{
    #region BaseShield

    /// <summary>
    /// Countdown shared by both shield kinds. Without SetEndTime, a shield has no time limit.
    /// </summary>
    class ShieldInfo
    {
        public int pidSkill;

        bool bEndTimeflag;
        float fEndTime;

        public void SetEndTime(float t)
        {
            bEndTimeflag = true;
            fEndTime = t;
        }

        /// <summary>
        /// Returns true once, on the frame the time runs out, and then stops counting.
        /// </summary>
        public bool UpdateEndTime(float dt)
        {
            bool bEnd = false;

            if (bEndTimeflag)
            {
                fEndTime -= dt;
                if (fEndTime <= 0f)
                {
                    bEnd = true;
                    fEndTime = 0f;

                    bEndTimeflag = false;
                }
            }

            return bEnd;
        }
    }


    class BaseShieldInfo : ShieldInfo
    {
        public int ShieldHP;
        public int ShieldHPMax;
        public bool bDamageToHP; // 흡수 피해를 체력 회복에 반영할 것인가
        public int iDestroy_CallSkillID; // BaseShield._ShieldHp이 없어질 때 불리는 스킬에 대한 id.
    }

    class SpecialShieldInfo : ShieldInfo
    {
    }


    public Char defensiveMatrixChar;

    BaseShieldInfo _baseShield;

    SpecialShieldInfo _specialShield;

    public Info_Skill.eSkill_Shield_Type eShieldType
    {
        get
        {
            // When both shields exist, the special shield is reported.
            return (_specialShield != null) ? Info_Skill.eSkill_Shield_Type.Special_Shield
                : (_baseShield != null) ?  Info_Skill.eSkill_Shield_Type.Shield : Info_Skill.eSkill_Shield_Type.None;
        }
    }


    void Awake ()
    {
        // Stays inactive until a shield is added.
        SetActive(false); // Use only when control by other objects.
    }

    public void AddShield(Info_Skill.Master_Skill skill, int hp, Char targetChar)
    {
        defensiveMatrixChar = targetChar;

        ShieldInfo shieldinfo = null;

        // Any type other than Shield is treated as a special shield.
        if (skill.eShieldType == Info_Skill.eSkill_Shield_Type.Shield)
        {
            Add_BaseShield(skill, hp);
            shieldinfo = _baseShield;
        }
        else
        {
            Add_SpecialShield(skill);
            shieldinfo = _specialShield;
        }


        // A positive end time starts or restarts the countdown. If a special shield already
        // exists, Add_SpecialShield keeps it, so only its timer is reset here.
        if (skill.fDefensiveMatrix_EndTime > 0f)
        {
			Debug.LogFormat("SetDefense_Time({0})", skill.fDefensiveMatrix_EndTime);
            shieldinfo.SetEndTime(skill.fDefensiveMatrix_EndTime);
        }
    }

    void Add_BaseShield(Info_Skill.Master_Skill skill, int hp)
    {
        SetActive(true);

        if (_baseShield == null)
            _baseShield = new BaseShieldInfo();

        // Reapplying a base shield refills it to the new hp and resets the maximum used for the
        // HUD ratio.
        _baseShield.ShieldHP = hp;
        _baseShield.ShieldHPMax = hp;
        defensiveMatrixChar.HUD_SetSheildValue(1f);

        _baseShield.bDamageToHP = skill.bDefensiveMatrix_DamageAbsorb;
        _baseShield.iDestroy_CallSkillID = skill.iDefensiveMatrixDestroy_CallSkillID;

        if (_specialShield == null)
            defensiveMatrixChar.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Shield);

        BuffIcon_Add(ref _baseShield.pidSkill, skill.iPID);
    }

    public void onBaseShieldDisappear()
    {
        BuffIcon_Del(ref _baseShield.pidSkill);

        defensiveMatrixChar.NotifyBaseShieldDisappear(_baseShield.iDestroy_CallSkillID);

        _baseShield = null;

        checkDestroyShieldOrNot();
    }


    void Add_SpecialShield(Info_Skill.Master_Skill skill)
    {
        // A second special shield is ignored while one exists.
        if (_specialShield != null)
            return;

        SetActive(true);

        if (_specialShield == null)
            _specialShield = new SpecialShieldInfo();

        if (_baseShield != null) // can exist both base shield and skill shield.
            defensiveMatrixChar.BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Shield);

        defensiveMatrixChar.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Special_Shield);

        BuffIcon_Add(ref _specialShield.pidSkill, skill.iPID);
    }

    public void onSkillShieldDisappear()
    {
        BuffIcon_Del(ref _specialShield.pidSkill);

        defensiveMatrixChar.BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Special_Shield);

        _specialShield = null;

        if (_baseShield != null)
            defensiveMatrixChar.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Shield);
        else
            DestroyShield();
    }

    void BuffIcon_Add(ref int pidSkillSaved, int pidSkillNew)
    {
        // A different skill's icon replaces the stored one, and the add call runs in either case.
        // Zero marks that no icon is stored.
        if (pidSkillSaved != pidSkillNew)
        {
            BuffIcon_Del(ref pidSkillSaved);
            pidSkillSaved = pidSkillNew;
        }

        defensiveMatrixChar.UI_BuffIconAdd(true, pidSkillSaved);
    }

    void BuffIcon_Del(ref int pidSkillSaved)
    {
        if(pidSkillSaved > 0)
        {
            defensiveMatrixChar.UI_BuffIconDel(true, pidSkillSaved);
            pidSkillSaved = 0;
        }
    }



    /// <summary>
    /// Damage arrives as a negative value and is added to shield HP. Returns true when the hit is
    /// fully absorbed, with damage set to zero. False means the caller applies whatever is left in
    /// damage.
    /// </summary>
    public bool SetDamage(ref float damage, bool bBaseAttack, Char ownerChar)
    {
        // A special shield takes a whole non-base hit and is consumed by it. Base attacks pass it
        // by.
        if (bBaseAttack == false)
        {
            if (_specialShield != null)
            {
                onSkillShieldDisappear();
                damage = 0f;
                return true;
            }
        }

        if (_baseShield == null)
            return false;

        _baseShield.ShieldHP += (int)damage;

        if (ownerChar)
            ownerChar.SetHUDSheildDamage(damage);

        // Heals by the absorbed amount. With shield 30 and damage -50, HP becomes -20, so 50 +
        // min(-20, 0) = 30 is healed.
        if (_baseShield.bDamageToHP)
            defensiveMatrixChar.HP_Recovery(Mathf.Abs(damage) + Mathf.Min(_baseShield.ShieldHP, 0), 0);


        if (_baseShield.ShieldHP <= 0)
        {
            // The overflow carries on: in the same example, damage becomes -20. A shield left at
            // exactly 0 passes on 0 but still returns false.
            damage = _baseShield.ShieldHP;
            onBaseShieldDisappear();
            return false;
        }            
        
        
        defensiveMatrixChar.HUD_SetSheildValue(Util.CalcRatio(_baseShield.ShieldHP, _baseShield.ShieldHPMax));

        damage = 0f;
        return true;
    }

    void checkDestroyShieldOrNot()
    {
        if (_baseShield == null && _specialShield == null)
            DestroyShield();
    }


    public void DestroyShield()
    {
        defensiveMatrixChar.DestroyShieldObj();
    }

    void Update()
    {
        // Countdowns halt while the skill system asks this character to pause.
        if (SkillManager.instance.IsNeedSkillPauseTime(defensiveMatrixChar))
            return;

        if (_baseShield != null)
        {
            if (_baseShield.UpdateEndTime(TimeUtil.deltaTime))
                onBaseShieldDisappear();
        }

        if (_specialShield != null)
        {
            if (_specialShield.UpdateEndTime(TimeUtil.deltaTime))
                onSkillShieldDisappear();
        }

        // Runs every unpaused frame, so once both slots are empty the shield object is destroyed.
        checkDestroyShieldOrNot();
    }

    #endregion
}
