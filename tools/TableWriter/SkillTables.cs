// Skill tables (Skill/*): the basic attacks of the cards, one unit skill each, the paladin's battle cry, the two
// spells' skills and what they name: effects and their sounds, the areas of the area attacks, and the cleric's heal.
// No skill names a prefab of skill data (strSkillData_PrefebName), so each skill takes its effects from these tables.
// The other Skill/* tables are written empty: no skill here names a buff, target filter, chain, knock-back, bezier,
// trigger, object or non-target row.
using System.Collections.Generic;
using static Info_Skill;

public static class SkillTables
{
	// Basic attacks (Master_Char.BaseSkillPID).
	public const int MELEE_ATTACK = 1001, ARROW_SHOT = 1002, MAGIC_BOLT = 1003, SUMMONER_BOLT = 1004;
	// Unit skills (Master_Char.UnitSkillPIDs); the summoners' needs MP (iSkillNeedUseGauge, of Char.c_MAX_MP).
	public const int POWER_STRIKE = 2001, PIERCING_SHOT = 2002, FIREBALL = 2003, SMITE = 2004, PRAYER = 2006;
	const int SMITE_MP = 300;
	// The heal (Skill/Skill_Heal_Table) of the cleric's prayer.
	const int HEAL_PRAYER = 1;
	// Battle cries (Master_Char.BattleCrySkillPID): cast once as the card is summoned, with its own text for the battle
	// cry's cinematic (strBattleCryDesc).
	public const int HOLY_JUDGMENT = 2005;
	// Spell skills: spell PID * 100 + evolution in the low five digits (Info_Spell.ConvSkillToSpellPID).
	public const int FLAME_BURST = 3000101, FROST_SHARD = 3000201;

	// Effect and sound pairs (Skill/SkillEffectSoundPair_Table) the skills name.
	const int EFX_SLASH = 1, EFX_ARROW = 2, EFX_ARROW_HIT = 3, EFX_BOLT = 4, EFX_BOLT_HIT = 5, EFX_EXPLOSION = 6, EFX_FLAMES = 7;
	// Areas (Skill/Area_Table).
	const int AREA_MELEE = 1, AREA_WIDE = 2;
	// Projectiles of the shots (WeaponManager's remote effect indices).
	const int REMOTE_ARROW = 2, REMOTE_MAGIC_BALL = 10;

	static sValue Val(float per, float plus)
	{
		return new sValue { fValPer = per, nValPlus = plus };
	}

	/// <summary>
	/// A damage skill on enemies. Melee and area skills hit through an area (one area effect); the others fly a
	/// homing projectile (an arrow, or a magic ball for magic damage). Damage is attack * per + plus (see
	/// Master_Skill).
	/// </summary>
	static Master_Skill Damage(int pid, string name, string desc, eSKILL_USE_TYPE use, eSKILL_RANGE_TYPE range, eTARGET_TYPE target,
		ushort rangeMax, eDAMAGE_STYLE style, sValue damage, float coolTime, int skillEfx, int remoteEfx, int hitEfx, int area,
		SpriteAniName.E_TYPE motion = SpriteAniName.E_TYPE.Attack)
	{
		bool magic = style == eDAMAGE_STYLE.MAGIC;
		return Tables.Row<Master_Skill>(new
		{
			iPID = pid,
			strName = StringTables.Text("SkillName_" + pid, name),
			strDesc = StringTables.Text("SkillDesc_" + pid, desc),
			strIconName = "icon_skill_" + pid,
			eMotionName = motion,
			eSkillBaseType = eSKILL_BASE_TYPE.SKILL_DAMAGE,
			eRangeType = range,
			eTagetType = target,
			eTargetLoadType = eTARGET_LOAD_TYPE.ENEMY,
			fCoolTime = coolTime,
			eUseType = use,
			iAreaTable_Index = area,
			bDamage = true,
			eDamageColor = CharColors.DAMAGE_COLOR.WHITE,
			eDamageStyle = style,
			sDamage = magic ? Val(0, 0) : damage,
			sMagicDamage = magic ? damage : Val(0, 0),
			iDamageCount = 1,
			nRangeMin = (ushort)0,
			nRangeMax = rangeMax,
			SkillEfxPID = skillEfx,
			RemoteEfxPID = remoteEfx,
			HitEfxPID = hitEfx,
			fRemoteSpeed = remoteEfx > 0 ? 600f : 0f,
			// The projectile of a shot (WeaponManager: 2 arrow, 10 magic ball).
			iRemoteIndex = remoteEfx > 0 ? (magic ? REMOTE_MAGIC_BALL : REMOTE_ARROW) : 0,
			iAttackEffect_Count = 1,
		});
	}

