/*
 * Builds a pool of area weapon effects for a skill and, once the skill is cast, activates them one
 * at a time in FixedUpdate. SetData instantiates the effects ahead of time. OnSkill fixes the
 * target point and facing relative to the caster, creates the skill, and sets through TargetCheck
 * how many effects to fire. Each FixedUpdate activates at most one effect, places it from the
 * skill and area data, advances iCurrentCreateSkillIndex and resets the create delay. The
 * TargetAll subclass can tie the effect count to the number of targets.
 */
using UnityEngine;

public class Skill_Area_Main : Skill_Base {
	protected int				iRealTargetCount;
	protected Weapon_Area		ParticleLeftEffect;
	protected Weapon_Area		ParticleRightEffect;

	protected int				iMultiEffectCount;
	protected bool				bTargetAll    = false;
	protected Vector3 targetPos       = Vector3.zero;

    private float dir = -1.0f;

	protected override void OnDestroy ()
	{
		ParticleLeftEffect			= null;
		ParticleRightEffect			= null;

		base.OnDestroy();
	}

	public Vector3		_TargetPos_			{ get { return targetPos; } set { targetPos = value; } }
	public void SetTargetAll()
	{
		bTargetAll	= true;
	}

	/// <summary>
	/// Leaves targetPos and dir untouched when the caster has no character. Otherwise the offset's
	/// x is mirrored by facing: an offset x of 2 lands 2 units right of the base point for a
	/// right-facing caster and 2 units left otherwise, while y is added unchanged.
	/// </summary>
	protected void InitTargetPos ()
	{
		if(null == CastChar.GetChar())
        {
			return;
        }

		targetPos               = EffectManager.CalculatePos(CastChar.GetChar(), Base_Info.eSkillEffectPos);

		if (CastChar.GetChar().IsDirectionRight() == true) {
			dir		= 1f;
		}
		else {
			dir		= -1f;
		}

		fSkillFlip		= dir;

		targetPos.x 		+= Base_Info.vSkillEffectPos.x * dir;
		targetPos.y			+= Base_Info.vSkillEffectPos.y;
        
	}

	/// <summary>
	/// Fills listWeaponEffect with one effect per configured attack effect count. Direction skills
	/// also get a left-prefab effect and a default-prefab effect kept outside the list, so that
	/// OnSkill can swap one of them into slot 0.
	/// </summary>
	public override void SetData (bool bNeedDestroy = false)
	{
		iMultiEffectCount			= Base_Info.iAttackEffect_Count;

        Weapon_Area weaponArea;
        for (int i = 0; i < iMultiEffectCount; ++i)
        {
            weaponArea = SetAreaData(_prefabSkillEffect, bNeedDestroy);
            listWeaponEffect.Add(weaponArea);
        }

		if (Base_Info.bAreaDirectionSkill == true) {
			GameObject	pfObjLeft	= Base_Info.GetSkillEffectPrefabForLeftDir();
			ParticleLeftEffect		= SetAreaData(pfObjLeft, bNeedDestroy);
			ParticleRightEffect		= SetAreaData(_prefabSkillEffect, bNeedDestroy);
		}

		SetData_CastAndHitEffect (bNeedDestroy);
	}

    public override void SetData_SkillObjectMyChar(Char MyChar)
    {
        for (int i = 0; i < listWeaponEffect.Count; ++i)
        {
            Weapon_Area weaponArea = listWeaponEffect[i] as Weapon_Area;
            weaponArea.SetMyCharRealMyChar(MyChar);
        }
    }

	/// <summary>
	/// Uses an empty object named after the skill effect and skill number when the prefab is null.
	/// Only an object that lacks a Weapon_Area gets one added, and only then is the 3D destroy
	/// timer attached. The local scale after optional scaling is stored as originEffectScale.
	/// </summary>
	protected Weapon_Area SetAreaData (GameObject prefab, bool bNeedDestroy)
	{
		GameObject			copy_Obj;

		if (prefab == null) {
			copy_Obj				= new GameObject (Base_Info.strSkillEffect + nSkillNum);
		}
		else {
			copy_Obj				= (GameObject)Instantiate (prefab);
		}

		Transform tr        = copy_Obj.transform;
		if (Base_Info.fSkillEffectScale != 0.0f) {
		    tr.localScale  *= Base_Info.fSkillEffectScale;
		}

		MonoSingleton<SkillManager>.instance.SetParent(copy_Obj);
		MonoSingleton<SkillManager>.instance.Set_EffectActive (copy_Obj, null, false, false);

		Weapon_Area		ObjWeapon	= copy_Obj.GetComponent<Weapon_Area>();
		
		if (ObjWeapon == null) {
			ObjWeapon				= copy_Obj.AddComponent<Weapon_Area>();

			CheckAddEffect3DDestroy_Static (ref copy_Obj, Base_Info.fSkillEffect3D_DestoryTime);
		}

		ObjWeapon.SetData (iSkillLevel, iLearnSkillLevel, CastChar, isExistHitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor, Base_Info, Base_Info.SkillEfx );
		ObjWeapon.SetData_Sub (bNeedDestroy);
		ObjWeapon.originEffectScale	= tr.localScale;
		return ObjWeapon;
	}

