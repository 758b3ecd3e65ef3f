/*
 * Pools gold-drop effects. Play takes an instance and starts it on a character, and the instance
 * goes back to the pool either when it reports that its play is done or when UpdateVisiblity finds
 * it no longer active.
 */
using UnityEngine;
using static Info_Skill;
using System.Collections.Generic;

public class HudGoldDropReusableMgr : HudReusableInst3DMgr<Hud_GoldDrop>
{
	HudGoldDropReusableMgr(Transform trParent, GameObject prefab) : base(trParent, prefab) {}
	
	public static HudGoldDropReusableMgr Create(Transform trParent, GameObject prefab)
	{
		return new HudGoldDropReusableMgr(trParent, prefab);
	}
	
  	public override void CleanUp ()
	{
		base.CleanUp ();
	}
	
	protected override Hud_GoldDrop CreateNew()
	{
		Hud_GoldDrop ret = base.CreateNew();
		// Each new instance is wired to return itself to the pool, so callers never release it.
		ret.LinkPlayDoneRecvFunc(onPlayDoneDelegate);
		return ret;
	}
	void onPlayDoneDelegate(Hud_GoldDrop inst)
	{
		inst.SetActive(false);
		Unuse(inst);
	}

	public Hud_GoldDrop Play(ICharObj charObj)
	{
		Hud_GoldDrop inst = null;
		inst = GetOne();
		if(inst != null)
		{
			inst.Play(charObj);
		}
		return inst;
	}

	public void UpdateVisiblity(Camera gameCamera, Camera uiCamera)
	{
		if( _activeList == null || _activeList.Count == 0 )
		{
			return;
		}
		
		// Finished instances are released only after the foreach ends, so onPlayDoneDelegate never
		// runs while _activeList is being enumerated.
		List<Hud_GoldDrop> doneList = new List<Hud_GoldDrop>();
		foreach(Hud_GoldDrop gd in _activeList)
		{
			bool isActive = gd.UpdateVisiblity(gameCamera, uiCamera);
			if(isActive == false)
			{
				doneList.Add(gd);
			}
		}
		foreach(Hud_GoldDrop gd in doneList)
		{
			onPlayDoneDelegate(gd);
		}
		doneList.Clear();
		doneList = null;
	}
	
}
