using UnityEngine;

/// <summary>
/// A character sprite on a menu screen: the prefab instanced under its own object, scaled for the
/// UI, turned around its Y axis by drag and hit-tested for taps.
/// </summary>
public class SpriteCharUI : SpriteChar
{
	private Transform _trRotate;

	/// <summary>
	/// Builds the object under the CharUI, instances the prefab and links its sprite pack; the
	/// sprite stays without a pack (every call a no-op) when the prefab has no sprite data.
	/// </summary>
	protected static T createUI<T>(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker) where T : SpriteCharUI
	{
		GameObject go = new GameObject(typeof(T).Name);
		T sprite = go.AddComponent<T>();
		sprite.SetParent(uiChar == null ? null : uiChar.cachingTR);

		GameObject goRotate = new GameObject("Rotate");
		sprite._trRotate = goRotate.transform;
		sprite._trRotate.parent = sprite.cachingTR;
		sprite._trRotate.localPosition = Vector3.zero;
		sprite._trRotate.localRotation = Quaternion.identity;
		sprite._trRotate.localScale = Vector3.one;

		SpriteDataPack sdp = null;
		if (prefab != null)
		{
			GameObject goInst = (GameObject)Object.Instantiate(prefab);
			goInst.transform.parent = sprite._trRotate;
			goInst.transform.localPosition = Vector3.zero;
			goInst.transform.localScale = Vector3.one;
			if (SpriteDataPack.CreateSpriteDataPack(goInst.transform, spriteLinker, Shader.Find(SpriteDataPack.SPRITECHAR_SHADER), null, true, out sdp))
				sdp.ApplyAdjustScaleOnUI();
		}

		sprite._charAniCtrl = uiChar;
		sprite.InitBase(iPID, sdp);
		return sprite;
	}

	public void SetSortOrder(int sortOrder)
	{
		SetRendererSortingOrder(sortOrder);
	}

	public void RotateSprite(float rotY)
	{
		if (_trRotate != null)
			_trRotate.localRotation = Quaternion.Euler(0f, rotY, 0f);
	}

	/// <summary>
	/// True when the point (UI world space) hits the sprite's picking circles.
	/// </summary>
	public bool PickingTest(ref Vector2 posPick)
	{
		if (_spriteDataPack == null)
			return false;
		return _spriteDataPack.HitTestPicking(ref posPick, 1f, _spriteDataPack.trAnimator);
	}
}