	public override void OnSkill(GameObject skillCastChar)
	{
		base.OnSkill (skillCastChar);

		InitTargetPos();
		OnCreateSkill();
		TargetCheck ();

		if (Base_Info.bAreaDirectionSkill == true) {
			// Slot 0 takes the left-facing effect when the caster's flip direction is -1 and the
			// right-facing one otherwise. The instance that was in slot 0 drops out of the list.
			listWeaponEffect[0]		= CastChar.GetChar().GetFlipDirection() == -1f ? ParticleLeftEffect : ParticleRightEffect;
		}
	}

	/// <summary>
	/// The base rule fires as many effects as the data's attack effect count, however many targets
	/// exist.
	/// </summary>
	protected virtual void TargetCheck ()
	{
		iRealTargetCount			= Base_Info.iAttackEffect_Count;
	}

	protected virtual bool IsEffectMaxCount()
	{
		return iCurrentCreateSkillIndex >= iRealTargetCount;
	}

	protected override void FixedUpdate ()
	{
		SkillBaseDisableCheck ();
		
		if (bCreateSkillPermission () == false)	return;

		if (Base_Info == null)	return;

		if (Base_Info.bMultiUseSkillObject == true)
		{
			// 오브젝트를 인덱싱 해서 멀티로 사용할수 있다. 
			// 이것은 공수표 오브젝트 pooling을 해야할때 사용하는 feature이다.
			SkillObject skillObject = null;
			// Skips pooled effects that are still active, so a slot whose earlier effect is still
			// showing is not reused, and stops at the first inactive one. If every remaining slot
			// is active, the index ends at iMultiEffectCount and nothing fires. A null slot ends
			// this step.
			while(iCurrentCreateSkillIndex < iMultiEffectCount && iCurrentCreateSkillIndex >= 0)
			{
				SkillObject so = listWeaponEffect[iCurrentCreateSkillIndex];
                if (so == null)
                {
                    return;
                }
                
                if( so.activeSelf)
                {
                    iCurrentCreateSkillIndex += 1;
                }
                else
                {
                    skillObject = so;
                    break;
                }
				             
			}

			if (skillObject == null) {
				return;
			}

			MonoSingleton<SkillManager>.instance.Set_EffectActive(skillObject.cachingGO, skillObject.efxSoundPair);
		

			Weapon_Area weaponEffect = skillObject as Weapon_Area;
			if (TargetChar == null || TargetChar.Length == 0) {
				return;
			}

			listWeaponCreated.Add(weaponEffect);

			weaponEffect.SetWeaponPos(null, CastChar, TargetChar, Base_Info.fRemoteSpeed, Base_Info, Area_Info, this, iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);
			// Each effect follows the target at its own index. With 3 effects and 2 targets, the
			// third effect gets no target.
			if(iCurrentCreateSkillIndex >= 0 && iCurrentCreateSkillIndex < TargetChar.Length)
				weaponEffect.Target = TargetChar [iCurrentCreateSkillIndex];
			else
				weaponEffect.Target = null;
			CheckSortOrderSkillOn (weaponEffect.cachingGO, weaponEffect.deleNeedDefaultSortOrder);

			weaponEffect.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Skill, Base_Info.strSkillEffect, iCurrentCreateSkillIndex , bNeedSkillChangeLayer , true);
			weaponEffect.SetWeaponInitPos (Vector3.zero, (Skill_Base) this, vecAttachPoint);
			weaponEffect.TargetCharIndex_FollowTargetOnly = iCurrentCreateSkillIndex;
		
			// Toss type 0 places the effect from the area data. Type 1 offsets it from the
			// straight weapon's position and copies that weapon's flip, and does nothing when
			// there is no straight weapon. Other values keep the position from SetWeaponInitPos.
			switch (Base_Info.iStraightSkillTossType) {
			case 0:
				SetAreaPosition(skillObject,weaponEffect);
				break;

			case 1:
				
				if (goStraightWeapon != null) {
					skillObject.cachingTR.position			= goStraightWeapon.cachingTR.position + (Vector3)Base_Info.vSkillEffectPos;
					weaponEffect._fCasterFlip_					= goStraightWeapon._fCasterFlip_;
				}
				break;
			}
			
			iCurrentCreateSkillIndex += 1;
			fCurrentCreateSkillTime = fSkillCreateDelayTime;

			// Once-only multi-use objects stop after a single firing. Otherwise firing goes on
			// until iRealTargetCount effects have gone out.
			if (Base_Info.bMultiUseOnceObject)
				bStartSkillBase = false;
			else if (iCurrentCreateSkillIndex >= iRealTargetCount)
				bStartSkillBase = false;

		}
		else
		{
			if (IsEffectMaxCount()) {
				return;
			}

			SkillObject skillObject = listWeaponEffect[iCurrentCreateSkillIndex];
			MonoSingleton<SkillManager>.instance.Set_EffectActive(skillObject.cachingGO, skillObject.efxSoundPair);

			Weapon_Area		weaponEffect			= skillObject as Weapon_Area;

			if (TargetChar == null || TargetChar.Length == 0) {
				return;
			}

			weaponEffect.SetWeaponPos(null, CastChar, TargetChar, Base_Info.fRemoteSpeed, Base_Info, Area_Info, this, iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);

			CheckSortOrderSkillOn (weaponEffect.gameObject, weaponEffect.deleNeedDefaultSortOrder);

			weaponEffect.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Skill, Base_Info.strSkillEffect, iCurrentCreateSkillIndex , bNeedSkillChangeLayer , true);
			weaponEffect.SetWeaponInitPos (Vector3.zero, (Skill_Base) this, vecAttachPoint);

