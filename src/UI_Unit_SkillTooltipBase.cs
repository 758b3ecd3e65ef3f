/*
 * Shows a skill tooltip at a given transform and fills one label with either the skill's fixed
 * tooltip text or, for cards the player has, the skill description followed by stat entries
 * computed from master data and skill level. OpenSkillToolTip records the current skill, moves the
 * anchor, writes the label and then calls the virtual onOpen hook that subclasses override.
 * GetSkillStat assembles the stat text from skill power, shield, percent-of-HP damage, heal
 * amounts, aura or regular buffs and chained skills, and GetBuffStateString walks the chain of
 * linked skills recursively. _currSkillData is cleared on disable, so the same skill can be opened
 * again after the tooltip closes.
 */
using UnityEngine;
using System.Text;

public class UI_Unit_SkillTooltipBase : UI_TooltipBase
{
	/// <summary>
	/// Optional anchor that is moved to the target position; when it is unassigned, the tooltip's
	/// own cached transform is moved instead.
	/// </summary>
	[SerializeField] Transform _rootToolTip = null;
	[SerializeField] UILabel Label_Description = null;

	/// <summary>
	/// Skill currently shown. It is compared by reference to skip reopening and is read by
	/// GetSkillStat, so it must be set before that call. It is cleared on disable and on destroy.
	/// </summary>
	protected UI_Unit_CardInfoData.SkillData _currSkillData = null;

	public bool isOpen
	{
		get
		{
			return this.activeSelf;
		}
	}

	protected override void OnDestroy()
	{
		_rootToolTip = null;
		Label_Description = null;
		_currSkillData = null;

		base.OnDestroy();
	}

	/// <summary>
	/// Clearing here lets OpenSkillToolTip open the same skill again after a close, since its early
	/// return compares only against this field.
	/// </summary>
	void OnDisable()
	{
		_currSkillData = null;
	}

	public bool IsOpenSkill(UI_Unit_CardInfoData.SkillData skillData)
	{
		return isOpen && _currSkillData == skillData;
	}

	protected virtual void onOpen() { }

	/// <summary>
	/// 동일 스킬이면 다시 열지 않음.
	/// </summary>
	public void OpenSkillToolTip(UI_Unit_CardInfoData cardData, UI_Unit_CardInfoData.SkillData skillData, Transform trPos)
	{
		// Reference comparison: while the same skill is recorded, the call returns without moving
		// the tooltip or rewriting the text. A null skill also returns here when nothing is
		// recorded.
		if (_currSkillData == skillData)
		{
			return;
		}
		OpenTooltip();

		// Must be assigned before GetSkillStat runs, because that method reads the skill only
		// through this field.
		_currSkillData = skillData;

		if (_rootToolTip != null)
		{
			_rootToolTip.position = trPos.position;
		}
		else
		{
			cachingTR.position = trPos.position;
		}

		// 현재 타입 스킬의 파워 설명이랑 속성 설명이랑 구분. // ex) OO으로 OO가 OO 바뀝니다.
		if (cardData.bHaveCard)
		{
			StringBuilder sb = new StringBuilder();

			// The description and the stat text are joined by a newline, with a space on each side
			// of it.
			sb.AppendFormat("{0} \n {1}", _currSkillData.GetSkillDesc(), GetSkillStat(cardData));

			this.Label_Description.text = sb.ToString();
		}
		else
		{
			// Cards the player doesn't have show only the skill's fixed tooltip string, with no
			// computed stats.
			Label_Description.text = _currSkillData.strTooltip;
		}

		// The hook runs last, after the position and text are set.
		onOpen();
	}

	protected void SetDescription(string desc)
	{
		Label_Description.text = desc;
	}