	/// <summary>
	/// An effect shown for lifeTime seconds. A pooled one (a projectile or an area, reused shot after shot) has no
	/// self-destroy timer: Effect3D_Destroy's timer is set once and would end every later shot at once.
	/// </summary>
	static Master_SkillEffect Effect(string prefab, EffectManager.ORDERTYPE order, float lifeTime, bool pooled = false)
	{
		return Tables.Row<Master_SkillEffect>(new
		{
			strPrefabPath = "Effect/Skill/" + prefab,
			strPrefabName = prefab,
			fFadeInTime = 0f,
			fLoopTime = lifeTime,
			fFadeOutTime = 0f,
			fEffect3D_DestoryTime = pooled ? 0f : lifeTime,
			eEffectOrder = order,
			vEffectPos = new Vector3ex(0f, 0f, 0f),
			fEffectScale = 1f,
			bEffect_ParticleDirection = false,
		});
	}

	static Master_SkillEffectSoundPair Pair(int pid, int effect, int sound)
	{
		return Tables.Row<Master_SkillEffectSoundPair>(new { iPID = pid, iEffectPID = effect, iSoundPID = sound });
	}

	public static void Write()
	{
		const eSKILL_USE_TYPE BASIC = eSKILL_USE_TYPE.NONE, ACTIVE = eSKILL_USE_TYPE.ACTIVE_SKILL, SPELL = eSKILL_USE_TYPE.ACCOUNT_SKILL,
			BATTLE_CRY = eSKILL_USE_TYPE.BATTLE_CRY;
		const eDAMAGE_STYLE PHYSIC = eDAMAGE_STYLE.PHYSIC, MAGIC = eDAMAGE_STYLE.MAGIC;

		Master_Skill smite = Damage(SMITE, "Smite", "The summoner calls down light on an enemy.", ACTIVE, eSKILL_RANGE_TYPE.HOMING_RANGE,
			eTARGET_TYPE.ENEMY_ONCE, 450, MAGIC, Val(2f, 20), 10f, 0, EFX_BOLT, EFX_BOLT_HIT, 0, SpriteAniName.E_TYPE.Skill1);
		Tables.Set(smite, "iSkillNeedUseGauge", SMITE_MP);
		Master_Skill judgment = Damage(HOLY_JUDGMENT, "Holy Judgment", "Light falls on an enemy.", BATTLE_CRY,
			eSKILL_RANGE_TYPE.HOMING_RANGE, eTARGET_TYPE.ENEMY_ONCE, ushort.MaxValue, MAGIC, Val(0f, 80), 0f, 0, EFX_BOLT, EFX_BOLT_HIT,
			0, SpriteAniName.E_TYPE.BattleCry);
		Tables.Set(judgment, "strBattleCryDesc",
			StringTables.Text("SkillBattleCryDesc_" + HOLY_JUDGMENT, "Holy Judgment: light falls on an enemy."));
		// The cleric's prayer deals no damage: it heals herself (HEAL_PRAYER).
		Master_Skill prayer = Damage(PRAYER, "Prayer", "The cleric prays and restores her own HP and MP.", ACTIVE,
			eSKILL_RANGE_TYPE.HOMING_RANGE, eTARGET_TYPE.ONESELF, 300, MAGIC, Val(0f, 0), 12f, 0, 0, EFX_BOLT_HIT, 0,
			SpriteAniName.E_TYPE.Skill1);
		Tables.Set(prayer, "eTargetLoadType", eTARGET_LOAD_TYPE.MY_TEAM);
		Tables.Set(prayer, "bDamage", false);
		Tables.Set(prayer, "iHealingTable_Index", HEAL_PRAYER);

		Tables.Save("Skill/Skill_Table", Tables.Dic(s => s.iPID,
			Damage(MELEE_ATTACK, "Attack", "Strikes the nearest enemy.", BASIC, eSKILL_RANGE_TYPE.AREA, eTARGET_TYPE.ENEMY_ONCE,
				40, PHYSIC, Val(1f, 0), 0f, EFX_SLASH, 0, EFX_ARROW_HIT, AREA_MELEE),
			Damage(ARROW_SHOT, "Shot", "Shoots an arrow at an enemy.", BASIC, eSKILL_RANGE_TYPE.HOMING_RANGE, eTARGET_TYPE.ENEMY_ONCE,
				350, PHYSIC, Val(1f, 0), 0f, 0, EFX_ARROW, EFX_ARROW_HIT, 0),
			Damage(MAGIC_BOLT, "Magic Bolt", "Hurls a bolt of magic at an enemy.", BASIC, eSKILL_RANGE_TYPE.HOMING_RANGE, eTARGET_TYPE.ENEMY_ONCE,
				300, MAGIC, Val(1f, 0), 0f, 0, EFX_BOLT, EFX_BOLT_HIT, 0),
			Damage(SUMMONER_BOLT, "Summoner Bolt", "The summoner strikes an enemy from the base.", BASIC, eSKILL_RANGE_TYPE.HOMING_RANGE, eTARGET_TYPE.ENEMY_ONCE,
				450, MAGIC, Val(1f, 0), 0f, 0, EFX_BOLT, EFX_BOLT_HIT, 0),

			Damage(POWER_STRIKE, "Power Strike", "A heavy blow for twice the damage.", ACTIVE, eSKILL_RANGE_TYPE.AREA, eTARGET_TYPE.ENEMY_ONCE,
				60, PHYSIC, Val(2f, 10), 8f, EFX_SLASH, 0, EFX_ARROW_HIT, AREA_MELEE, SpriteAniName.E_TYPE.Skill1),
			Damage(PIERCING_SHOT, "Piercing Shot", "An aimed arrow for twice the damage.", ACTIVE, eSKILL_RANGE_TYPE.HOMING_RANGE, eTARGET_TYPE.ENEMY_ONCE,
				400, PHYSIC, Val(2f, 10), 8f, 0, EFX_ARROW, EFX_ARROW_HIT, 0, SpriteAniName.E_TYPE.Skill1),
			Damage(FIREBALL, "Fireball", "A ball of fire that burns an enemy.", ACTIVE, eSKILL_RANGE_TYPE.HOMING_RANGE, eTARGET_TYPE.ENEMY_ONCE,
				350, MAGIC, Val(2.2f, 10), 10f, 0, EFX_BOLT, EFX_EXPLOSION, 0, SpriteAniName.E_TYPE.Skill1),
			smite,
			judgment,
			prayer,

			Damage(FLAME_BURST, "Flame Burst", "Flames burst among all enemies.", SPELL, eSKILL_RANGE_TYPE.AREA_TARGET_ALL, eTARGET_TYPE.ENEMY_ALL,
				ushort.MaxValue, MAGIC, Val(0f, 80), 0f, EFX_FLAMES, 0, EFX_BOLT_HIT, AREA_WIDE, SpriteAniName.E_TYPE.Cast_Once),
			Damage(FROST_SHARD, "Frost Shard", "A shard of ice strikes one enemy hard.", SPELL, eSKILL_RANGE_TYPE.HOMING_RANGE, eTARGET_TYPE.ENEMY_ONCE,
				ushort.MaxValue, MAGIC, Val(0f, 150), 0f, 0, EFX_BOLT, EFX_BOLT_HIT, 0, SpriteAniName.E_TYPE.Cast_Once)));

		// Effect prefabs (Resources/Effect/Skill/<name>), by effect PID.
		Tables.Save("Skill/SkillEffect_Table", new Dictionary<int, Master_SkillEffect>
		{
			// A melee slash lands on the enemy's body, where its area hits.
			{ 1, Effect("efx_slash", EffectManager.ORDERTYPE.CUSTOM_ENEMY_MID, 0.3f, true) },
			{ 2, Effect("efx_arrow", EffectManager.ORDERTYPE.MID_CENTER, 2f, true) },
			{ 3, Effect("efx_hit", EffectManager.ORDERTYPE.CUSTOM_ENEMY_MID, 0.3f) },
			{ 4, Effect("efx_magic_bolt", EffectManager.ORDERTYPE.MID_CENTER, 2f, true) },
			{ 5, Effect("efx_magic_hit", EffectManager.ORDERTYPE.CUSTOM_ENEMY_MID, 0.4f) },
			{ 6, Effect("efx_explosion", EffectManager.ORDERTYPE.CUSTOM_ENEMY_LOW, 0.6f) },
			{ 7, Effect("efx_flames", EffectManager.ORDERTYPE.CUSTOM_ENEMY_LOW, 0.5f, true) },
		});

		// What the skills name: an effect and its sound (Sound/SoundFXBattleEffect_Table index; 0 is none).
		Tables.Save("Skill/SkillEffectSoundPair_Table", Tables.Dic(p => p.iPID,
			Pair(EFX_SLASH, 1, 1),
			Pair(EFX_ARROW, 2, 0),
			Pair(EFX_ARROW_HIT, 3, 2),
			Pair(EFX_BOLT, 4, 0),
			Pair(EFX_BOLT_HIT, 5, 0),
			Pair(EFX_EXPLOSION, 6, 0),
			Pair(EFX_FLAMES, 7, 0)));

		// Areas in map units: the width and height of the zone the area effect hits, and how long it stays.
		Tables.Save("Skill/Area_Table", Tables.Dic(a => (int)a.iAreaNum,
			Tables.Row<cSkill_Area>(new { iAreaNum = (ushort)AREA_MELEE, strAreaName = "Melee", iAreaX = 80, iAreaY = 60, fTotalTime = 0.3f }),
			Tables.Row<cSkill_Area>(new { iAreaNum = (ushort)AREA_WIDE, strAreaName = "Wide", iAreaX = 400, iAreaY = 200, fTotalTime = 0.5f })));

		Tables.Save("Skill/Skill_Table_Account", new Dictionary<int, cSkill_Account>());
		Tables.Save("Skill/Buff_Table", new Dictionary<int, Master_SkillBuff>());
		Tables.Save("Skill/Skill_TargetTable", new Dictionary<int, Master_SkillTarget>());
		Tables.Save("Skill/Chain_Table", new Dictionary<int, cSkill_Chain>());
		Tables.Save("Skill/Buff_KnockBackTable", new Dictionary<int, cSkill_Buff_KnockBack>());
		Tables.Save("Skill/BezierTable", new Dictionary<int, cSkill_BezierData>());
		// HP and MP healed: the flat and max share (Val(per, plus)), plus per skill level and per card level.
		Tables.Save("Skill/Skill_Heal_Table", new Dictionary<int, cSkill_Heal>
		{
			{ HEAL_PRAYER, Tables.Row<cSkill_Heal>(new
				{
					iIndex = HEAL_PRAYER, iHealCount = 1,
					sHPRecovery = Val(0f, 40), sHPAddSkillLevel = Val(0f, 5), sHPAddCharLevel = Val(0f, 2),
					sEnergyRecovery = Val(0f, 10), sEnergyAddSkillLevel = Val(0.1f, 2), sEnergyAddCharLevel = Val(0f, 5),
				}) },
		});
		Tables.Save("Skill/State_Abnormal_Table", new Dictionary<int, cStateAbnormal>());
		Tables.Save("Skill/NonTargetSkill_Table", new Dictionary<int, Info_NonTargetSkill.cNonTargetSkillInfo>());
		Tables.Save("Skill/AddObject_Table", new Dictionary<int, Info_AddObject.cAddObject_Base>());
		Tables.Save("Skill/Trigger_Table", new List<Info_Trigger.Master_Trigger>());
	}
}
