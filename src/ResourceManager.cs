/*
 * Loads assets and keeps track of the prefab copies it spawns. The typed loaders try AssetManager
 * first with each listed extension under a fixed base folder, then fall back to Resources. When
 * isInstantiate is set, the found prefab is cloned, parented here, deactivated and recorded, so
 * UnLoad can destroy it. Prefabs loaded through Resources for cloning are cached by path, and
 * addResource can fill the same cache. The object survives scene loads, so the cache and the
 * copies persist until UnLoad.
 */
using UnityEngine;
using System.Collections.Generic;
using ObvaTro;

public class ResourceManager : MonoSingleton<ResourceManager>
{
	const string BASE_PATH = "00_Resource_GameData/";
	
	Dictionary<string, GameObject> resourceObjects = new Dictionary<string, GameObject>();
	// 임시로 생성한 오브젝트 관리
	List<GameObject> instances = new List<GameObject>();

    protected override void Awake()
    {
		base.Awake();
		// DontDestroyOnLoad keeps the cache and the recorded copies across scene changes.
		DontDestroyOnLoad(this);
    }
	
	public override void UnLoad() { clear(); base.UnLoad(); }
	void clear()
	{
		// Only the copies made here are destroyed; cached entries are just dropped from the
		// dictionary.
		instances.ForEach(X => DestroyObject(X));
		instances.Clear();

		resourceObjects.Clear();
	}

	//! Asset
	T instantiate<T>(string path, bool isInstantiate) where T : Object
	{
		// 리소스는 미리 사용할 수 있도록 선로드를 한다.
		if( isInstantiate)
        {
			// With isInstantiate, the prefab comes from the cache or from a Resources load that
			// fills the cache. Otherwise the asset is loaded straight as T and nothing is
			// recorded.
			var res = getResourceObject(path);
			if( null == res)
            {
				res = loadResource(path);
				if (null == res)
				{
					return null;
				}
            }
			// The clone starts inactive; obj as T is null unless T is GameObject or one of its
			// base types.
			var obj = Instantiate(res) as GameObject;
			obj.transform.parent = transform;
			obj.SetActive(false);
			instances.Add(obj); // 생성한 인스턴스 등록
            return obj as T;
        }

		return Resources.Load<T>(path);
	}

	T loadWithExt<T>(string strResourceName, string[] strExtensions, bool bShowLoad = true, bool isInstantiate = false) where T: Object
	{
		T res = null;
		if (AssetManager.isInitialized)
		{
			// 확장자 별로 로딩 확인
			for (int i = 0; i < strExtensions.Length; ++i)
			{
				// Extensions are tried in array order and the first hit wins, so loadAudio prefers
				// .mp3, then .wav, then .ogg.
				res = AssetManager.LoadAsset<T>(BASE_PATH + strResourceName + strExtensions[i]);
				if (null != res) break;
			}
			if (null != res && isInstantiate)
			{
				var obj = Instantiate(res) as GameObject;
				obj.transform.parent = transform;
				obj.SetActive(false);
				instances.Add(obj); // 생성한 인스턴스 등록
				res = obj as T;
			}
		}

		// Falls back to Resources with the bare name, which also covers an uninitialized
		// AssetManager.
		if(res == null)
        {
			res = (T)instantiate<T>(strResourceName, isInstantiate);
        }
		
		// Only loadPrefab can log here, since the other loaders pass false.
		if (res == null && bShowLoad)
			Debug.LogError("Resource_Load::" + strResourceName + " is Null\n" + StackTraceUtility.ExtractStackTrace());
		
		return res;
	}

	public Object loadPrefab(string strResourceName, bool bShowLog = true, bool isInstantiate = false)
	{
		return loadWithExt<Object>(strResourceName, new string[] { ".prefab" }, bShowLog, isInstantiate);
	}

	public AudioClip loadAudio(string strResourceName)
	{
		string[] exts = new string[] { ".mp3", ".wav", ".ogg" };
		return loadWithExt<AudioClip>(strResourceName, exts, false, false);
	}

	public Texture2D loadTexture2D(string strResourceName)
	{
		return loadWithExt<Texture2D>(strResourceName, new string[] { ".png" }, false, false);
	}

	public TextAsset loadText(string strResourceName)
	{
		string[] exts = new string[] { ".bytes", ".txt" };
		return loadWithExt<TextAsset>(strResourceName, exts, false, false);
	}

	//! Scene 리소스 선로딩
	public T load<T>(string path, bool isInstantiate) where T : Object
    {
		// Scene preload entry point; with isInstantiate the clone is recorded for UnLoad like any
		// other copy.
		var obj = instantiate<T>(path, isInstantiate);
		if (null == obj)
		{
			return null;
		}
		return obj;
	}

	public void addResource(string path, GameObject resObj)
	{
		// The first registration for a path wins; later ones with the same path are ignored.
		if (resourceObjects.ContainsKey(path)) return;
		resourceObjects.Add(path, resObj);
	}

	private GameObject loadResource(string path)
	{
		// 이미 로드한 리소스가 있는지 확인
		var resource = getResourceObject(path);
		if (null != resource)
		{
			return resource;
		}

		// Only successful loads are cached, so a missing path is loaded again and logged on every
		// call.
		resource = Resources.Load<GameObject>(path);
		// 로드한 리소스를 Dictionary에 저장
		if (null == resource)
		{
			Debug.LogErrorFormat("Failed ResourceManager.loadResource({0})", path);
			return null;
		}

		addResource(path, resource);

		return resource;
	}

	private GameObject getResourceObject(string path)
    {
        GameObject obj = null;
        if (resourceObjects.TryGetValue(path, out obj))
		{
			// 이미 로드할 오브젝트가 있으면 바로 반환
			return obj;
		}
		return null;
	}
}
