/*
 * Pools HUD instances on top of ResuableInstMgr. The base class keeps the prefab and exposes Get
 * over GetOne. The 2D variant creates instances under a GameObject parent through NGUI, and the 3D
 * variant instantiates them and reparents them to a Transform. CreateNew is the hook the pool
 * calls for another instance, and it returns null once CleanUp has cleared the prefab.
 */
using UnityEngine;

public abstract class HudReusableInstMgrBase<T> : ResuableInstMgr<T> where T : HudInstBase
{
	protected GameObject _prefab;
	
	public HudReusableInstMgrBase( GameObject prefab ) : base()
	{
		_prefab = prefab;
	}
	
	public override void CleanUp()
	{
		_prefab = null;
		base.CleanUp();
	}
	
	////////////////////////////////////////////////////////////
	
	public T Get()
	{
		return GetOne();
	}
}

public class HudReusableInst2DMgr<T> : HudReusableInstMgrBase<T> where T : HudInstBase
{
	protected GameObject _goParent;
	
	public HudReusableInst2DMgr( GameObject goParent, GameObject prefab ) : base(prefab)
	{
		_goParent = goParent;
	}
	
	public override void CleanUp()
	{
		_goParent = null;
		base.CleanUp();
	}
	
	protected override T CreateNew()
	{
		T inst = null;
		if( _prefab != null )
		{
			inst = HudInstBase.CreateInst<T>(_goParent, _prefab, true);
		}
		return inst;
	}
	
	/// <summary>
	/// Preloads with no parent transform, because CreateNew already attaches 2D instances under
	/// _goParent.
	/// </summary>
	public void Preload( int cntPreload )
	{
		Preload(cntPreload, null);
	}
}

public class HudReusableInst3DMgr<T> : HudReusableInstMgrBase<T> where T : HudInstBase
{
	protected Transform _trParent;
	
	public HudReusableInst3DMgr( Transform trParent, GameObject prefab ) : base(prefab)
	{
		_trParent = trParent;
	}
	
	public override void CleanUp()
	{
		_trParent = null;
		base.CleanUp();
	}
	
	protected override T CreateNew()
	{
		T inst = null;
		if( _prefab != null )
		{
			inst = HudInstBase.CreateInst<T>(_trParent, _prefab, true);
		}
		return inst;
	}
	
	public void Preload( int cntPreload )
	{
		Preload(cntPreload, _trParent);
	}
}
