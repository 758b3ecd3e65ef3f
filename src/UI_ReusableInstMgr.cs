/*
 * Pools instances of a prefab as children of this object. GetOne reuses a queued instance or makes
 * a new one through GetNew, and records it in _activeList. Unuse and UnuseAll move instances back
 * to the queue. Preload fills the queue in advance with inactive clones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_ReusableInstMgr<T> : CachingMonoBehaviour where T : CachingMonoBehaviour
{
    [SerializeField]
    private GameObject		_prefab;
    
    protected List<T>       _activeList   = new List< T >();
    private Queue<T>		_deactiveQue = new Queue< T >();

    protected virtual void Awake() {
        // The prefab is kept inactive, so its clones start inactive too; GetOne does not activate
        // what it returns, neither new nor dequeued instances.
        _prefab.SetActive( false );
    }

    override protected void OnDestroy()
    {
        if ( null != _activeList )
        {
            _activeList.Clear();
            _activeList = null;
        }

        if ( null != _deactiveQue )
        {
            _deactiveQue.Clear();
            _deactiveQue = null;
        }

        base.OnDestroy();
    }

    protected virtual void onCreateNewInst( T comp ) { }

    protected T GetNew() {
        var go = NGUITools.AddChild( cachingGO, _prefab );
        var comp = go.GetComponent<T>();

        onCreateNewInst( comp );
        return comp;
    }

    protected T GetOne() {
        T comp = null;

        if (0 < _deactiveQue.Count) {
            comp = _deactiveQue.Dequeue();
        }
        else {
            comp = GetNew();
        }

        _activeList.Add( comp );

        return comp;
    }

    private void Preload() {
        var comp = GetNew();

        if (null != comp) {
            comp.SetActive( false );
            _deactiveQue.Enqueue( comp );
        }
    }

    public void Preload( int cntPreload ) {
        for (int i=0; i<cntPreload; ++i) {
            Preload();
        }
    }

    /// <summary>
    /// Unlike UnuseAll, this does not deactivate the instance. An instance not in _activeList is
    /// ignored, so nothing is queued twice.
    /// </summary>
    public void Unuse( T comp ) {
        if (null == comp) {
            return;
        }

        if (null == _activeList || null == _deactiveQue) {
            return;
        }

        if (_activeList.Remove( comp )) {
            _deactiveQue.Enqueue( comp );
        }
    }

    public void UnuseAll() {
        if ( null == _activeList || null == _deactiveQue )
        {
            return;
        }

        for (var it=_activeList.GetEnumerator(); it.MoveNext(); ) {
            var comp = it.Current;
            comp.SetActive( false );
            _deactiveQue.Enqueue( comp );
        }

        _activeList.Clear();
    }
}
