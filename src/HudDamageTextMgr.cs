/*
 * Creates and routes floating damage texts, using one text instance per animation type plus a
 * pooled gold-drop effect. Create builds a child GameObject that holds this component and fills
 * the table from the linker's prefabs. AddText picks the instance by the animation byte and
 * forwards the text, and PlayGoldDrop hands off to the gold-drop pool.
 */
using UnityEngine;
using static Info_Skill;

public class HudDamageTextMgr : CachingMonoBehaviour 
{
	Hud_DamageText[] _texts;
	HudGoldDropReusableMgr _mgrGoldDrop;
	
	public static HudDamageTextMgr Create(GameObject goParent, Hud_DamageTextLinker linker, GameObject prefabGoldDrop)
	{
		HudDamageTextMgr ret = null;
		// Without a linker nothing is created and null is returned.
		if(linker != null)
		{
			GameObject go = NGUITools.AddChild(goParent);
			go.name = "DamageText";
			ret = go.AddComponent<HudDamageTextMgr>();
			ret.init(linker, prefabGoldDrop);
		}
        return ret;
	}
	void init(Hud_DamageTextLinker linker, GameObject prefabGoldDrop)
	{
		GameObject goParent = cachingGO;
		int cntMax = (int)DamageText.EANIMATION.END;
		_texts = new Hud_DamageText[cntMax];
		// Slots past the prefab count stay null: with 5 prefabs and END = 9, types 5 to 8 have no
		// instance, and AddText ignores their texts.
		int cnt = Mathf.Min(cntMax, linker.prefabs.Length);
		for(int i = 0; i < cnt; ++i)
		{
			_texts[i] = HudInstT<Hud_DamageText>.CreateInst(goParent, linker.prefabs[i], true);
		}
		
		// 골드드랍.
		_mgrGoldDrop = HudGoldDropReusableMgr.Create(cachingTR, prefabGoldDrop);
	}
  	protected override void OnDestroy ()
	{
		_texts = null;
		if( _mgrGoldDrop != null )
		{
			_mgrGoldDrop.CleanUp();
			_mgrGoldDrop = null;
		}
		base.OnDestroy ();
	}
	
	Hud_DamageText getDamageText(byte byAniType)
	{
		// An out-of-range byte or a cleared table gives null rather than throwing.
		if( _texts == null || byAniType >= _texts.Length )
		{
			return null;
		}
		return _texts[byAniType];
	}
	
	public void AddText(ICharObj charObj, byte byAniType, string text, bool bPlayer, bool useBackgroundEffect = false)
	{
		Hud_DamageText text1 = getDamageText(byAniType);
		if(text1 != null)
		{
			text1.AddText( charObj, text, bPlayer, useBackgroundEffect );
		}
	}
	public void AddText(ICharObj charObj, byte byAniType, string text, ref Color color, bool useBackgroundEffect = false)
	{
		Hud_DamageText text1 = getDamageText(byAniType);
		if(text1 != null)
		{
			text1.AddText(charObj, text, ref color, useBackgroundEffect);
		}
	}
	public void PlayGoldDrop(ICharObj charObj)
	{
		if(_mgrGoldDrop != null)
		{
			_mgrGoldDrop.Play(charObj);
		}
	}
}
