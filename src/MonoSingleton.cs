using UnityEngine;

/// <summary>
/// One shared instance per T: the one already in the scene, else a new GameObject named after T.
/// It does not survive scene loads by itself; managers that must persist call DontDestroyOnLoad.
/// </summary>
public class MonoSingleton<T> : CachingMonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)Object.FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	protected virtual void Awake()
	{
		if (_instance == null)
			_instance = this as T;
	}

	protected override void OnDestroy()
	{
		if (_instance == (this as T))
			_instance = null;
		base.OnDestroy();
	}

	public virtual void Init()
	{
	}

	public virtual void Load()
	{
	}

	public virtual void UnLoad()
	{
	}
}
