/*
 * Holds a character's fixed skill slots and the player's spell cards as data for UI and stat code.
 * PlayerSlotList keeps one slot object per index and reads evolution, enhance and level from an
 * owner that may be null. PlayerSlotSkillList fills four slots from server packets, master tables,
 * monster data or another list, and tracks how many leading slots are open. Enhancement can open
 * more slots later, and open slots add passive buffs to total stats. PlayerSlotSkillInfo resolves
 * its skill and buff master rows on first use. PlayerSpellInfo links a spell to its master row and
 * to the skill its evolution selects.
 */
using UnityEngine;
using System.Collections;

public class PlayerSlotList<T> : SizeFixedArray<T>
	where	T : PlayerSlotInfo, new()
{

	protected readonly	PlayerCharInfo	_ownerChar;

	public PlayerSlotList(PlayerCharInfo owner, int cntSlot) : base(cntSlot) {
		this._ownerChar	= owner;

		// Every index gets a fresh T here, so Values never holds null and the getters below index
		// into it without null checks.
		for(int i = 0;i < cntSlot;i++) {
			Values[i]	= new T();
		}
	}

	protected override void doClear(int i) {
		// Clears the existing slot object in place rather than replacing it, keeping one object
		// per index.
		this.Values[i].Clear();
	}
	
	protected override void doCopyFrom(int i, T src) {
		// Copies into this list's own slot object rather than storing src.
		this.Values[i].CopyFrom(src as PlayerSlotInfo);
	}

	protected override void doAddValue(int i, T addVal) {
	}

	// --------------------------------------------------------------------

	protected bool	IsOwnerCharValid() {
		return	this._ownerChar != null;
	}

	// --------------------------------------------------------------------

	protected	Info_Char.Master_Char	GetCharMaster() {
		// Each owner getter falls back to null or zero when no owner character was given.
		return	IsOwnerCharValid() ? this._ownerChar.charMasterRef : null;
	}

	protected	int		GetCharPID() {
		return	IsOwnerCharValid() ? this._ownerChar.iCard_PID : 0;
	}

	protected	byte	GetCharEvolution() {
		return	IsOwnerCharValid() ? this._ownerChar.byEvolution : (byte) 0;
	}

	protected	byte	GetCharEnhance() {
		return	IsOwnerCharValid() ? this._ownerChar.byEnhance : (byte) 0;
	}

	public		int		GetCharLevel() {
		return	IsOwnerCharValid() ? this._ownerChar.iLevel : 0;
	}

	protected void		GetCharEvolutionEnhanceLevel(out byte evol, out byte enh, out int level) {
		if(IsOwnerCharValid()) {
			evol	= this._ownerChar.byEvolution;
			enh		= this._ownerChar.byEnhance;
			level	= this._ownerChar.iLevel;
		}
		else {
			evol	= 0;
			enh		= 0;
			level	= 0;
		}
	}

	// --------------------------------------------------------------------

	public	virtual	void	SetSlot(int idxSlot, int pid, int val) {
		// Indexes at or past Length are ignored; for those, the getters below return null or -1.
		if(idxSlot < base.Length)	this.Values[idxSlot].SetSlot(pid, val);
	}

	public void	SetValue(int idxSlot, int val) {
		if(idxSlot < base.Length)	this.Values[idxSlot].SetValue(val);
	}

	protected	T	GetSlot(int idxSlot) {
		return	idxSlot < base.Length ? this.Values[idxSlot] : null;
	}

	public int	GetPID(int idxSlot) {
		return	idxSlot < base.Length ? this.Values[idxSlot].iPID : -1;
	}

	public int	GetValue(int idxSlot) {
		return	idxSlot < base.Length ? this.Values[idxSlot].iValue : -1;
	}
}

#region Skill

public class PlayerSlotSkillInfo : PlayerSlotInfo {

	/// <summary>
	/// Both are cached on first access by validateMasterSkill; the buff row stays null when the
	/// skill has no buff table index.
	/// </summary>
	private	Info_Skill.Master_Skill		_masterSkillRef;
	private Info_Skill.Master_SkillBuff	_masterBuffRef;

	public	PlayerSlotSkillInfo() { this._masterSkillRef = null; }

