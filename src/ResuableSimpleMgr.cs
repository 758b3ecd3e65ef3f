/*
 * A generic pool keeps active components in a list and idle ones in a queue, and moves items
 * between them on take and return. ResuableInstMgr adds creation when the queue is empty.
 * ResuableMgrWithPrefab creates items by instantiating a prefab and letting a subclass pick the
 * component. After CleanUp both collections are null and the return methods do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResuableSimpleMgr<T> where T : CachingMonoBehaviour
{
    protected List<T> _activeList  = new List<T>();
    protected Queue<T> _deactiveQue = new Queue<T>();

    public int Count 
    {
        get { return _activeList.Count; } 
    }

    /// <summary>
    /// Takes the manager by ref so that the caller's variable is nulled after cleanup.
    /// </summary>
    static public void Destroy<TM>(ref TM mgr) where TM : ResuableSimpleMgr<T>
    {
        if (mgr != null)
        {
            mgr.CleanUp();
            mgr = null;
        }
    }

    /// <summary>
    /// Only empties the collections; the pooled objects themselves are not destroyed here.
    /// </summary>
    public virtual void CleanUp()
    {
        if (_activeList != null) {
            _activeList.Clear();
            _activeList = null;
        }
        if (_deactiveQue != null)
        {
            _deactiveQue.Clear();
            _deactiveQue = null;
        }
    }

    public void EnqueueComp(T comp)
    {
        _deactiveQue.Enqueue(comp);
    }

    public T DequeueComp()
    {
        T comp = null;
        if (_deactiveQue.Count > 0)
        {
            comp = _deactiveQue.Dequeue();
            _activeList.Add(comp);
        }
        return comp;
    }

    /// <summary>
    /// Does not deactivate the object, so callers disable it first. An item not in the active list,
    /// such as one returned twice, is not queued again.
    /// </summary>
    public void Unuse(T comp)
    {
        if (comp == null) return;

        if (_activeList == null || _deactiveQue == null) return; // after clean up

        if(_activeList.Remove(comp))
        {
            EnqueueComp(comp);
        }
    }

    public void UnuseAll()
    {
        if (_activeList == null || _deactiveQue == null) return; // after clean up
        // Unlike Unuse, this deactivates each item before queuing it.
        var em = _activeList.GetEnumerator();
        while (em.MoveNext())
        {
            var comp = em.Current;
            comp.SetActive(false);
            EnqueueComp(comp);
        }
        _activeList.Clear();
    }
}

public abstract class ResuableInstMgr<T> : ResuableSimpleMgr<T> where T : CachingMonoBehaviour
{
    protected abstract T CreateNew();
    protected ResuableInstMgr() { }

    private T GetNew()
    {
        T comp = CreateNew();
        return comp;
    }

    /// <summary>
    /// A newly created item counts as active at once.
    /// </summary>
    protected T GetOne()
    {
        T comp = DequeueComp();
        if (comp == null)
        {
            comp = GetNew();
            _activeList.Add(comp);
        }
        return comp;
    }

    /// <summary>
    /// The new item goes inactive straight into the idle queue, bypassing the active list.
    /// </summary>
    protected void Preload(Transform trParent)
    {
        T comp = GetNew();
        if (comp != null)
        {
            comp.SetActive(false);
            if (trParent != null)
            {
                comp.cachingTR.parent = trParent;
            }
            EnqueueComp(comp);
        }
    }

    /// <summary>
    /// Example: cntPreload 3 adds three idle items to the queue.
    /// </summary>
    public void Preload(int cntPreload, Transform trParent = null)
    {
        for (int i = 0; i < cntPreload; ++i)
        {
            Preload(trParent);
        }
    }
}

abstract class ResuableMgrWithPrefab<T> : ResuableInstMgr<T> where T : CachingMonoBehaviour
{
    GameObject _prefab;
    public ResuableMgrWithPrefab(GameObject prefab) 
    {
        _prefab = prefab;
    }

    public override void CleanUp()
    {
        _prefab = null;
        base.CleanUp();
    }

    protected override T CreateNew()
    {
        T compNew = null;

        if (_prefab != null)
        {
            GameObject goNew = GameObject.Instantiate(_prefab) as GameObject;
            compNew = onCreate(goNew);
        }

        return compNew;
    }

    protected abstract T onCreate(GameObject go);
}