			switch (Base_Info.iStraightSkillTossType) {
			case 0:
				SetAreaPosition(skillObject,weaponEffect);
				break;
				
			case 1:
				
				if (goStraightWeapon != null) {
					skillObject.cachingTR.position			= goStraightWeapon.cachingTR.position + (Vector3)Base_Info.vSkillEffectPos;
					weaponEffect._fCasterFlip_					= goStraightWeapon._fCasterFlip_;
				}
				break;
			}

			iCurrentCreateSkillIndex += 1;
			fCurrentCreateSkillTime = fSkillCreateDelayTime;

			if (iCurrentCreateSkillIndex >= iRealTargetCount)
				bStartSkillBase = false;
		}
	}

	/// <summary>
	/// An absolute position stored for this skill number takes precedence, after which
	/// SetAbsoluteSkill_Magic is called with zero values. Otherwise Area_Info's start type chooses
	/// the rule. Type 0 places the effect from the caster and the target at the current index. Type
	/// 1 places it at the cast target point plus the area offset. With no Area_Info, or another
	/// type, the position is left as it is.
	/// </summary>
	protected void SetAreaPosition(SkillObject currSkillObj,Weapon_Area currentWeaponArea)
	{
		if (iAbsoluteSkillPID == nSkillNum) {
			currSkillObj.cachingTR.position		= vecAbsoluteSkillPos;
			SetAbsoluteSkill_Magic(0, 0, Vector3.zero);
		} else {
			if (Area_Info != null) {
				switch (Area_Info.iAreaStartPosition_Type) {
				case 0:
					Char		targetObject			= GetTargetCharObject(iCurrentCreateSkillIndex);

					Vector3		CharVec					= Vector3.zero;

					currSkillObj.cachingTR.position		= EffectManager.GetEffectPos (ref CharVec, Base_Info.eSkillEffectPos, (Vector3)Base_Info.vSkillEffectPos, CastChar as Char, targetObject, CastChar.cachingTR.position);

					if(GetTargetCharObject (iCurrentCreateSkillIndex) == null 
					   && Base_Info.eSkillEffectPos == EffectManager.ORDERTYPE.CUSTOM_ENEMY)
					{						
						currentWeaponArea.InActiveWeapon();	
					}

					break;
				case 1:
					Vector3		TargetVec					= Vector3.zero;
					// Only the x axis of the area offset is multiplied by the caster flip; y keeps
					// its sign for either facing.
					TargetVec.x								= targetPos.x + currentWeaponArea._fCasterFlip_ * Area_Info.vecTargetPos.x;
					// For example, targetPos (5, 1), offset (2, 3) and flip -1 give (3, 4); z
					// stays 0 instead of coming from targetPos.
					TargetVec.y								= targetPos.y + Area_Info.vecTargetPos.y;
					currSkillObj.cachingTR.position		= TargetVec;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Depth-first search that returns the Animator on this transform, else the first one found
	/// among its descendants in child order, or null if there is none.
	/// </summary>
	protected Animator SearchAnimator (Transform trans)
	{
		Animator	ani					= trans.GetComponent<Animator>();

		if (ani == null) {
			for (int i=0; i < trans.childCount; ++i) {
				ani					= this.SearchAnimator (trans.GetChild (i));
				if (ani != null) {
					break;
				}
			}
		}

		return ani;
	}
}



/// <summary>
/// This variant lets the effect count follow the number of targets once SetTargetAll has been
/// called.
/// </summary>
public class Skill_Area_TargetAll : Skill_Area_Main { 

	protected override void TargetCheck ()
	{
		if(bTargetAll){
			iRealTargetCount			= TargetChar.Length;
		}else{
			iRealTargetCount			= Base_Info.iAttackEffect_Count;
		}
	}

	/// <summary>
	/// Stops at whichever is smaller, the target count or the pool size, so with 5 targets and 3
	/// pooled effects only 3 fire.
	/// </summary>
	protected override bool IsEffectMaxCount()
	{
		return iCurrentCreateSkillIndex >= TargetChar.Length || iCurrentCreateSkillIndex >= listWeaponEffect.Count;
	}
}