	/// <summary>
	/// A skill slot keeps the skill PID in iPID and the skill level in iValue.
	/// </summary>
	public	int		iSkillPID		{ get { return	this.iPID; } }
	public	int		iSkillLevel		{ get { return	this.iValue; } }

	public	Info_Skill.Master_Skill		skillMaster		{ get { validateMasterSkill();	return	this._masterSkillRef; } }
	public	Info_Skill.Master_SkillBuff	buffMaster		{ get { validateMasterSkill();	return  this._masterBuffRef;  } }

	protected override void onCopyFrom(PlayerSlotInfo aSrc) {
		// Reading src.skillMaster and src.buffMaster first runs src's own lookup if it had not
		// run, so the copy starts with resolved references.
		PlayerSlotSkillInfo src	= aSrc as PlayerSlotSkillInfo;
		if(src != null) {
			this._masterSkillRef = src.skillMaster;
			this._masterBuffRef = src.buffMaster;
		}
	}

	private void validateMasterSkill() {
		// The lookup runs only while the skill row is null; once a row is cached, neither
		// reference is looked up again.
		if (this._masterSkillRef == null) {
            Info_Skill skillTable = MonoSingleton<Info_Manager>.instance.Skill;
			this._masterSkillRef = skillTable.GetSkillData(this.iSkillPID, false);
			// An index of 0 or below means no buff row, and _masterBuffRef is left null.
			if (this._masterSkillRef.iBuffTable_Index > 0) {
				skillTable.TryGetSkillBuff(this._masterSkillRef.iBuffTable_Index, out this._masterBuffRef);
			}
		}
	}
}

public class PlayerSlotSkillList : PlayerSlotList<PlayerSlotSkillInfo> {

	/// <summary>
	/// Fixed number of skill slots; every open count is clamped to it. _iOpenSkillCount is the
	/// number of leading slots holding live skills, and only indexes below it count for stats and
	/// level sums.
	/// </summary>
	private	const	int		c_cntSlot = 4;

	// 필시 필요함.
	private			int		_iOpenSkillCount;

	// 일반적인 캐릭터의 스킬 슬롯 정보.
	public PlayerSlotSkillList(PlayerCharInfo owner) : base(owner, c_cntSlot) {

		// A fresh list starts with every slot cleared and an open count of zero.
		this.closeSkillSlotAll();
	}

	// 캐릭터의 원본이 되는 스킬 슬롯 정보에서 원본의 복사본.
	public PlayerSlotSkillList(PlayerCharInfo owner, PlayerSlotSkillList src) : base(owner, c_cntSlot) {

		// The open count is copied along with the slot contents, so the copy opens the same slots
		// as src.
		this._iOpenSkillCount	= src._iOpenSkillCount;
		base.CopyFrom(src);
	}

	// 서버패킷으로부터 캐릭터의 스킬 슬롯 정보.
	public	PlayerSlotSkillList(PlayerCharInfo owner, Info_Char.Master_Char info, ref SRNet.SCard netCard) : base(owner, c_cntSlot) {
		if(info != null) {
			// The count is limited by both the enhance-based count and the number of levels the
			// server sent, so the level indexing below stays in range. For example, if
			// GetOpenSkillCount gives 3 and the packet lists 2 levels, slots 0 and 1 are filled,
			// and slots 2 and 3 get PID 0 and level 0.
			this._iOpenSkillCount	= Mathf.Min(
											Def.ValCheck.GetOpenSkillCount(netCard.byEnhance, info.UnitSkillPIDs.Count),
											netCard.list_Skill_Level.Count
										);
			// Clamped to the slot count so the fill loop cannot run past Values.
			if(this._iOpenSkillCount > c_cntSlot) {

				// 임시조치: 무언가 문제가 있어서 '스킬의 개방 갯수가 너무 크다.'는 로그가 튑니다.
				this._iOpenSkillCount = c_cntSlot;
			}

			for(int i = 0;i < this._iOpenSkillCount;i++) {
				this.Values[i].SetSlot(info.UnitSkillPIDs[i], netCard.list_Skill_Level[i]);
			}

			// Every slot from the open count to the end is written with PID 0 and level 0.
			this.closeSkill(this._iOpenSkillCount);
		}
		else {
			// Without a master row, no slot is opened.
			this.closeSkillSlotAll();
		}
	}

