/*
 * Compares a character's stats before and after a change: slot 0 shows battle power, slots 1 to 3
 * show STR, AGI and INT with their increase. The list needs at least four slots, in that order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level Up UI에서 증강 및 각성시 캐릭터 정보 표기 object
/// </summary>
public class UI_LevelUp_CharStat : CachingMonoBehaviour
{
    [SerializeField]
    private List<UI_LevelUp_CharStatSlot> _lstStatSlot = new List<UI_LevelUp_CharStatSlot>();

    protected override void OnDestroy()
    {
        _lstStatSlot.Clear();
        _lstStatSlot = null;

        base.OnDestroy();
    }

    public void SetStatInfo(PlayerMyCharInfo myChar, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT)
    {
        int iPower = prevBattlerPower;
        // The previous power comes from the caller, and the current one is recalculated from
        // myChar; slot 0 gets no increase text because the default of 0 is used.
        int iPowerCurr = myChar.Calc_BattlePower_Card();

        _lstStatSlot[0].SetStatLabel(iPower, iPowerCurr);

        Info_Stat.CharStat_Values myCharStat = new Info_Stat.CharStat_Values();
        myChar.CopyStatTo(myCharStat);
        // Stats are floats rounded to the nearest int; Mathf.RoundToInt rounds halves to even, so
        // 12.5 becomes 12.
        int iCurrSTR = Mathf.RoundToInt(myCharStat[Info_Stat.ECHAR_STAT_TYPE.STR]);
        int iCurrAGI = Mathf.RoundToInt(myCharStat[Info_Stat.ECHAR_STAT_TYPE.AGI]);
        int iCurrINT = Mathf.RoundToInt(myCharStat[Info_Stat.ECHAR_STAT_TYPE.INT]);

        int[] arrPrevStat = new int[]
        {
            prevSTR, prevAGI, prevINT
        };

        int[] arrCurrStat = new int[]
        {
            iCurrSTR, iCurrAGI, iCurrINT
        };
        for(int i = 0; i < arrPrevStat.Length; ++i)
        {
            // Example: prev STR 40 and current 46 give 6, shown as "(+6)"; zero or a drop leaves
            // the increase label empty.
            int iIncrease = arrCurrStat[i] - arrPrevStat[i];
            
            // The slot index is offset by one because slot 0 holds battle power.
            _lstStatSlot[i+1].SetStatLabel(arrPrevStat[i], arrCurrStat[i], iIncrease);
        }
    }
    
    public void SetPosition(bool bSkillOn)
    {
        if (bSkillOn)
        {
            SetPositionXY(0, -125);
        }
        else
        {
            SetPositionXY(0, -180);
        }
    }
}