	/// <summary>
	/// Appends parenthesized entries in a fixed order. Extinction and random-damage skills return
	/// right after their own entry, so their heal, buff and chain parts are never shown.
	/// </summary>
	string GetSkillStat(UI_Unit_CardInfoData cardData)
	{
		int iSkillLevel = _currSkillData.iSkillLevel;
		Info_Skill.Master_Skill masterData = _currSkillData.masterSkillInfo;

		StringBuilder sbSkillToolTip = new StringBuilder();
		if (_currSkillData.fSkillDamage > 0f)
		{
			string typeName = Info_Manager.instance.String.GetString("Stat48"); // 스킬 파워

			// 현재 스킬 파워 표기
			sbSkillToolTip.AppendFormat("({0} : {1})",
					typeName,
					Util.ConvNumberToStringWithComma(_currSkillData.fSkillDamage));
		}

		// Shield equals base plus per-level value times level times rate. For example, base 1000,
		// nValPlus 50, fValPer 1.0 and level 3 give 1000 + 50*3*1 = 1150.
		if (masterData.iDefensiveMatrixHP > 0)
		{
			int iBase = masterData.iDefensiveMatrixHP;
			float fAddLevel = masterData.sShield_SkillLevel_Value.nValPlus;
			float fRate = masterData.sShield_SkillLevel_Value.fValPer;

			float iTotal = iBase + (fAddLevel * iSkillLevel * fRate);

			string typeName = Info_Manager.instance.String.GetString("Stat63"); // 보호막

			// 보호막
			sbSkillToolTip.AppendFormat("({0} : {1})",
				typeName,
				Util.ConvNumberToStringWithComma(iTotal));
		}

		// The percent-of-max-HP value grows linearly with level: a base of 5 and 0.5 per level
		// gives 5 + 0.5*4 = 7 at level 4.
		if (masterData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_EXTINCTION)
		{
			// 기본수치
			float fValueBase = masterData.fHPDamageValueRate;

			// 레벨당 증가 수치
			float fValuePerLv = masterData.fHPDamageValue_SkillLevel;

			float fTotal = fValueBase + fValuePerLv * iSkillLevel;
			string typeName1 = Info_Manager.instance.String.GetString("Stat64");
			string typeName2 = Info_Manager.instance.String.GetString("Stat65");
			string typeName3 = Info_Manager.instance.String.GetString("Stat66");
			sbSkillToolTip.AppendFormat("({0} : {1} {2}% {3})",
				typeName1,
				typeName2,
				Util.ConvNumberToStringWithComma(fTotal),
				typeName3);
			return sbSkillToolTip.ToString();
		}
		else if (masterData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RANDOM_DAMAGE)
		{
			// 기본수치
			float fValueBase = masterData.fHPDamageValueRate;

			// 레벨당 증가 수치
			float fValuePerLv = masterData.fHPDamageValue_SkillLevel;

			float fTotal = fValueBase + fValuePerLv * iSkillLevel;
			string typeName1 = Info_Manager.instance.String.GetString("Stat48");	//스킬 파워
			string typeName2 = Info_Manager.instance.String.GetString("Stat65");	//최대 HP 비례
			// Shows a range. The lower end is the base value, passed through the comma helper. The
			// upper end is the level total, passed as the raw float. Base 10, 2 per level and
			// level 3 give "10% ~ 16%".
			sbSkillToolTip.AppendFormat("({0} : {1} {2}% ~ {3}%)",
				typeName1,
				typeName2,
				Util.ConvNumberToStringWithComma(fValueBase),
				fTotal);
			return sbSkillToolTip.ToString();
		}

		// 랜덤 데미지가 아닐 경우, 힐량 표기.
		if (masterData.iHealingTable_Index > 0)
		{
			// The heal table is looked up only for a positive index. The HP and MP entries each
			// appear only when their amount is above zero, and both use the same heal label.
			Info_Skill.cSkill_Heal sHealInfo = Info_Manager.instance.Skill.GetSkillHeal(masterData.iHealingTable_Index);

			// HP회복량 계산
			int iGetHP = Get_HP_Recovery_Value(cardData, iSkillLevel, sHealInfo);
			// MP회복량 계산
			int iGetMP = Get_MP_Recovery_Value(cardData, iSkillLevel, sHealInfo);

			string typeName = Info_Manager.instance.String.GetString("Stat49");	//힐량

			if (iGetHP > 0)
			{
				sbSkillToolTip.AppendFormat("({0} : +{1})",
					typeName,
					Util.ConvNumberToStringWithComma(iGetHP));
			}

			if (iGetMP > 0)
			{
				sbSkillToolTip.AppendFormat("({0} : +{1})",
					typeName,
					Util.ConvNumberToStringWithComma(iGetMP));
			}
		}

		// GetBuffStateString already follows the chained skill itself, so this flag is set false
		// after it runs. That keeps the chain block below from printing the same buffs a second
		// time.
		bool displayStraight = true;
		// 오라버프
		if (masterData.iAuraBuffTable_Index > 0)
		{
			// Aura buffs take priority over the regular buff table, and only one of the two is
			// shown. Each aura entry with a positive flat value adds a line ending in a newline,
			// and percent values are not shown here.
			Info_Skill.Master_SkillBuff daturaAuraBuff = Info_Manager.instance.Skill.GetSkillBuffClone(masterData.iAuraBuffTable_Index);

			// 오라 버프의 갯수만큼 루프
			for (int j = 0; j < daturaAuraBuff.iBuff_Count; j++)
			{
				// 스탯의 번호를 가져온다
				int iCharStatusIndex = daturaAuraBuff.sBuffInfo[j].iIndex;

				// 스탯의 이름
				string strCharStatusName = Info_Stat.GetCharStatusName(iCharStatusIndex);

				// 스탯 기본 상승치
				float iBasePlus = daturaAuraBuff.sBuffInfo[j].sBuffStatus.nValPlus;
				float iSkillLevel_Plus = daturaAuraBuff.sBuffInfo[j].sSkillLevel_AddStatus.nValPlus;
				// Flat value equals base plus level times per-level value: base 20, 5 per level
				// and level 2 give 30.
				float fPlus = iBasePlus + (iSkillLevel * iSkillLevel_Plus);

				// 표기 값이 존재하면 표기
				if (fPlus > 0f)
				{
					string typeName1 = Info_Manager.instance.String.GetString("Stat50");
					string typeName2 = Info_Manager.instance.String.GetString("Stat51");
					sbSkillToolTip.AppendFormat("({0} : {1} {2} {3})\n", typeName1, typeName2,
																				strCharStatusName,
																				Util.ConvNumberToStringWithComma(fPlus));
				}
			}
		}
		// 버프정보
		else if (masterData.iBuffTable_Index > 0)
		{
			GetBuffStateString(ref sbSkillToolTip, masterData, iSkillLevel);
			displayStraight = false;
		}

		// 연계스킬이 있다면 (버프, 힐 등을) 표기
		if (displayStraight && masterData.iStraightSkillID > 0)
		{
			// Only the chained skill's buff table is shown here, and GetBuffStateString then
			// continues down that skill's own chain.
			Info_Skill.Master_Skill straightSkillInfo = Info_Manager.instance.Skill.GetSkillData(masterData.iStraightSkillID, false);
			if (straightSkillInfo.iBuffTable_Index > 0)
			{
				GetBuffStateString(ref sbSkillToolTip, straightSkillInfo, iSkillLevel);
			}
		}
		return sbSkillToolTip.ToString();
	}