	// 주간 보스의 예시 캐릭터에서 스킬 슬롯 정보의 생성.
	public	PlayerSlotSkillList(PlayerCharInfo owner, Info_Char.Master_Char info, byte byCharEnhance) : base(owner, c_cntSlot) {
		// Opens skills according to the enhance level, with every open skill at level 1.
		this.openSkillWithSameSkillLevel(info, byCharEnhance, 1);
	}

	// TutorialSelectDeckPopup에서 선택한 캐릭터/스킬로부터 스킬 슬롯 정보의 생성.
	public	PlayerSlotSkillList(PlayerCharInfo owner, Info_Char.Master_Char info, Info_NavigationData.TutorialDeckData data) : base(owner, c_cntSlot) {
		// Same as above, but the enhance and skill level come from the tutorial deck data.
		this.openSkillWithSameSkillLevel(info, data.mEnhance, data.mSkillLevel);
	}

	public	PlayerSlotSkillList(PlayerCharInfo owner, Info_Char.Master_Char info, ref SRNet.SSoldierIcon freindSoldier) : base(owner, c_cntSlot) {
		if(info != null) {

			// Opens every skill listed by the master row regardless of enhance, all at skill level
			// 0.
			this._iOpenSkillCount = info.UnitSkillPIDs.Count;		// 여기서는 4 일 수 밖에 없다.

			this.applyOpenSkillWithSameSkillLevel(info, 0);
		}
		else {
			this.closeSkillSlotAll();
		}
	}

	// 몬스터에서 스킬 슬롯 정보(SkillPIDs x, SkillLevel x)의 생성
	public	PlayerSlotSkillList(PlayerCharInfo owner, Info_Char.Master_Char info, Info_Map.Master_StageMonsterSimple mobInfo, bool isRaidBoss) : base(owner, c_cntSlot) {
		if(info != null) {
			int cntUnitSkillPIDs	= info.UnitSkillPIDs.Count;

			// 이상하지만 정상적인 테이블 설정.
			if((MonoSingleton<SR_Global>.instance.bSkillOpenCount) || (isRaidBoss)) {	// 강제 개방
				this._iOpenSkillCount	= cntUnitSkillPIDs;
			}
			else {
				// Otherwise the count is also capped by the number of levels the monster data
				// lists, so bySkillLevels[i] below stays in range.
				this._iOpenSkillCount	= Mathf.Min(
					mobInfo.bySkillLevels.Length,
					Def.ValCheck.GetOpenSkillCount(mobInfo.byEnhance, cntUnitSkillPIDs)
				);
			}

			if(this._iOpenSkillCount > c_cntSlot) {										// 슬롯 갯수 초과

				// 임시조치: 무언가 문제가 있어서 '스킬의 개방 갯수가 너무 크다.'는 로그가 튑니다.
				this._iOpenSkillCount = c_cntSlot;
			}

			for(int i = 0;i < this._iOpenSkillCount;i++) {
				this.Values[i].SetSlot(info.UnitSkillPIDs[i], mobInfo.bySkillLevels[i]);
			}

			this.closeSkill(this._iOpenSkillCount);
		}
		else {
			this.closeSkillSlotAll();
		}
	}

	private void openSkillWithSameSkillLevel(Info_Char.Master_Char info, byte byCharEnhance, int skillLevel) {
		if(info != null) {

			// The count depends on the enhance and on how many skills the master row lists.
			this._iOpenSkillCount	= Def.ValCheck.GetOpenSkillCount(byCharEnhance, info.UnitSkillPIDs.Count);

			this.applyOpenSkillWithSameSkillLevel(info, skillLevel);
		}
		else {
			this.closeSkillSlotAll();
		}
	}

	private void applyOpenSkillWithSameSkillLevel(Info_Char.Master_Char info, int skillLevel) {

		// Clamped before the loop so at most four slots are written; the rest are then closed.
		if(this._iOpenSkillCount > c_cntSlot) {
			// 임시조치: 무언가 문제가 있어서 '스킬의 개방 갯수가 너무 크다.'는 로그가 튑니다.
			this._iOpenSkillCount = c_cntSlot;
		}

		for(int i = 0;i < this._iOpenSkillCount;i++) {
			this.Values[i].SetSlot(info.UnitSkillPIDs[i], skillLevel);
		}

		this.closeSkill(this._iOpenSkillCount);
	}

