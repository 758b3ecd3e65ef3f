/*
 * Acts as a static front for the in-game HUD. A single scene instance, found or created lazily by
 * checkThis, owns pools of health-bar sets, skill tooltips and battle-cry markers, plus a
 * damage-text manager and an optional boss mark, all under one "HudRoot" child. Every public
 * static method does nothing, or returns null, until Preload has produced the instance, and again
 * after UnLoad clears it. Pooled items go out through the Get methods and come back through the
 * Unget methods, which hand them back to the manager's pools.
 */
using UnityEngine;

public class HudMgr : CachingMonoBehaviour
{
	private GameObject _goHudRoot;
	/// <summary>
	/// Cached transform of the root; returned tooltips and battle-cry markers are reparented here
	/// before pooling.
	/// </summary>
	private Transform _trHudRoot;
	private HudSetReusableMgr _mgrHudSet;
	private HudDamageTextMgr _mgrDamageText;
	private HudReusableInst2DMgr<Hud_SkillTooltip> _mgrSkillTooltip;
	private HudBattleCryTargetStateInstMgr _mgrBattleCryTargetState;
	private Hud_BossMark _bossMark;
	
	//////////////////////////////////////////////
	
	private static HudMgr This = null;
	
	/// <summary>
	/// Resolves the single instance: it reuses one already in the scene, or else adds a new child
	/// under goParent named from the type, "__HudMgr__". In either case init runs once, when This
	/// is first assigned. Returns false only if no instance could be obtained.
	/// </summary>
	private static bool checkThis(GameObject goParent)
	{
		if( This == null)
		{
			This = (HudMgr)GameObject.FindObjectOfType(typeof(HudMgr));
			if( This == null )
			{
				GameObject go = NGUITools.AddChild(goParent);
				go.name = "__" + typeof(HudMgr) + "__";
				This = go.AddComponent<HudMgr>();
			}
			if( This != null )
				This.init();
		}
		
		return This != null;
	}
	
	/// <summary>
	/// Must run before the other static calls have any effect. It creates the instance if needed
	/// and warms the pools, by default with five health-bar sets, one tooltip and two battle-cry
	/// markers.
	/// </summary>
	public static void Preload(GameObject goParent, int cntHudSet = 5, int cntSkillTooltip = 1, int cntBattleCryTaret = 2, int cntItemDropBox = 1)
	{
		if( checkThis(goParent) )
		{
			This.preload(cntHudSet, cntSkillTooltip, cntBattleCryTaret, cntItemDropBox);
		}
	}
	
	/// <summary>
	/// Call after a scene change to move the manager under the first UIAnchor found; if none
	/// exists, the manager keeps its current parent.
	/// </summary>
	public static void PostChangeScene()
	{
		if( This != null )
		{
			UIAnchor uiAnchor = GameObject.FindObjectOfType(typeof(UIAnchor)) as UIAnchor;
			if( uiAnchor != null )
			{
				This.SetParent(uiAnchor.transform);
			}
		}
	}
	
	/// <summary>
	/// Destroys the manager's GameObject and clears the static reference, so later static calls do
	/// nothing until Preload runs again.
	/// </summary>
	public static void UnLoad()
	{
		if( This != null )
		{
			GameObject.Destroy(This.cachingGO);
			This = null;
		}
	}
	
	/// <summary>
	/// Hides only the HUD root; the manager object itself stays active, unlike with SetShow(false).
	/// </summary>
	public static void OnGameEnd()
	{
		if( This != null )
		{
			This.onGameEnd();
		}
	}
	
	public static void SetShow(bool bShow)
	{
		if( This != null )
		{
			This.setShow(bShow);
		}
	}
	
	/// <summary>
	/// Returns a pooled HudSet already bound to charObj and following it, or null when no manager
	/// exists.
	/// </summary>
	public static HudSet GetHudSet(ICharObj charObj)
	{
		HudSet hs = null;
		if( This != null )
		{
			hs = This.HudSet_Get(charObj);
		}
		return hs;
	}
	
	public static void UngetHudSet(HudSet set)
	{
		if( This != null )
		{
			This.HudSet_Unget(set);
		}
	}
	
	public static Hud_SkillTooltip GetSkillTooltip()
	{
		return This == null ? null : This.SkillTooltip_Get();
	}
	
	public static void UngetSkillTooltip(Hud_SkillTooltip tip)
	{
		if( This != null )
		{
			This.SkillTooltip_Unget(tip);
		}
	}
	
