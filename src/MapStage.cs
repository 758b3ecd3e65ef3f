/*
 * Keeps serialized sets of tk2d sprites for a stage, and each set can reassign its sprites' IDs
 * and tint in one call. When the component is destroyed, every set is released and the list is
 * dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapStage : CachingMonoBehaviour
{
	[System.Serializable]
	public class StageSpriteSet
	{
		[SerializeField]
		private List<tk2dSprite> lstSprite = new List<tk2dSprite>();

		public void Release()
		{
			if (lstSprite != null)
			{
				lstSprite.Clear();
				lstSprite = null;
			}
		}

		public void ChangeSprite(List<int> lstSpriteID, ref Color spriteColor)
		{
			int count = lstSprite.Count;
			int count2 = lstSpriteID.Count;
			// Only the shorter list's length is walked; with 5 sprites and 3 IDs, sprites 0 to 2
			// change and sprites 3 and 4 keep their old sprite.
			int num = Mathf.Min(count, count2);
			for (int i = 0; i < num; i++)
			{
				tk2dSprite tk2dSprite = lstSprite[i];
				tk2dSprite.SetSprite(lstSpriteID[i]);
				// The same color is applied to every sprite that is updated.
				tk2dSprite.color = spriteColor;
			}
		}
	}

	[SerializeField]
	[HideInInspector]
	protected tk2dSpriteCollectionData _collectionData;

	[SerializeField]
	[HideInInspector]
	private int _sortingOrder;

	[HideInInspector]
	[SerializeField]
	private Vector2 _spriteScale = new Vector2(1f, 1f);

	[SerializeField]
	[HideInInspector]
	protected List<StageSpriteSet> _lstSpriteSet = new List<StageSpriteSet>();

	protected override void OnDestroy()
	{
		_collectionData = null;
		if (_lstSpriteSet != null)
		{
			using (List<StageSpriteSet>.Enumerator enumerator = _lstSpriteSet.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					// Each set clears its own list before the outer list is cleared and nulled.
					enumerator.Current.Release();
				}
			}
			_lstSpriteSet.Clear();
			_lstSpriteSet = null;
		}
		base.OnDestroy();
	}
}
