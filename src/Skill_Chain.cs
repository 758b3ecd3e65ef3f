/*
 * Chain skills send remote weapon effects from character to character along a nearest-neighbour
 * ordering of targets. OnSkill builds listAttackedDamageChar by repeatedly picking the closest
 * target not yet chained. TargetEffectCheck then calls MakeRemote, which launches the first effect
 * and starts a coroutine that ends the chain after Chain_Info.fTotalTime. In the base chain, the
 * callback handed to each weapon launches the next effect from the character just reached. The
 * Move variant loops one effect through the targets and registers a dead-state callback that
 * rebuilds them, and MoveCount also ends after a set number of hops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Skill_Chain : Skill_Base {
	/// <summary>
	/// Damage value computed once per cast in MakeRemote and passed to every launched effect.
	/// </summary>
	protected float		iTotalDamage;
	protected int		iWeaponEffectIndex;
	protected int		iMaxTargetCount;

	protected Char		startCastChar;
	/// <summary>
	/// Targets in chain order: nearest to the caster first, then nearest to each previous pick.
	/// </summary>
	protected List<Char>		listAttackedDamageChar			= new List<Char> ();

	protected override void OnDestroy ()
	{
		listAttackedDamageChar.Clear();
		listAttackedDamageChar		= null;

		base.OnDestroy();
	}

	/// <summary>
	/// Index 1 and any unknown value give the spread chain, 2 the moving chain, and 3 the counted
	/// moving chain.
	/// </summary>
	public static Skill_Chain AddComponentType (GameObject goSkill, int chain_Index)
	{
		Skill_Chain				chainObj			= null;

		switch (chain_Index) {
		case 1:
			chainObj		= goSkill.AddComponent<Skill_Chain_Spread>();
			break;
		case 2:
			chainObj		= goSkill.AddComponent<Skill_Chain_Move>();
			break;
		case 3:
			chainObj		= goSkill.AddComponent<Skill_Chain_MoveCount>();
			break;
		default:
			chainObj		= goSkill.AddComponent<Skill_Chain_Spread>();
			break;
		}

		return chainObj;
	}

	public override void SetData (bool bNeedDestroy = false)
	{
		listAttackedDamageChar.Clear();
		base.SetData (bNeedDestroy);
	}

	public override void OnSkill(GameObject skillCastChar)
	{
		base.OnSkill (skillCastChar);
		OnCreateSkill();
		SetTargetCharList ();
	}

	/// <summary>
	/// Starting from the caster, each pass appends the nearest target not yet listed and continues
	/// from it. With targets 1, 4 and 6 units along a line from the caster, the order is 1, 4, 6.
	/// The list is appended to, not cleared, so SetData and NeedSetTargetCharList clear it first.
	/// Null targets are skipped, so the list can be shorter than TargetChar.
	/// </summary>
	protected void SetTargetCharList ()
	{
		Char cChar					= CastChar.GetChar ();
		
		if (TargetChar == null || TargetChar.Length <= 0) {
			return;
		}
		for (int i=0; i < TargetChar.Length; ++i) {
			Char targetChar	= GetNearCharacter (cChar);
			if (targetChar != null) {
				listAttackedDamageChar.Add (targetChar);
				cChar		= listAttackedDamageChar[listAttackedDamageChar.Count - 1];
			}
		}
	}

    /// <summary>
    /// 현재 캐릭터(cChar)에서 가장 가까운 캐릭터를 찾는다.
    /// 리턴값이 null 일 경우는 무조건 체크해야 한다.
    /// </summary>
	private Char GetNearCharacter (Char srcChar)
	{
		// Only a strictly smaller distance replaces the pick, so ties keep the earlier target. The
		// result is null when every target is null or already chained.
		float		dist		= float.MaxValue;
        Char		minChar	    = null;

		for (int i=0; i < TargetChar.Length; ++i) {
			if(TargetChar[i] == null)
				continue;

			if(listAttackedDamageChar.Contains (TargetChar[i])) {
				continue;
			}

			float		currDist	= Vector3.Distance (srcChar.cachingTR.position, TargetChar[i].cachingTR.position);
			if(currDist < dist) {
				minChar		= TargetChar[i];
				dist		= currDist;
			}
		}

		return minChar;
	}

	/// <summary>
	/// The hop count is capped at the pool size, so 5 chained targets with 3 pooled effects give 3
	/// hops. The first effect is launched directly with bStartWeapon true, so it uses the attach
	/// point offset.
	/// </summary>
	protected virtual void MakeRemote ()
	{
		if (listAttackedDamageChar.Count <= 0)	return;

		iTotalDamage						= GetSkill_AttackDamageValue(CastChar.GetChar());
		iMaxTargetCount						= listAttackedDamageChar.Count;

		if (listWeaponEffect.Count < iMaxTargetCount) {
			iMaxTargetCount = listWeaponEffect.Count;
		}
		startCastChar 					= CastChar as Char;
		iWeaponEffectIndex				= 0;

		deleWeaponEffectDamaged (null, true);
		StartCoroutine ("EffectChainEndCheck", Chain_Info.fTotalTime);
	}

	/// <summary>
	/// Launches the effect at iWeaponEffectIndex from startCastChar toward the target at the same
	/// index, passing this method as the weapon's callback so the chain continues from there. Once
	/// every hop is used, the chain list is cleared. A null or still-active slot launches nothing,
	/// and an out-of-range distance stops at this hop without advancing.
	/// </summary>
	protected virtual void deleWeaponEffectDamaged (GameObject weaponGO, bool bStartWeapon = false)
	{
		if (iMaxTargetCount <= iWeaponEffectIndex) {
			listAttackedDamageChar.Clear ();
			return;
		}

		if (listWeaponEffect [iWeaponEffectIndex] != null && listWeaponEffect [iWeaponEffectIndex].activeSelf == false) {
			
			float		fDistance		= Vector3.Distance (startCastChar.cachingTR.position, listAttackedDamageChar [iWeaponEffectIndex].cachingTR.position);

			if (checkRangeOut (fDistance))	return;

			EffectTargetPosSetting (startCastChar, listAttackedDamageChar [iWeaponEffectIndex]);

			Weapon		listObj				= listWeaponEffect[iWeaponEffectIndex] as Weapon;
			listWeaponCreated.Add (listObj);

			listObj.SetWeaponPos_StartPosition (deleWeaponEffectDamaged, startCastChar, listAttackedDamageChar [iWeaponEffectIndex], listAttackedDamageChar [iWeaponEffectIndex].cachingTR.position, iTotalDamage, WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1.0f), this, false, false);
			CheckSortOrderSkillOn(listObj.gameObject, listObj.deleNeedDefaultSortOrder);

			listObj.InitWeapon (Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex , bNeedSkillChangeLayer , bStartWeapon);
			listObj.SetWeaponInitPos (RemoteEffectPos, this, bStartWeapon ? vecAttachPoint : Vector3.zero);

			listWeaponEffect [iWeaponEffectIndex].cachingTR.rotation		= startCastChar.cachingTR.rotation;
			
			// The target just launched at becomes the next start, so hop n runs from target n-1 to
			// target n.
			startCastChar		= listAttackedDamageChar [iWeaponEffectIndex];
			iWeaponEffectIndex += 1;
		}
	}

	/// <summary>
	/// Switches off the effects used by this cast, clears the chain, and removes the dead-state
	/// callback that the Move variants register.
	/// </summary>
	protected void EffectChainEnd ()
	{
		Weapon		weapon;
		for (int i = 0; i < iMaxTargetCount; ++i) {
			weapon			= listWeaponEffect [i] as Weapon;

			if (weapon == null)
				continue;

			weapon.InActiveWeapon ();
		}
		listAttackedDamageChar.Clear ();

		MonoSingleton<CharManager>.instance.RemoveDeleCharacterDeadState (NeedSetTargetCharList);
	}

	/// <summary>
	/// Counts totalTime down by deltaTime at each frame end. Frames where SkillManager reports a
	/// pause for the caster are skipped, so paused time does not shorten the chain.
	/// </summary>
	protected IEnumerator EffectChainEndCheck (float totalTime)
	{
		float				fCurrentTime			= totalTime;

		while (true) {
			yield return new WaitForEndOfFrame();

			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(CastChar.GetChar ())) {
				continue;
			}

			fCurrentTime					= fCurrentTime - Time.deltaTime;

			if (fCurrentTime <= 0.0f) {
				EffectChainEnd ();
				yield break;
			}
		}
	}

	/// <summary>
	/// Rebuilds TargetChar from a fresh SkillManager query, packing the non-null results into an
	/// array sized by GetValidTargetCount, then reorders the chain. The break stops the copy if
	/// there are more non-null entries than that count.
	/// </summary>
	public void NeedSetTargetCharList ()
	{
		if (listAttackedDamageChar != null) {
			listAttackedDamageChar.Clear ();
		}
		if (Base_Info != null) {
			Char []				tempTargetChar		= MonoSingleton<SkillManager>.instance.TargetSetting (CastChar, (int) Base_Info.eTagetType, Base_Info, goHitSkill_CreateSkillChar,null, null);
			int					validTargetCount	= MonoSingleton<SkillManager>.instance.GetValidTargetCount (tempTargetChar);
			
			TargetChar		= new Char[validTargetCount];
			int					validIndex			= 0;
			for (int i = 0; i < tempTargetChar.Length; i++) {
				if (tempTargetChar [i] == null) {
					continue;
				}
				if (validIndex >= TargetChar.Length) {
					break;
				}
				
				TargetChar [validIndex++]	= tempTargetChar [i];
			}
			
			TargetSetting_PropertyType ();
			
			SetTargetCharList ();
		}
	}

	protected void EffectTargetPosSetting (Char startChar, Char targetChar)
	{
		EffectManager.GetEffectPos (ref RemoteEffectPos, Base_Info.eRemoteEffectPos, (Vector3)Base_Info.vRemoteEffectPos, startChar, targetChar, startChar.transform.position);
	}

	/// <summary>
	/// For chains, creating the target effect launches the whole chain at once, then advances the
	/// create index and delay as other skills do.
	/// </summary>
	protected override void TargetEffectCheck ()
	{
		MakeRemote();
		iCurrentCreateSkillIndex += 1;
		fCurrentCreateSkillTime = fSkillCreateDelayTime;
	}
}


public class Skill_Chain_Spread : Skill_Chain { } 



public class Skill_Chain_Move : Skill_Chain {

	protected int				iListWeaponEffectIndex						= 0;
	/// <summary>
	/// For each effect object, the index into listAttackedDamageChar of the target it travels to
	/// next.
	/// </summary>
	protected Dictionary<GameObject, int>	dicTargetObject					= new Dictionary<GameObject, int> ();

	protected override void MakeRemote ()
	{
		if (listAttackedDamageChar.Count <= 0)	return;

		iTotalDamage							= GetSkill_AttackDamageValue(CastChar.GetChar());
		iMaxTargetCount							= listWeaponEffect.Count;

		dicTargetObject.Clear();
		iListWeaponEffectIndex					= 0;
		startCastChar 							= CastChar as Char;

		MonoSingleton<CharManager>.instance.AddDeleCharacterDeadState (NeedSetTargetCharList);	// TargetChar은 캐릭터가 죽었을때 리얼리타임으로 체크해줘야 한다.

		StartCoroutine ("ChainWeaponEffectDamaged");
		StartCoroutine ("EffectChainEndCheck", Chain_Info.fTotalTime);
	}
	
	/// <summary>
	/// Registers only the effect at iListWeaponEffectIndex with target index 0, then launches it.
	/// MakeRemote clears the dictionary first, since Add throws on a key that is already present.
	/// </summary>
	protected IEnumerator ChainWeaponEffectDamaged ()
	{
		Weapon			weaponEffect			= listWeaponEffect[iListWeaponEffectIndex] as Weapon;

		dicTargetObject.Add (weaponEffect.cachingGO, 0);

		deleWeaponEffectDamaged (null, true);

		yield return null;
	}

	protected override void deleWeaponEffectDamaged (GameObject weaponGO, bool bStartWeapon = false)
	{
		if (iListWeaponEffectIndex < 0 || iListWeaponEffectIndex >= listWeaponEffect.Count)	return;

		Weapon		weaponEffect			= listWeaponEffect[iListWeaponEffectIndex] as Weapon;

		if (dicTargetObject[weaponEffect.cachingGO] < 0 || dicTargetObject[weaponEffect.cachingGO] >= listAttackedDamageChar.Count)	return;
		Char		targetChar				= listAttackedDamageChar[dicTargetObject[weaponEffect.cachingGO]];

		if (weaponEffect != null) {

			float		fDistance		= Vector3.Distance (startCastChar.cachingTR.position, targetChar.cachingTR.position);

			if (checkRangeOut (fDistance))	return;

			EffectTargetPosSetting (startCastChar, listAttackedDamageChar[dicTargetObject[weaponEffect.cachingGO]]);

			listWeaponCreated.Add (weaponEffect);
			weaponEffect.SetWeaponPos_StartPosition (deleWeaponEffectDamaged_Complete, startCastChar, targetChar, targetChar.cachingTR.position, iTotalDamage, WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1.0f), this, true, true);
			CheckSortOrderSkillOn(weaponEffect.cachingGO, weaponEffect.deleNeedDefaultSortOrder);

			weaponEffect.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer, bStartWeapon);
			weaponEffect.SetWeaponInitPos (RemoteEffectPos, this, bStartWeapon ? vecAttachPoint : Vector3.zero);

			weaponEffect.transform.rotation		= startCastChar.cachingTR.rotation;

			startCastChar		= targetChar;
		}
	}

	/// <summary>
	/// Moves this effect's target index on and removes dead targets found at that index; after a
	/// removal the same index names the next target. Past the end it wraps to 0, so three targets
	/// are visited 0, 1, 2, 0, 1, and so on. When only one target remains, the chain ends instead
	/// of wrapping.
	/// </summary>
	protected void deleWeaponEffectDamaged_Complete (GameObject weaponGO, bool bStartWeapon = false)
	{
		dicTargetObject[weaponGO] += 1;

		while (listAttackedDamageChar.Count > 0) {

			if (CheckEndTargetObject (weaponGO)){
				return;
			}

			Char		currTargetChar		= listAttackedDamageChar[dicTargetObject[weaponGO]];

			if (currTargetChar.IsDead()) {
				listAttackedDamageChar.RemoveAt (dicTargetObject[weaponGO]);
				continue;

			}
			
			break;
		}

		deleWeaponEffectDamaged (null, false);		// 계속 검색해서 다시 시작
	}

	private bool CheckEndTargetObject (GameObject weaponGO)
	{
		if (dicTargetObject[weaponGO] >= listAttackedDamageChar.Count) {
			if (listAttackedDamageChar.Count == 1) {
				EffectChainEnd ();
				return true;
			}
			
			dicTargetObject[weaponGO] = 0;
		}
		return false;
	}
}


public class Skill_Chain_MoveCount : Skill_Chain_Move {

	protected int						iChainMoveCount;

	protected override void MakeRemote ()
	{
		iChainMoveCount					= 0;
		base.MakeRemote();
	}

	/// <summary>
	/// This version ignores totalTime and only waits, outside pause frames, until the hop counter
	/// passes iChain_AttackCount. It does not call EffectChainEnd itself.
	/// </summary>
	protected IEnumerator EffectChainEndCheck (float totalTime)
	{
		while (true) {
			yield return new WaitForEndOfFrame();
			
			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(CastChar.GetChar ())) {
				continue;
			}

			if (Chain_Info.iChain_AttackCount < iChainMoveCount) {
				yield break;
			}
		}
	}
	
	protected override void deleWeaponEffectDamaged (GameObject weaponGO, bool bStartWeapon = false)
	{
		if (iListWeaponEffectIndex < 0 || iListWeaponEffectIndex >= listWeaponEffect.Count)	return;

		// The hop is counted before the checks below, so attempts that stop at the range check
		// also use one up. With iChain_AttackCount 3, the fourth call ends the chain.
		iChainMoveCount					+= 1;

		if (Chain_Info.iChain_AttackCount < iChainMoveCount) {
			EffectChainEnd ();
			return;
		}

		Weapon		weaponEffect			= listWeaponEffect[iListWeaponEffectIndex] as Weapon;

		if (dicTargetObject[weaponEffect.cachingGO] < 0 || dicTargetObject[weaponEffect.cachingGO] >= listAttackedDamageChar.Count)	return;
		Char		targetChar				= listAttackedDamageChar[dicTargetObject[weaponEffect.cachingGO]];

		if (weaponEffect != null) {

			float		fDistance		= Vector3.Distance (startCastChar.transform.position, targetChar.cachingTR.position);
			
			if (checkRangeOut (fDistance))	return;

			EffectTargetPosSetting (startCastChar, listAttackedDamageChar[dicTargetObject[weaponEffect.cachingGO]]);
			
			listWeaponCreated.Add (weaponEffect);
			weaponEffect.SetWeaponPos_StartPosition (deleWeaponEffectDamaged_Complete, startCastChar, targetChar, targetChar.cachingTR.position, iTotalDamage, WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1.0f), this, true, true);
			CheckSortOrderSkillOn(weaponEffect.cachingGO, weaponEffect.deleNeedDefaultSortOrder);

			weaponEffect.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer, bStartWeapon);
			weaponEffect.SetWeaponInitPos (RemoteEffectPos, this, bStartWeapon ? vecAttachPoint : Vector3.zero);
			
			weaponEffect.transform.rotation		= startCastChar.cachingTR.rotation;
			
			startCastChar		= targetChar;
		}
	}
}