	/// <summary>
	/// For each buff entry, appends a flat part and a percent part, each only when it is above
	/// zero. It then recurses into the chained skill whenever its id is positive, so a chain is
	/// followed until a skill has no chain id.
	/// </summary>
	void GetBuffStateString(ref StringBuilder sbSkillToolTip, Info_Skill.Master_Skill sSkillInfo, int iSkillLevel)
	{
		// 버프 마스터 데이터
		Info_Skill.Master_SkillBuff sBuffInfo = Info_Manager.instance.Skill.GetSkillBuffClone(sSkillInfo.iBuffTable_Index);

		// 버프 갯수만큼 루프
		for (int j = 0; j < sBuffInfo.iBuff_Count; j++)
		{
			// 스탯의 번호를 가져온다
			int iCharStatusIndex = sBuffInfo.sBuffInfo[j].iIndex;

			// +, - 버프 결정
			bool noPlusMinus = sBuffInfo.NotShowPlusMinusToopTip;

			// 스탯의 이름
			string strCharStatusName = Info_Stat.GetCharStatusName(iCharStatusIndex);

			// 스탯 기본 상승치
			float iBasePlus = sBuffInfo.sBuffInfo[j].sBuffStatus.nValPlus;
			// 스킬 레벨에 의한 상승 수치.
			float iSkillLevel_Plus = sBuffInfo.sBuffInfo[j].sSkillLevel_AddStatus.nValPlus;
			// 총 상승치.
			float fPlus = iBasePlus + (iSkillLevel * iSkillLevel_Plus);

			// 표기 값이 존재하면 표기
			if (fPlus > 0f)
			{
				// The sign is omitted when the table disables it, and otherwise it is + for a buff
				// and - for a debuff.
				if (noPlusMinus)
				{
					sbSkillToolTip.AppendFormat("({0} : {1}) ", strCharStatusName, Util.ConvNumberToStringWithComma(fPlus));
				}
				else if (sBuffInfo.bBuff)
				{
					sbSkillToolTip.AppendFormat("({0} : +{1}) ", strCharStatusName, Util.ConvNumberToStringWithComma(fPlus));
				}
				else
				{
					sbSkillToolTip.AppendFormat("({0} : -{1}) ", strCharStatusName, Util.ConvNumberToStringWithComma(fPlus));
				}
			}

			// 퍼센트
			// 스탯 기본 상승치.
			float fBasePlus = sBuffInfo.sBuffInfo[j].sBuffStatus.fValPer;
			// 스킬 레벨에 의한 상승 수치.
			float fSkillLevel_Plus = sBuffInfo.sBuffInfo[j].sSkillLevel_AddStatus.fValPer;
			//버프의 경우 수치 환산은 소숫점2째 자리에서 반올림을 하기 위하여 -> 100 을 곱하고 %를 표기
			float fTotalPlus = (fBasePlus + (iSkillLevel * fSkillLevel_Plus));

			// 표기 값이 존재하면 표기
			if (fTotalPlus > 0f)
			{
				if (noPlusMinus)
				{
					sbSkillToolTip.AppendFormat("({0} : {1}%) ", strCharStatusName, Util.ConvNumberToStringWithComma(fTotalPlus * 100));
				}
				else if (sBuffInfo.bBuff)
				{
					sbSkillToolTip.AppendFormat("({0} : +{1}%) ", strCharStatusName, Util.ConvNumberToStringWithComma(fTotalPlus * 100));
				}
				else
				{
					sbSkillToolTip.AppendFormat("({0} : -{1}%) ", strCharStatusName, Util.ConvNumberToStringWithComma(fTotalPlus * 100));
				}
			}
		}

		// 연계스킬이 있다면 (버프를) 표기
		if (sSkillInfo.iStraightSkillID > 0)
		{
			Info_Skill.Master_Skill straightSkillInfo = Info_Manager.instance.Skill.GetSkillData(sSkillInfo.iStraightSkillID, false);

			GetBuffStateString(ref sbSkillToolTip, straightSkillInfo, iSkillLevel);
		}
	}