	// --------------------------------------------------------------------

	// 캐릭터의 최대 스킬 슬롯보다 적은 갯수의 스킬이 열리는 상황 등에서 비게 되는 스킬 슬롯을 클리어한다.
	private void	closeSkill(int idxFrom) {
		// Does nothing when idxFrom is already four or more. OnCharEnhance treats a PID of 0 or
		// below as an empty slot.
		for(int i = idxFrom;i < c_cntSlot;i++) {
			this.Values[i].SetSlot(0, 0);
		}
	}

	private	void	closeSkillSlotAll() {
		// Zeroes the count and goes through the list's Clear, unlike closeSkill, which writes PID
		// 0 and level 0 through SetSlot.
		this._iOpenSkillCount = 0;
		this.Clear();
	}

	// --------------------------------------------------------------------

	// 스킬의 OpenSlot에 따른 Ui표시, 스킬발동조건(스킬의 InGame동작)에 사용한다.
	public	int		GetOpenSkillCount() {
		return	this._iOpenSkillCount;
	}

	// --------------------------------------------------------------------

	public	PlayerSlotSkillInfo		GetSkillInfo(int skillPID) {
		PlayerSlotSkillInfo	ret	= null;

		// Scans all four slots, open or closed, and returns the first with a matching PID, or
		// null; a skillPID of 0 can match a slot emptied by closeSkill.
		System.Collections.IEnumerator	iter = this.Values.GetEnumerator();
		while(iter.MoveNext()) {
			PlayerSlotSkillInfo	slotInfo = iter.Current as PlayerSlotSkillInfo;
			if(slotInfo.iPID == skillPID) {
				ret	= slotInfo;
				break;
			}
		}

		return	ret;
	}

	public	int		GetSkillLevel(int skillPID) {
		// Returns 0 when no slot holds the PID.
		int	ret	= 0;

		PlayerSlotSkillInfo	skillInfo	= this.GetSkillInfo(skillPID);
		if(skillInfo != null) {
			ret	= skillInfo.iSkillLevel;
		}

		return	ret;
	}

	public	void	OnCharEnhance(Info_Char.Master_Char info, byte byCardEnhance) {
		if(info != null) {
			// Recomputes the open count for the new enhance, clamped to the slot count. If it is
			// not larger than the current count nothing changes, so the count never shrinks here.
			int	cntOpenSkillNew	= Def.ValCheck.GetOpenSkillCount(byCardEnhance, info.UnitSkillPIDs.Count);
			if(cntOpenSkillNew > c_cntSlot) {

				// 임시조치: 무언가 문제가 있어서 '스킬의 개방 갯수가 너무 크다.'는 로그가 튑니다.
				cntOpenSkillNew	= c_cntSlot;
			}

			if(cntOpenSkillNew > this._iOpenSkillCount) {
				// 캐릭터가 Enhancement되어 스킬이 개방되었음.

				for(int i = this._iOpenSkillCount;i < cntOpenSkillNew;i++) {
					PlayerSlotSkillInfo	skillInfo	= this.Values[i];

					int	newPID	= info.UnitSkillPIDs[i];
					// Only an empty slot is filled, at level 1; a slot already holding a skill
					// keeps its PID and level. For example, going from 2 to 3 open slots with slot
					// 2 at PID 0 sets slot 2 to UnitSkillPIDs[2] at level 1.
					if((skillInfo.iSkillPID <= 0) && (skillInfo.iSkillPID != newPID)) {
					// 슬롯은 비어있었으나 개방 조건을 충족하게 됨.

						this.Values[i].SetSlot(newPID, 1);
					}
				}

				// The count is raised even when a newly opened slot was already filled.
				this._iOpenSkillCount	= cntOpenSkillNew;
			}
		}
	}

	// --------------------------------------------------------------------
	// Update Ui relatives.

