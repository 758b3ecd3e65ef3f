/*
 * Singleton that pools Grave objects loaded from one prefab resource and parented under its own
 * transform. CreateGrave takes a pooled grave and fills it from the dead character. DeleteGrave
 * finds the grave owned by a character, clears it, returns it to the pool and passes back the
 * sprite data the grave was holding. Lookups scan the active list, and the pool exists only
 * between Awake and OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class GraveManager : MonoSingleton<GraveManager>
{    
    ReusableGraveInstMgr _rscMgr = null;

    public int GraveCount
    {
        // Reads 0 when the pool does not exist, that is before Awake or after OnDestroy.
        get { return _rscMgr == null ? 0 : _rscMgr.ActiveCount; }
    }

    protected override void Awake()
    {
        base.Awake();
        _rscMgr = new ReusableGraveInstMgr(cachingTR);
    }

    protected override void OnDestroy()
    {
        if (_rscMgr != null)
        {
            _rscMgr.CleanUp();
            _rscMgr = null;
        }
        base.OnDestroy();
    }
    
    public void OnLoadStageObject()
    {
        if (_rscMgr != null)
        {
            // Creates three inactive graves ahead of time.
            _rscMgr.Preload(3, cachingTR);
        }
    }

	public void CreateGrave(Char deadChar)
    {
        if (_rscMgr != null)
        {
            _rscMgr.CreateGrave(deadChar);
        }
    }

	public SpriteDataPack DeleteGrave(ICharObj deadChar, bool explotion = false)
    {
		// The explosion effect plays even when deadChar is null or has no grave.
		if (explotion) {
            CharEffectInstMgr.UseEffect_Base(CharEffectLinker.E_BASE_EFFECT.Grave_Explotion, deadChar);
        }
        return (deadChar == null || _rscMgr == null) ? null : _rscMgr.DeleteGrave(deadChar);
    }

    public bool IsExistGraveByChar(ICharObj deadChar)
    {
        return _rscMgr.IsExistByChar(deadChar);
    }

    public void DeleteGraveAll()
    {
        if (_rscMgr != null)
        {
            // Deactivates and pools every grave without ClearData; deactivation only runs
            // Grave.OnDisable, which stops a running fade-out.
            _rscMgr.UnuseAll();
        }
    }

    public Char[] GetDeadChars()
    {
        return _rscMgr == null ? null : _rscMgr.GetDeadChars();
    }

    class ReusableGraveInstMgr : ResuableInstMgr<Grave>
    {
        Transform _trParent = null;
        GameObject _prefab = null;

        public ReusableGraveInstMgr(Transform trParent)
        {
            _trParent = trParent;
            // Loaded once; a null result makes CreateNew return null, so CreateGrave then sets up
            // no grave.
            _prefab = SR_Global.Resource_Load_Prefab("Prefab/Common/Grave", true) as GameObject;
        }

        public int ActiveCount
        {
            get { return _activeList.Count; }
        }

        public override void CleanUp()
        {
            _trParent = null;
            _prefab = null;
            base.CleanUp();
        }

        protected override Grave CreateNew()
        {
            Grave compNew = null;

            if (_prefab != null)
            {
                GameObject goNew = GameObject.Instantiate(_prefab) as GameObject;
                compNew = goNew.GetComponent<Grave>();
                if (compNew != null)
                {
                    compNew.SetParent(_trParent, false);
                }
                else
                {
                    // An instance without a Grave component is destroyed, and CreateNew returns
                    // null.
                    GameObject.Destroy(goNew);
                }
            }

            return compNew;
        }

        public void CreateGrave(Char deadChar)
        {
            Grave instGrave = GetOne();
            if (instGrave != null)
            {
                // IsLoadTypePlayer decides which sprite SetData gives the grave.
                instGrave.SetData(deadChar, deadChar.IsLoadTypePlayer());
            }
        }

        public SpriteDataPack DeleteGrave(ICharObj deadChar)
        {
            SpriteDataPack pack = null;
            // Scans from the end and stops at the first match, so each call removes at most one
            // grave.
            for (int i = _activeList.Count - 1; i >= 0; --i)
            {
                Grave instGrave = _activeList[i];
                if (instGrave.IsOwnerChar(deadChar))
                {
                    pack = instGrave.ClearData();
                    Unuse(instGrave);
                    break;
                }
            }
            return pack;
        }

        public Char[] GetDeadChars()
        {
            Char[] arDeadChars = null;
            // Returns null rather than an empty array when no active grave belongs to a Char.
            if (_activeList.Count > 0)
            {
                var listDeadCharnew = new List<Char>();

                var em = _activeList.GetEnumerator();
                while (em.MoveNext())
                {
                    Grave inst = em.Current;
                    Char chOwner = inst.DeadCharObj as Char;
                    if(chOwner != null)
                    {
                        listDeadCharnew.Add(chOwner);
                    }
                }

                if(listDeadCharnew.Count > 0)
                {
                    arDeadChars = listDeadCharnew.ToArray();
                }
                listDeadCharnew.Clear();
            }
            return arDeadChars;
        }

        public void UnLoad()
        {
            // Destroys only the active graves' objects, then CleanUp drops both collections.
            var em = _activeList.GetEnumerator();
            while (em.MoveNext())
            {
                var g = em.Current;
                GameObject.Destroy(g.cachingGO);
            }
            CleanUp();
        }

        public bool IsExistByChar(ICharObj deadChar)
        {
            // Linear scan comparing each active grave's owner by reference.
            var em = _activeList.GetEnumerator();
            while (em.MoveNext())
            {
                var g = em.Current;
                if(g.IsOwnerChar(deadChar))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
