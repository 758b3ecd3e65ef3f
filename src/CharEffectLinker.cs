/*
 * Holds each character effect slot and turns a character plus an effect kind into a pooled effect
 * instance. Init must run first: it builds one pool per slot under the given effect transform. The
 * Play, Use and Unuse methods then look up a slot by an enum value or a character attribute, and
 * borrow or return instances from its pool. Position data in each slot decides where an instance
 * lands relative to the character's anchor transforms. Sheep and fire-slime mutation sprites share
 * one reuse queue, and CleanUp releases every pool and drops the arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharEffectLinker : MonoBehaviour
{
    /// <summary>
    /// Each member's numeric value is its slot in _baseEffects, and NumBaseEffect sizes that array
    /// from the member count. Adding or reordering members therefore changes which configured
    /// effect every later slot plays.
    /// </summary>
    public enum E_BASE_EFFECT
    {
        Spawn,
        Shield,
        Special_Shield,
        Healing,
        TriggerPlay,
        Resurrection,
        Skill_Play,
        Critical_Effect,
        FootSmoke_Effect,
        Monster_Spawn_Casting,
        Use_Ability_Skill, /*특성 시전 이펙트*/

        CastLoop_Light,
        CastLoop_Dark,
        CastLoop_Wood,
        CastLoop_Fire,
        CastLoop_Water,

        BattleCry_Focus_Light,
        BattleCry_Focus_Dark,
        BattleCry_Focus_Wood,
        BattleCry_Focus_Fire,
        BattleCry_Focus_Water,

        Immunity_Physic_Shiled,		//물리 면역 방어막.
        Immunity_Magic_Shiled,		//마법 면역 방어막.

        Invincible_Hit_Effect,		//무적 상태 공격 효과 

        Reset_Summon_Card,		//리셋된 소환 유닛 효과.

        Dead_CharObject_Light,
        Dead_CharObject_Dark,
        Dead_CharObject_Nature,
        Dead_CharObject_Fire,
        Dead_CharObject_Water,

		Grave_Explotion,
        Dr_D_Skill_Effect,
    }

    /// <summary>
    /// Values are stored in SpriteDataPackVariation.mutationType and compared as ints by
    /// GetVariationInst; only SHEEP and FIRE_SLIME have a prefab in CreateVariation.
    /// </summary>
    public enum MUTATION_TYPE
    {
        NONE,

        SHEEP,
        FIRE_SLIME,

        MAX,
    }

    [HideInInspector] public GameObject _sheepPrefab;
    [HideInInspector] public GameObject _sheepEffect;
    [HideInInspector] public GameObject _slimePrefab;
    [HideInInspector] public GameObject _slimeEffect;

    /// <summary>
    /// Created on the first SheepTransEffect_Play call and kept until CleanUp.
    /// </summary>
    private CharEffectInstPlayOnceWithPrefabMgr _sheepEffectInstMgr = null;
    /// <summary>
    /// Holds variations of every mutation type, not only sheep; it stays null until the first
    /// GetVariationInst call.
    /// </summary>
    Queue<SpriteDataPackVariation> _queReusableSheeps = null;

    [Serializable]
    public class EffectData
    {
        public enum E_POS_TYPE
        {
            NONE,
            TOP,
            CENTER,
            BOTTOM,
            GROUND,
            TOP_HUD,
        }
        public GameObject prefab = null;
        public E_POS_TYPE posType = E_POS_TYPE.GROUND;
        public bool isSyncPos = false;
        public bool isAttachToChar = true;
        public Vector3 offset = Vector3.zero;
        public float scale = 1f;
        public bool isLoopEfx = false;
        public bool isPreload = false;

        /// <summary>
        /// The flags are checked in order, so isAttachToChar wins over isSyncPos. Attached or
        /// synced effects keep posEffect as the bare scaled offset; only the free-standing case
        /// adds the anchor's world position.
        /// </summary>
        void SetPosData(Transform trEffectRoot, ref Transform trParent, ref Transform trSyncPos, ref Vector3 posEffect)
        {
            if (isAttachToChar)
            {
                trParent = trEffectRoot;
            }
            else if (isSyncPos)
            {
                trSyncPos = trEffectRoot;
            }
            else
            {
                posEffect += trEffectRoot.position;
            }
        }

        /// <summary>
        /// Starts with the pool's transform as parent, no sync target and offset times scale, then
        /// lets posType pick the character anchor. Example: offset (0,1,0), scale 2, posType TOP,
        /// both flags false and top anchor at (5,0,0) give parent trEffectInstMgr and position
        /// (5,2,0). With isAttachToChar set, the parent becomes the anchor and the result stays
        /// (0,2,0).
        /// </summary>
        public Vector3 GetAttachData(Transform trEffectInstMgr, ICharObj charObj, out Transform trParent, out Transform trSyncPos)
        {
            trParent = trEffectInstMgr;
            trSyncPos = null;
            Vector3 posEffect = offset * scale;
            switch (posType)
            {
                // NONE ignores both flags and places the effect at the character root's world
                // position plus the offset.
                case E_POS_TYPE.NONE:
                    {
                        posEffect += charObj.trCharObj.position;
                    }
                    break;
                case E_POS_TYPE.TOP:
                    {
                        SetPosData(charObj.trEffectTopRoot, ref trParent, ref trSyncPos, ref posEffect);
                    }
                    break;
                case E_POS_TYPE.CENTER:
                    {
                        SetPosData(charObj.trEffectCenterRoot, ref trParent, ref trSyncPos, ref posEffect);
                    }
                    break;
                case E_POS_TYPE.BOTTOM:
                    {
                        SetPosData(charObj.trEffectBottomRoot, ref trParent, ref trSyncPos, ref posEffect);
                    }
                    break;
                case E_POS_TYPE.GROUND:
                    {
                        SetPosData(charObj.trEffectGroundRoot, ref trParent, ref trSyncPos, ref posEffect);
                    }
                    break;
                case E_POS_TYPE.TOP_HUD:
                    {
                        SetPosData(charObj.trEffectTopHudRoot, ref trParent, ref trSyncPos, ref posEffect);
                    }
                    break;
            }

            return posEffect;
        }

        /// <summary>
        /// Subclasses override this to release their pool first and then call it.
        /// </summary>
        public virtual void CleanUp()
        {
            prefab = null;
        }
    }

    [Serializable]
    public class ReusableEffectData : EffectData
    {
        /// <summary>
        /// Null when prefab is missing, before Init or after CleanUp; Use then returns null and
        /// Unuse does nothing.
        /// </summary>
        private CharEffectInstPlayOnceMgr _instMgr = null;

        public void Init(Transform trEffectInstMgr)
        {
            if (prefab == null) return;

            _instMgr = new CharEffectInstPlayOnceMgr(trEffectInstMgr, this);
            // Preloading puts one inactive instance in the pool.
            if (isPreload)
            {
                _instMgr.Preload();
            }
        }

        public override void CleanUp()
        {
            if (_instMgr != null)
            {
                _instMgr.CleanUp();
                _instMgr = null;
            }
            base.CleanUp();
        }

        public CharEffectInstPlayOnce Use(ICharObj charObj)
        {
            return _instMgr == null ? null : _instMgr.Get(charObj);
        }

        public void Unuse(CharEffectInstPlayOnce instPlayOnce)
        {
            if (_instMgr != null)
            {
                // SetDisable runs before the instance goes back, since the pool's Unuse does not
                // deactivate returned items.
                instPlayOnce.SetDisable();
                _instMgr.Unuse(instPlayOnce);
            }
        }
    }

    [HideInInspector] public ReusableEffectData _lieDownDust = new CharEffectLinker.ReusableEffectData();
    /// <summary>
    /// Indexed by character attribute minus one in PlayWaitSpawnEffect.
    /// </summary>
    [HideInInspector] public ReusableEffectData[] _waitSpawn = new ReusableEffectData[5];
    [HideInInspector] public ReusableEffectData[] _baseEffects = new ReusableEffectData[NumBaseEffect];
    /// <summary>
    /// Computed from the enum on every read, so it always matches E_BASE_EFFECT's member count.
    /// </summary>
    static public int NumBaseEffect
    {
        get
        {
            return Enum.GetValues(typeof(E_BASE_EFFECT)).Length;
        }
    }

    [Serializable]
    public class DebuffEffectData : EffectData
    {
        private CharEffectInstLoopMgr _instMgr = null;

        public void Init(Transform trEffectInstMgr)
        {
            // Unlike ReusableEffectData, this creates the pool even when no prefab is set.
            _instMgr = new CharEffectInstLoopMgr(trEffectInstMgr, this);
        }

        public override void CleanUp()
        {
            if (_instMgr != null)
            {
                _instMgr.CleanUp();
                _instMgr = null;
            }
            base.CleanUp();
        }

        public CharEffectInst Use(ICharObj charObj)
        {
            return _instMgr == null ? null : _instMgr.Get(charObj);
        }
        public void Unuse(CharEffectInst inst)
        {
            if (inst == null) return;
            if (_instMgr != null)
            {
                inst.SetDisable();
                _instMgr.Unuse(inst);
            }
            else
            {
                // Without a pool the instance is destroyed instead of reused.
                GameObject.Destroy(inst.gameObject);
            }
        }
    }
    /// <summary>
    /// Slot i holds the effect for state type i + 1, as mapped in UseDebuffEffect and
    /// UnuseDebuffEffect.
    /// </summary>
    [HideInInspector] public DebuffEffectData[] _debuffs = new DebuffEffectData[40];

    SpriteDataPackVariation CreateVariation(Transform trParent, int type)
    {
        SpriteDataPackVariation variationData = null;
        // Any type other than SHEEP or FIRE_SLIME falls through and yields null.
        if (type == (int)MUTATION_TYPE.SHEEP)
        {
            if (_sheepPrefab == null)
            {
                return null;
            }

            variationData = SpriteDataPackVariation.Create(_sheepPrefab);
        }
        else if (type == (int)MUTATION_TYPE.FIRE_SLIME)
        {
            if (_slimePrefab == null)
            {
                return null;
            }
            variationData = SpriteDataPackVariation.Create(_slimePrefab);
        }

        if (variationData != null)
        {
            // Stamping the type lets GetVariationInst match this instance when it comes back
            // through the shared queue.
            variationData.mutationType = type;
        }

        return variationData;
    }

    /// <summary>
    /// One shared queue serves every mutation type. A queued entry is reused only for its own type;
    /// entries of other types go back to the queue, and a new one is created when none matches.
    /// </summary>
    public SpriteDataPackVariation GetVariationInst(SpriteChar ownerCharSprite, Transform trParent, int type)
    {
        if (_queReusableSheeps == null)
        {
            _queReusableSheeps = new Queue<SpriteDataPackVariation>();
        }

        SpriteDataPackVariation variationData = null;

        // The counter starts at the queue size, so each entry is inspected at most once and
        // re-enqueued mismatches cannot keep the loop running. Example: queue [SLIME, SHEEP,
        // SLIME] asked for SHEEP dequeues and re-enqueues the first SLIME, then takes SHEEP and
        // stops, leaving [SLIME, SLIME].
        for (int i = _queReusableSheeps.Count; i > 0 && variationData == null; --i)
        {
            SpriteDataPackVariation reusable = _queReusableSheeps.Dequeue();
            if (reusable.mutationType == type)
            {
                variationData = reusable;
            }
            else
            {
                _queReusableSheeps.Enqueue(reusable);
            }
        }

        if (variationData == null)
        {
            variationData = CreateVariation(trParent, type);
        }

        if (variationData != null)
        {
            // Reuse runs for recycled and newly created instances alike, binding each to the owner
            // sprite and parent.
            variationData.Reuse(ownerCharSprite, trParent);
        }

        return variationData;
    }

    public void SheepReturn(SpriteDataPackVariation sheepInst, Transform trReusableParent)
    {
        // The queue exists only between the first GetVariationInst call and CleanUp; outside that
        // window the instance is neither unused nor queued.
        if (_queReusableSheeps != null)
        {
            sheepInst.Unuse(trReusableParent);
            _queReusableSheeps.Enqueue(sheepInst);
        }
    }

    public void SheepTransEffect_Play(Transform trEffectInstMgr, ICharObj charObj)
    {
        if(_sheepEffect == null)
        {
            return;
        }

        // The pool is bound to the transform passed on the first call, and later calls keep it
        // whatever transform they pass.
        if(_sheepEffectInstMgr == null)
        {
            _sheepEffectInstMgr = new CharEffectInstPlayOnceWithPrefabMgr(trEffectInstMgr, _sheepEffect);
        }

        _sheepEffectInstMgr.Use(charObj);
    }

    /// <summary>
    /// Calls Init on every slot, so every array element must be non-null. It must run before any
    /// Play or Use call, or those calls return null.
    /// </summary>
    public void Init(Transform trEffectInstMgr)
    {
        {
            var em = _baseEffects.GetEnumerator();
            while (em.MoveNext())
            {
                var eff = em.Current as ReusableEffectData;
                eff.Init(trEffectInstMgr);
            }
        }

        _lieDownDust.Init(trEffectInstMgr);
        {
            var em = _waitSpawn.GetEnumerator();
            while (em.MoveNext())
            {
                var eff = em.Current as ReusableEffectData;
                eff.Init(trEffectInstMgr);
            }
        }

        int cntDebuffs = _debuffs.Length;
        for (int i = 0; i < cntDebuffs; ++i)
        {
            _debuffs[i].Init(trEffectInstMgr);
        }
    }

    /// <summary>
    /// Afterwards the arrays and _lieDownDust are null, so the Play, Use and Unuse methods must not
    /// be called again.
    /// </summary>
    public void CleanUp()
    {
        if (_baseEffects != null)
        {
            int cnt = _baseEffects.Length;
            for (int i = 0; i < cnt; ++i)
            {
                _baseEffects[i].CleanUp();
            }
            _baseEffects = null;
        }

        if (_lieDownDust != null)
        {
            _lieDownDust.CleanUp();
            _lieDownDust = null;
        }

        if (_waitSpawn != null)
        {
            int cnt = _waitSpawn.Length;
            for (int i = 0; i < cnt; ++i)
            {
                _waitSpawn[i].CleanUp();
            }
            _waitSpawn = null;
        }

        if (_debuffs != null)
        {
            int cnt = _debuffs.Length;
            for (int i = 0; i < cnt; ++i)
            {
                _debuffs[i].CleanUp();
            }
            _debuffs = null;
        }

        if (_sheepEffectInstMgr != null)
        {
            _sheepEffectInstMgr.CleanUp();
            _sheepEffectInstMgr = null;
        }

        if (_queReusableSheeps != null)
        {
            _queReusableSheeps.Clear();
            _queReusableSheeps = null;
        }
    }

    public void PlayLieDownDustEffect(ICharObj charObj)
    {
        _lieDownDust.Use(charObj);
    }

    public void PlayWaitSpawnEffect(ICharObj charObj)
    {
        int groupIdx = ((int)charObj.GetAttribute()) - 1; // attribute로 grouping
        // Example: attribute value 1 uses slot 0 and value 5 uses slot 4; a value of 0 or one
        // above the array length plays nothing.
        if (groupIdx < 0 || groupIdx >= _waitSpawn.Length) return;
        _waitSpawn[groupIdx].Use(charObj);
    }

    public CharEffectInstPlayOnce PlayBaseEffect(E_BASE_EFFECT eType, ICharObj charObj)
    {
        // There is no range check, so eType must be a declared member. A null result means the
        // slot has no prefab or Init has not run.
        CharEffectInstPlayOnce instPlayOnce = _baseEffects[(int)eType].Use(charObj);
        return instPlayOnce;
    }

    public void UnplayBaseEffect(E_BASE_EFFECT eType, CharEffectInstPlayOnce instPlayOnce)
    {
        _baseEffects[(int)eType].Unuse(instPlayOnce);
    }

    public CharEffectInst UseDebuffEffect(Info_Skill.eSTATE_TYPE eType, ICharObj charObj)
    {
        CharEffectInst instDebuffEffect = null;
        // Example: state type 1 maps to slot 0 and type 40 to slot 39; type 0 or anything above 40
        // gets no effect and returns null.
        int idx = (int)(eType - 1);
        if (idx >= 0 && idx < _debuffs.Length)
        {
            instDebuffEffect = _debuffs[idx].Use(charObj);
        }
        return instDebuffEffect;
    }

    public void UnuseDebuffEffect(Info_Skill.eSTATE_TYPE eType, CharEffectInst ckEffect)
    {
        int idx = (int)(eType - 1);
        if (idx >= 0 && idx < _debuffs.Length)
        {
            _debuffs[idx].Unuse(ckEffect);
        }
        else if (ckEffect != null)
        {
            GameObject.Destroy(ckEffect.gameObject);
        }
    }

    /// <summary>
    /// charTableIndex must be 0 to 4, mapping in order to Light, Dark, Wood, Fire and Water; any
    /// other value throws IndexOutOfRangeException. The table is rebuilt on every call.
    /// </summary>
    static public E_BASE_EFFECT GetCastLoop_BaseEffect(int charTableIndex)
    {
        E_BASE_EFFECT[] types = new E_BASE_EFFECT[]
        {
            E_BASE_EFFECT.CastLoop_Light,
            E_BASE_EFFECT.CastLoop_Dark,
            E_BASE_EFFECT.CastLoop_Wood,
            E_BASE_EFFECT.CastLoop_Fire,
            E_BASE_EFFECT.CastLoop_Water,
        };
        return types[charTableIndex];
    }

    /// <summary>
    /// Same 0 to 4 mapping and range rule as GetCastLoop_BaseEffect, applied to the BattleCry_Focus
    /// members.
    /// </summary>
    static public E_BASE_EFFECT GetSkillFocus_BaseEffect(int charTableIndex)
    {
        E_BASE_EFFECT[] types = new E_BASE_EFFECT[]
        {
            E_BASE_EFFECT.BattleCry_Focus_Light,
            E_BASE_EFFECT.BattleCry_Focus_Dark,
            E_BASE_EFFECT.BattleCry_Focus_Wood,
            E_BASE_EFFECT.BattleCry_Focus_Fire,
            E_BASE_EFFECT.BattleCry_Focus_Water,
        };
        return types[charTableIndex];
    }
}