	public	void	ApplyPassiveSkillStatBuffToTotalStats(Info_Skill.Master_Skill abilitySkillMaster, Info_Stat.CharStat_Result statResult) {
		// Only open slots are read; reading buffMaster also runs each slot's lazy master lookup.
		for(int i = 0;i < this._iOpenSkillCount;i++) {
			PlayerSlotSkillInfo	skillInfo	= this.Values[i];

			if(skillInfo.buffMaster != null) {
				this.applyPassiveSkillStatBuffToTotalStats(skillInfo.skillMaster, skillInfo.buffMaster, skillInfo.iSkillLevel, statResult);
			}
		}

		Info_Skill.Master_SkillBuff	charAbilityBuff;
		// The ability skill's buff is applied after the slot skills, at level 1, when it has a
		// buff index and the table lookup succeeds.
		if((abilitySkillMaster != null) && (abilitySkillMaster.iBuffTable_Index > 0) && MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(abilitySkillMaster.iBuffTable_Index, out charAbilityBuff)) {
			// Ability Skill에서 PlayerLevel을 의미하는 iLevelTable_Index가 0인 것이 문제가 아니지만, InBattle에서
			// '강철 몬스터 파괴'에서 막힌 안전장치를 이용하여 Ignore시키기로 한 것.
			this.applyPassiveSkillStatBuffToTotalStats(abilitySkillMaster, charAbilityBuff, 1, statResult);
		}
	}

	private	void	applyPassiveSkillStatBuffToTotalStats(Info_Skill.Master_Skill skillMaster, Info_Skill.Master_SkillBuff buffMaster, int iSkillLevel, Info_Stat.CharStat_Result statResult) {
		
		// Only passive skills without a trigger table index change total stats here; any other
		// skill returns with statResult untouched.
		if(skillMaster.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL) {

			// 캐릭터의 OpenSlot까지의 Skill에는 Passive Skill들만 있는데, Ability Skill도 그래서 찾아주는 스킬마스터들은 일반 스킬들이 꽤 됨.
			// 일반 스킬의 (그것만의) 스킬 버프는 Ability가 아니니 적용되면 안 됨.
			return;

		} else if(skillMaster.iTriggerTable_Index != 0) {

			// trggier로 작동하는 Ability는 반응 스텟에서 적용시킴.
			return;
		}

		for(int iBuff = 0;iBuff < buffMaster.iBuff_Count;iBuff++) {
			Info_Skill.sBuffValue	buffInfo	= buffMaster.sBuffInfo[iBuff];

			// Entries whose percent and flat parts are both zero are skipped.
			if((buffInfo.sBuffStatus.fValPer != 0f) || (buffInfo.sBuffStatus.nValPlus != 0f)) {
				Info_Skill.sValue	applyBuffInfo		= new Info_Skill.sValue(ref buffInfo.sSkillLevel_AddStatus, iSkillLevel);

				// A level bonus is added only to a part whose base value is nonzero, so the skill
				// level cannot create a percent or flat bonus that the buff lacks.
				float				fBuffPercentAdd		= ((buffInfo.sBuffStatus.fValPer  == 0f) ? 0f : (buffInfo.sBuffStatus.fValPer  + applyBuffInfo.fValPer ));
				float				fBuffValueAdd		= ((buffInfo.sBuffStatus.nValPlus == 0f) ? 0f : (buffInfo.sBuffStatus.nValPlus + applyBuffInfo.nValPlus));

				int					idxTypeStat			= buffInfo.iIndex;
				// The stat is read again for each entry, so a percent applies to the value already
				// raised by earlier entries and earlier slots; order changes the result.
				float				valStat				= statResult[idxTypeStat];
				// With a stat of 100, a percent of 0.1 + 0.02 from level and a flat part of 5 + 1
				// from level, diff is 100 × 0.12 + 6 = 18, and the stat becomes 118.
				float				diffStat			= System.Convert.ToSingle(valStat * fBuffPercentAdd + fBuffValueAdd);

				statResult[idxTypeStat]	+= diffStat;
			}
		}
	}

	public	int		GetSkillLevelSum() {
		int	levelSum	= 0;

		// Sums levels over open slots only; closed slots are excluded whatever they hold.
		for(int i = 0;i < this._iOpenSkillCount;i++) {
			levelSum	+= this.Values[i].iSkillLevel;
		}

		return	levelSum;
	}

}

#endregion Skill

#region Spell

public class PlayerSpellInfo : PlayerInfo {

