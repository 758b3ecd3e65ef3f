/*
 * Loads weapon effect prefabs by index and caches them, with only indices 2, 3 and 10 mapped to
 * resource paths in Init. GetRemoteEffectPrefab fills the RemoteEffect cache on first request and
 * UnLoad empties it, so Init must run before any lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponManager : MonoSingleton<WeaponManager> 
{
	string[] EffectDir;
	int REMOTEEFFECT_MAX = 18;

	Dictionary<int,GameObject> RemoteEffect = new Dictionary<int, GameObject>();

	public override void Init(){
		enabled = false;

		EffectDir = new string[REMOTEEFFECT_MAX];
		EffectDir[2] = "Prefab/Weapon/Arrow_WeaponEffect";
		EffectDir[3] = "Prefab/Weapon/Gun_WeaponEffect";
		EffectDir[10] = "Prefab/Weapon/efx_common_holyball_new_p";
	}

	public override void UnLoad(){
		for (int i=0,max=RemoteEffect.Count; i<max; i++) {
			if( RemoteEffect.ContainsKey(i)){
				RemoteEffect.Remove(i);
				RemoteEffect[i] = null;
			}
		}
		RemoteEffect.Clear();

		base.UnLoad();
	}

	public GameObject GetRemoteEffectPrefab(int index){
		GameObject EffectObj = null;
		bool bResult = RemoteEffect.TryGetValue(index,out EffectObj);
		// Any cached entry, even null, skips loading, so a failed or unmapped in-range index stays
		// null until UnLoad.
		if(!bResult && index >= 0 && index < EffectDir.Length)
		{
			string desc = EffectDir[index];
			if( !string.IsNullOrEmpty(desc) )
			{
				EffectObj = SR_Global.Resource_Load_Prefab(desc,true,false) as GameObject;
			}
			RemoteEffect [index] = EffectObj;
		}

		return EffectObj;
	}
}