	public static Hud_BattleCryTargetState GetBattleCryTargetState()
	{
		return This == null ? null : This.BattleCryTargetState_Get();
	}
	
	public static void UngetBattleCryTargetState(Hud_BattleCryTargetState bcts)
	{
		if( This != null )
		{
			This.BattleCryTargetState_Unget(bcts);
		}
	}
	
	public static void SetActiveBattleCryOneselfState( bool bActive )
	{
		if( This != null )
		{
			This.BattleCryOnselfState_SetActive( bActive );
		}
	}
	
	public static void SetBattleCryOneselfStatePos( ref Vector3 posWorld )
	{
		if( This != null )
		{
			This.BattleCryOnselfState_SetWorldPos( ref posWorld );
		}
	}
	
	public static void SetBattleCryOneselfState(Info_Skill.Master_Skill skillData, int skillType)
	{
		if( This != null )
		{
			This.BattleCryOnselfState_Set( skillData, skillType );
		}
	}
	
	public static void ShowBossMark( HudSet set )
	{
		if( This != null )
		{
			This.BossMark_LinkTo(set);
		}
	}
	
	public static void AddDamageText( ICharObj charObj, byte byAniType, string text, bool bPlayer, bool useBackgroundEffect = false)
	{
		if( This != null )
		{
			This.DamageText_Add(charObj, byAniType, text, bPlayer, useBackgroundEffect);
		}
	}

	public static void AddDamageText( ICharObj charObj, byte byAniType, string text, Color color, bool useBackgroundEffect = false)
	{
		if( This != null )
		{
			This.DamageText_Add(charObj, byAniType, text, ref color, useBackgroundEffect);
		}
	}

	public static void PlayGoldDrop(ICharObj charObj)
	{
		if( This != null )
		{
			This.DamageText_PlayGoldDrop(charObj);
		}
	}
	
	/////////////////////////////////////////////
	
