/*
 * Shows the one character icon whose list position equals the explore farm type and hides the
 * rest. Nothing changes while this object is inactive.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Explore_Excavation_Slot_EffectIcon : CachingMonoBehaviour
{
	[SerializeField] List<GameObject> CharIconList = new List<GameObject>();


	protected override void OnDestroy()
	{
		CharIconList.Clear();
		CharIconList = null;

		base.OnDestroy();
	}

	public void SetExplore_TypeChar_Icon(int iExplore_FarmType)
	{
		if (!this.activeSelf) return;

		// A type outside the list range hides every icon.
		for (int i = 0, im = CharIconList.Count; i < im; i++)
			CharIconList[i].SetActive(i == iExplore_FarmType);
	}
}