	/// <summary>
	/// Set by linkSpellMasterInfo and null when the PID has no master row, in which case most
	/// getters below fall back to 0, NONE or empty.
	/// </summary>
	private	Info_Spell.Master_Spell	_spellMasterRef;
	/// <summary>
	/// The skill row for the current evolution, chosen in onSetEvolution.
	/// </summary>
	private	Info_Skill.Master_Skill	_skillMasterRef;

	// ---------------------------------

	private PlayerSpellInfo(Info_Spell spellTable, ref SRNet.SSpell spell, bool bMySpell = false) : base(spell.lSpell_UID, spell.iSpell_PID, spell.byEvolution, spell.byEnhance) {
		linkSpellMasterInfo(spellTable, bMySpell);
	}
	/// <summary>
	/// The imprint reply carries no enhance level, so enhance starts at 0.
	/// </summary>
	private PlayerSpellInfo(Info_Spell spellTable, SRNet.Rpy_Spell_Inprint rpy, bool bMySpell = false) : base(rpy.lSpell_UID, rpy.iSpell_PID, rpy.byEvolution, 0) {
		linkSpellMasterInfo(spellTable, bMySpell);
	}
	/// <summary>
	/// Built with UID 0 and never linked to the master row as the player's own spell.
	/// </summary>
	private PlayerSpellInfo(Info_Spell spellTable, int spellPID, byte evolution, byte enhance) : base(0, spellPID, evolution, enhance) {
		linkSpellMasterInfo(spellTable, false);
	}

	// ---------------------------------

	public	float		fEnhanceValue	{ get; private set; }

	public	long		lSpell_UID		{ get { return	base.nUID; } }

	public	int			iSpell_PID		{ get { return	base.iPID; } }

	public	Info_Spell.Master_Spell		spellMasterInfo	{ get { return	this._spellMasterRef; } }
	public	Info_Skill.Master_Skill		skillMasterInfo	{ get { return	this._skillMasterRef; } }

	protected override int iMasterCost		{ get {return this._spellMasterRef == null ? 0 : this._spellMasterRef.iUseCost; } }

	// ---------------------------------

	public override int iCardBattlePower {
		get {
			// Battle power depends only on evolution and enhance, not on the master row.
			return	Info_Stat.GetSpellBattlePower(byEvolution, byEnhance);
		}
	}


	public override Def.E_ATTRIBUTE	AttrType	{ get { return this.GetAttribute(); } }

	public override Info_Char.E_TRIBE				TribeType	{ get { return Info_Char.E_TRIBE.NONE; } }
	public override Info_Char.E_RARITY_TYPE			RarityType	{ get { return Info_Char.E_RARITY_TYPE.NONE; } }

	// ---------------------------------

	public static PlayerSpellInfo CreatePlayerSpellInfo(Info_Spell spellTable, ref SRNet.SSpell spell, bool bMySpell = false) {
		// The constructors are private, so instances come from these static Create methods.
		return new PlayerSpellInfo(spellTable, ref spell, bMySpell);
	}
	public static PlayerSpellInfo CreatePlayerSpellInfo(Info_Spell spellTable, SRNet.Rpy_Spell_Inprint rpy, bool bMySpell = false) {
		return new PlayerSpellInfo(spellTable, rpy, bMySpell);
	}

	public static PlayerSpellInfo CreatePlayerSpellInfo(int skillPID, byte evolution, byte enhance) {
		Info_Spell	spellTable	= MonoSingleton<Info_Manager>.instance.Spell;

		// Finds the spell PID for the given skill PID before building the spell.
		int	spellPID	= spellTable.GetSpellInfoBySkillPID(skillPID);
		return new PlayerSpellInfo(spellTable, spellPID, evolution, enhance);
	}

	public static PlayerSpellInfo CreateEmptySpellInfo(int spellPID) {
		// An unowned spell with UID 0, evolution 1 and enhance 0.
		return new PlayerSpellInfo(MonoSingleton<Info_Manager>.instance.Spell, spellPID, 1, 0);
	}

	// ---------------------------------

