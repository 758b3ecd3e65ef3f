/*
 * Keeps at most one pooled battle-cry target marker on screen. Oneself_SetActive takes an instance
 * from the pool or returns it, but only when the requested state differs from the current one. The
 * position and state setters call it first, so the marker exists before it is updated.
 */
using UnityEngine;
using static Info_Skill;

public class HudBattleCryTargetStateInstMgr : HudReusableInst2DMgr<Hud_BattleCryTargetState>
{
	Hud_BattleCryTargetState _oneSelf;
	HudBattleCryTargetStateInstMgr(GameObject goParent, GameObject prefab) : base(goParent, prefab) {}
	
	public static HudBattleCryTargetStateInstMgr Create(GameObject goParent, GameObject prefab)
	{
		return new HudBattleCryTargetStateInstMgr(goParent, prefab);
	}
	
  	public override void CleanUp ()
	{
		_oneSelf = null;
		base.CleanUp ();
	}
	
	public void Oneself_SetActive(bool bActive)
	{
		bool bNow = (_oneSelf != null);
		if( bActive != bNow )
		{
			if( bActive )
			{
				// Get may yield null when the pool has nothing to give, and the marker then stays
				// off.
				_oneSelf = Get();
				if( _oneSelf != null )
				{
					_oneSelf.SetActive( true );
				}
			}
			else
			{
				_oneSelf.SetActive( false );
				Unuse( _oneSelf );
				_oneSelf = null;
			}
		}
	}
	/// <summary>
	/// posWorld is changed for the caller: 90 is added to y before it is converted to a UI
	/// position.
	/// </summary>
	public void Oneself_SetWorldPos(ref Vector3 posWorld)
	{
		Oneself_SetActive(true);
		if( _oneSelf != null )
		{
			_oneSelf.SetActive(true);
			posWorld.y += 90;
			CameraEffector.CalcPosUI(_oneSelf.cachingTR, ref posWorld);
		}
	}
	
	public void Oneself_SetState(Master_Skill skillData, int skillType)
	{
		Oneself_SetActive(true);
		if( _oneSelf != null )
		{
			_oneSelf.SetBattleCryTarget(skillData, skillType);
		}
	}
}
