using UnityEngine;

/// <summary>
/// Show/hide and parenting helpers called directly on components (labels, sprites, buttons...);
/// each one acts on the component's GameObject or Transform.
/// </summary>
public static class ComponentExtension
{
	public static void SetActive(this Component comp, bool value)
	{
		GameObject go = comp.gameObject;
		if (go.activeSelf != value)
			go.SetActive(value);
	}

	public static bool IsActive(this Component comp)
	{
		return comp.gameObject.activeSelf;
	}

	public static void SetParent(this Component comp, Transform trParent)
	{
		comp.transform.parent = trParent;
	}

	public static T AddComponent<T>(this Component comp) where T : Component
	{
		return comp.gameObject.AddComponent<T>();
	}
}
