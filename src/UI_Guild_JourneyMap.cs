/*
 * Has each dungeon button on the map check again whether it is opened, in list order.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_JourneyMap : CachingMonoBehaviour
{
	[SerializeField]
	private List<UI_Guild_JourneyButton> _lstDungeonButton;

	public void SetMapDungeonButtons()
	{
		List<UI_Guild_JourneyButton>.Enumerator enumerator = _lstDungeonButton.GetEnumerator();
		while (enumerator.MoveNext())
		{
			enumerator.Current.CheckOpened();
		}
	}
}