	private	void	linkSpellMasterInfo(Info_Spell spellTable, bool bMySpell) {
		// When this leaves the reference null, both hooks below do nothing and fEnhanceValue stays
		// 0.
		spellTable.TryGetSpellInfo(this.iSpell_PID, out this._spellMasterRef);

		if(bMySpell && (this._spellMasterRef != null)) {
			// Only the player's own spells register on the shared master row; CutLinkMySpellInfo
			// undoes this.
			this._spellMasterRef.LinkMySpellInfo(this);
		}

		// Run after the master is looked up because both hooks read it: evolution selects the
		// skill row, and enhance sets fEnhanceValue.
		this.onSetEvolution();
		this.onSetEnhance();
	}

	/// <summary>
	/// 전투 진입 시 마스터 스펠에 링크 된 사용자 스펠의 UID 및 강화 레벨 전달 이슈.
	/// </summary>
	public	void		CutLinkMySpellInfo() {
		if(this._spellMasterRef != null) {
			this._spellMasterRef.CutLinkMySpellInfo();
		}
	}

	// ---------------------------------

	// 일단 방심이라 가정... PlayerCharInfo의 예.
	protected override void onSetEvolution() {
		if(this._spellMasterRef != null) {
			// Each evolution level maps to its own skill PID in the spell master.
			int	skillPid	= this._spellMasterRef.GetSkillPID(this.byEvolution);
			this._skillMasterRef	= MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPid, false);
		}
	}

	public	bool	GetEvolutionCost(out Info_Spell.SpellEvolutionCost evolCost) {
		bool	result	= false;

		// Without a master row, this returns false with a null cost.
		if(this._spellMasterRef != null) {
			result	= this._spellMasterRef.GetEvolutionCost(this.byEvolution, out evolCost);
		}
		else {
			evolCost	= null;
		}

		return	result;
	}

	// 서버 처리 결과가 도착하고 보낸 '진화명령캐릭터'에 대한 처리.
	public	void	Recv_Rpy_Spell_Evolution(byte evolutionNew) {
		// SetEvolution is skipped when the server reports the value already held.
		if(this.byEvolution != evolutionNew) {
			this.SetEvolution(evolutionNew);
		}
	}

	// ---------------------------------

	protected override void onSetEnhance() {
		if(this._spellMasterRef != null) {
			this.fEnhanceValue	= _spellMasterRef.GetEnhanceValue(this.byEnhance);
		}
	}

	public	float	GetEnhanceValue(byte enhance) {
		return	this._spellMasterRef.GetEnhanceValue(enhance);
	}

	// 서버 처리 결과가 도착하고 보낸 '강화할 스펠'에 대한 처리.
	public	void	Recv_Rpy_Spell_Enhance(byte enhanceNew) {
		if(this.byEnhance != enhanceNew) {
			this.SetEnhance(enhanceNew);
		}
	}

	// ---------------------------------

	public	int		GetSkillPID() {
		return	this._skillMasterRef == null ? 0 : this._skillMasterRef.iPID;
	}

	public	int		GetSkillPID(byte byEvolution) {
		return	this._spellMasterRef == null ? 0 : this._spellMasterRef.GetSkillPID(byEvolution);
	}

	public	string	GetSpiritNameKey() {
		return	this._spellMasterRef == null ? string.Empty : this._spellMasterRef.strSpiritName;
	}

	public	override	Def.E_ATTRIBUTE			GetAttribute() {
		return this._spellMasterRef == null ? Def.E_ATTRIBUTE.NONE : this._spellMasterRef.eAttribute;
	}

	public	override	Info_Char.E_TRIBE	GetTribe() {
		return	Info_Char.E_TRIBE.NONE;
	}

	public	override	Info_Char.E_RARITY_TYPE	GetRarity() {
		return	Info_Char.E_RARITY_TYPE.NONE;
	}

	// ---------------------------------
	//  Get Description

	public	string	GetSpellDescFormat() {
		// Without a skill row the format is just "{0}", so the description is the enhance value
		// alone.
		return	this._skillMasterRef == null ? "{0}" : this._skillMasterRef.GetSkillDesc();
	}

	public	string	GetSpellDesc() {
		string	format		= this.GetSpellDescFormat();
		// The enhance value fills the {0} placeholder of the skill description.
		string	ret			= string.Format(format, this.fEnhanceValue);

		return	ret;
	}

}

#endregion Spell
