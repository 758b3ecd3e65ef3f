/*
 * Pools character effect instances. The base class keeps the effect data and the transform that
 * instances spawn under, and Get takes an instance from the pool and activates it on a character.
 * The play-once managers hand Notify_PlayDone to each instance, so a finished effect returns
 * itself to the pool; the loop manager relies on callers to return instances. The prefab variant
 * builds instances from a bare prefab with no effect data.
 */
using UnityEngine;

public abstract class CharEffectResuableInstMgr<T> : ResuableInstMgr<T> where T : CharEffectInst
{
    protected CharEffectLinker.EffectData _effectData;
    protected Transform _trEffectInstMgr;

    public CharEffectResuableInstMgr(Transform trEffectInstMgr, CharEffectLinker.EffectData effectData)
    {
        _effectData = effectData;
        _trEffectInstMgr = trEffectInstMgr;
    }

    public override void CleanUp()
    {
        _effectData = null;
        _trEffectInstMgr = null;
        base.CleanUp();
    }

    public virtual T Get(ICharObj charObj)
    {
        T inst = null;
        inst = GetOne();
        if (inst != null)
        {
            // An instance that fails to activate goes straight back to the pool, and the caller
            // gets null.
            if (!inst.SetActive(_trEffectInstMgr, charObj))
            {
                Unuse(inst);
                inst = null;
            }
        }
        return inst;
    }

    public void Preload()
    {
        Preload(_trEffectInstMgr);
    }

    /// <summary>
    /// Passed as the finish callback, so a completed play-once effect rejoins the pool.
    /// </summary>
    protected void Notify_PlayDone(T effInst)
    {
        Unuse(effInst);
    }
}

public class CharEffectInstLoopMgr : CharEffectResuableInstMgr<CharEffectInst>
{
    public CharEffectInstLoopMgr(Transform trEffectInstMgr, CharEffectLinker.EffectData effectData)
        : base(trEffectInstMgr, effectData)
    {
    }

    protected override CharEffectInst CreateNew()
    {
        return CharEffectInst.Create<CharEffectInst>(_effectData);
    }
}

public class CharEffectInstPlayOnceMgr : CharEffectResuableInstMgr<CharEffectInstPlayOnce>
{
    public CharEffectInstPlayOnceMgr(Transform trEffectInstMgr, CharEffectLinker.EffectData effectData)
        : base(trEffectInstMgr, effectData)
    {
    }

    protected override CharEffectInstPlayOnce CreateNew()
    {
        return CharEffectInst.Create<CharEffectInstPlayOnce>(_effectData);
    }

    /// <summary>
    /// Overrides the base Get so that activation also registers the finish callback.
    /// </summary>
    public override CharEffectInstPlayOnce Get(ICharObj charObj)
    {
        CharEffectInstPlayOnce instEffect = GetOne();
        if (instEffect != null)
        {
            instEffect.SetActive(_trEffectInstMgr, charObj, Notify_PlayDone);
        }
        return instEffect;
    }
}

public class CharEffectInstPlayOnceWithPrefabMgr : CharEffectResuableInstMgr<CharEffectInstPlayOnce>
{
    GameObject _prefab = null;

    public CharEffectInstPlayOnceWithPrefabMgr(Transform trEffectInstMgr, GameObject prefab)
        : base(trEffectInstMgr, null)
    {
        _prefab = prefab;
    }

    public override void CleanUp()
    {
        _prefab = null;
        base.CleanUp();
    }

    protected override CharEffectInstPlayOnce CreateNew()
    {
        return CharEffectInst.Create<CharEffectInstPlayOnce>(_trEffectInstMgr, _prefab);
    }

    public CharEffectInstPlayOnce Use(ICharObj charObj)
    {
        CharEffectInstPlayOnce inst = GetOne();
        if (inst != null)
        {
            if (!inst.SetActive(charObj, Notify_PlayDone))
            {
                Unuse(inst);
                inst = null;
            }
        }
        return inst;
    }
}