	/// <summary>
	/// MP heal: base plus max-MP share, skill-level growth (its percent scales max MP), then
	/// character-level growth.
	/// </summary>
	int Get_MP_Recovery_Value(UI_Unit_CardInfoData cardData, int iSkillLevel, Info_Skill.cSkill_Heal sHPInfo)
	{
		int iCharLevel = cardData.iCharLevel;
		float fMaxMP = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.MP];

		// 힐량을 구한다.

		//기본 회복량 + ( 최대MP 비례량 ) + (스킬레벨 증가수치, ex> 스킬레벨 증가 값 + 스킬레벨 증가%) + (사용자레벨 증가수치.)
		int iGetMP = System.Convert.ToInt32(sHPInfo.sEnergyRecovery.nValPlus + (sHPInfo.sEnergyRecovery.fValPer * fMaxMP));
		// The per-level percent scales max MP. For example, fValPer 0.01 at level 5 with 200 max
		// MP adds 0.05*200 = 10 on top of the flat part. Each of the three parts is rounded to int
		// separately by Convert.ToInt32.
		iGetMP += System.Convert.ToInt32((sHPInfo.sEnergyAddSkillLevel.nValPlus * iSkillLevel) + ((sHPInfo.sEnergyAddSkillLevel.fValPer * iSkillLevel) * fMaxMP));
		// The character-level percent term is multiplied only by the level and not by any stat.
		iGetMP += System.Convert.ToInt32((sHPInfo.sEnergyAddCharLevel.nValPlus * iCharLevel) + (sHPInfo.sEnergyAddCharLevel.fValPer * iCharLevel));
		return iGetMP;
	}

	/// <summary>
	/// Uses the same three parts as the MP version, computed against max HP, then adds
	/// attack-scaled parts and finally applies the heal-increase stat.
	/// </summary>
	int Get_HP_Recovery_Value(UI_Unit_CardInfoData cardData, int iSkillLevel, Info_Skill.cSkill_Heal sHPInfo)
	{
		int iCharLevel = cardData.iCharLevel;
		float fMaxHP = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.HP];

		// 힐량을 구한다.

		//기본 회복량 + ( 최대HP 비례량 ) + (스킬레벨 증가수치, ex> 스킬레벨 증가 값 + 스킬레벨 증가%) + (사용자레벨 증가수치.)
		int iGetHP = System.Convert.ToInt32(sHPInfo.sHPRecovery.nValPlus + (sHPInfo.sHPRecovery.fValPer * fMaxHP));
		iGetHP += System.Convert.ToInt32((sHPInfo.sHPAddSkillLevel.nValPlus * iSkillLevel) + ((sHPInfo.sHPAddSkillLevel.fValPer * iSkillLevel) * fMaxHP));
		iGetHP += System.Convert.ToInt32((sHPInfo.sHPAddCharLevel.nValPlus * iCharLevel) + (sHPInfo.sHPAddCharLevel.fValPer * iCharLevel));

		// 공격력 증가에 따른 힐량 증가분.
		float fAtk = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.ATK];
		float fMagicAtk = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK];
		// The physical and magic attack shares are each rounded separately before they are added.
		int iGetAtk = System.Convert.ToInt32(sHPInfo.fPhysicAttackRate * fAtk);
		int iGetMagicAtk = System.Convert.ToInt32(sHPInfo.fMagicAttackRate * fMagicAtk);
		iGetHP += iGetAtk + iGetMagicAtk;

		//최종 회복량 *= 힐 증폭
		float fHealIncrease = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.HEAL_INCREASE];
		// HEAL_INCREASE is treated as a percent: a 200 HP heal with a value of 25 becomes 200*1.25
		// = 250.
		iGetHP = System.Convert.ToInt32(iGetHP * (1.0f + (fHealIncrease / 100.0f)));

		return iGetHP;
	}
}