	private void init()
	{
		// If the HUD prefab or its HudPrefab component is missing, init stops here and every
		// manager field stays null; the null checks in the private wrappers then turn all calls
		// into no-ops.
		GameObject goHudLoader = SR_Global.Resource_Load_Prefab("Prefab/UI/InGame/HUDs", true, false) as GameObject;
		if( goHudLoader == null )
			return;
		HudPrefab it = goHudLoader.GetComponent<HudPrefab>();
		if( it == null )
			return;
		
		GameObject go = cachingGO;
		_goHudRoot = NGUITools.AddChild(go);
		_goHudRoot.name = "HudRoot";
		_trHudRoot = _goHudRoot.transform;
		
		_mgrHudSet = HudSetReusableMgr.Create(_goHudRoot, it.hpBar);
		
		_mgrDamageText = HudDamageTextMgr.Create(_goHudRoot, it.damageText, it.goldDrop);
		
		_mgrSkillTooltip = new HudReusableInst2DMgr<Hud_SkillTooltip>(_goHudRoot, it.skillTooltip);

		// The battle-cry pool is built only when map info exists, and the boss mark only for maps
		// that ask for it. The boss mark starts hidden until ShowBossMark links it.
		Info_Map map = MonoSingleton<Info_Manager>.instance.Map;
		if( map != null )
		{
			_mgrBattleCryTargetState = HudBattleCryTargetStateInstMgr.Create( _goHudRoot, it.battleCry );
			
			if( map.Check_InGameNeedBossMarkMode() )
			{
				_bossMark = HudInstT<Hud_BossMark>.CreateInst(_goHudRoot, it.bossMark);
				_bossMark.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The pools are cleaned up, while the damage-text manager and the boss mark are only
	/// dereferenced.
	/// </summary>
	protected override void OnDestroy() 
	{
		_goHudRoot = null;
		_trHudRoot = null;
		if( _mgrHudSet != null )
		{
			_mgrHudSet.CleanUp();
			_mgrHudSet = null;
		}
		_mgrDamageText = null;
		if( _mgrSkillTooltip != null )
		{
			_mgrSkillTooltip.CleanUp();
			_mgrSkillTooltip = null;
		}
		if( _mgrBattleCryTargetState != null )
		{
			_mgrBattleCryTargetState.CleanUp();
			_mgrBattleCryTargetState = null;
		}
		_bossMark = null;
		
		base.OnDestroy();
	}

	private void preload(int cntHudSet, int cntSkillTooltip, int cntBattleCryTaret, int cntItemDropBox)
	{
		// Health-bar sets are preloaded with no parent transform.
		if( _mgrHudSet != null )
			_mgrHudSet.Preload(cntHudSet, null);
		if( _mgrSkillTooltip != null )
			_mgrSkillTooltip.Preload(cntSkillTooltip);
		if( _mgrBattleCryTargetState != null )
			_mgrBattleCryTargetState.Preload(cntBattleCryTaret);
	}
	
	/// <summary>
	/// Health bars get the hide notice before the whole manager object is deactivated; showing
	/// again only reactivates it.
	/// </summary>
	private void setShow(bool bShow)
	{
		if( bShow == false )
		{
			if( _mgrHudSet != null )
				_mgrHudSet.OnHudMgrHide();
		}
		SetActive(bShow);
	}

	private void onGameEnd()
	{
		if( _goHudRoot != null )
			_goHudRoot.SetActive(false);
	}
	
	private HudSet HudSet_Get(ICharObj charObj)
	{
		HudSet set = null;
		if( _mgrHudSet != null )
		{
			set = _mgrHudSet.Get(charObj);
		}
		return set;
	}
	
	private void HudSet_Unget(HudSet set)
	{
		// The set clears its character, texts and borrowed marker and deactivates itself before
		// going back to the pool.
		set.Unuse();
		if( _mgrHudSet != null )
		{
			_mgrHudSet.Unuse(set);
		}
	}
	
	private Hud_BattleCryTargetState BattleCryTargetState_Get()
	{
		Hud_BattleCryTargetState bcts = null;
		if( _mgrBattleCryTargetState != null )
		{
			bcts = _mgrBattleCryTargetState.Get();
		}
		return bcts;
	}
	
	private void BattleCryTargetState_Unget(Hud_BattleCryTargetState bcts)
	{
		// Moved back under the HUD root, away from the HudSet transform it was placed on, before
		// it returns to the pool.
		bcts.SetParent(_trHudRoot, false);
		if( _mgrBattleCryTargetState != null )
		{
			_mgrBattleCryTargetState.Unuse(bcts);
		}
	}
	
	private void BattleCryOnselfState_SetActive( bool bActive )
	{
		// 자신의 아군 타겟 효과 활성화
		if( _mgrBattleCryTargetState != null )
		{
			_mgrBattleCryTargetState.Oneself_SetActive( bActive );
		}
	}
	
	private void BattleCryOnselfState_SetWorldPos( ref Vector3 posWorld )
	{
		if( _mgrBattleCryTargetState != null )
		{
			_mgrBattleCryTargetState.Oneself_SetWorldPos( ref posWorld );
		}
	}

	private void BattleCryOnselfState_Set(Info_Skill.Master_Skill skillData, int skillType)
	{
		if( _mgrBattleCryTargetState != null )
		{
			_mgrBattleCryTargetState.Oneself_SetState( skillData, skillType );
		}
	}
	
	private Hud_SkillTooltip SkillTooltip_Get()
	{
		Hud_SkillTooltip tip = null;
		if( _mgrSkillTooltip != null )
		{
			tip = _mgrSkillTooltip.Get();
		}
		return tip;
	}
	
	private void SkillTooltip_Unget(Hud_SkillTooltip tip)
	{
		// Reparented under the HUD root before it returns to the pool.
		tip.SetParent(_trHudRoot, false);
		if( _mgrSkillTooltip != null )
		{
			_mgrSkillTooltip.Unuse(tip);
		}
	}
	
	/// <summary>
	/// Passing null unparents the mark, as Hud_BossMark.LinkToHudSet does with a null set.
	/// </summary>
	private void BossMark_LinkTo(HudSet set)
	{
		if( _bossMark != null )
		{
			_bossMark.LinkToHudSet(set);
		}
	}
	
	private void DamageText_Add( ICharObj charObj, byte byAniType, string text, bool bPlayer, bool useBackgroundEffect = false)
	{
		if( _mgrDamageText != null )
		{
			_mgrDamageText.AddText(charObj, byAniType, text, bPlayer, useBackgroundEffect);
		}
	}
	
	private void DamageText_Add( ICharObj charObj, byte byAniType, string text, ref Color color, bool useBackgroundEffect = false)
	{
		if( _mgrDamageText != null )
		{
			_mgrDamageText.AddText(charObj, byAniType, text, ref color, useBackgroundEffect);
		}
	}
	
	private void DamageText_PlayGoldDrop( ICharObj charObj )
	{
		if( _mgrDamageText != null )
		{
			_mgrDamageText.PlayGoldDrop( charObj );
		}
	}
}
