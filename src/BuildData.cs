/*
 * Gives lazy access to one BuildData settings object. It loads the Resources asset named
 * "BuildData", or creates an empty in-memory instance when that asset is absent, and holds one
 * serialized string that SetGoogleGCM replaces only when the value differs.
 */
using UnityEngine;

public class BuildData : ScriptableObject
{
	const string BuildDataSettingsAssetName = "BuildData";
	const string BuildDataSettingsPath = "Data/Resources";
	const string BuildDataSettingsAssetExtension = ".asset";

	static BuildData _instance;

	[SerializeField] string google_gcm_value = "0";

	public static BuildData instance
	{
        get
        {
            if (_instance == null)
            {
                _instance = Resources.Load(BuildDataSettingsAssetName) as BuildData;
                if (_instance == null)
                {
                    _instance = CreateInstance<BuildData>();
                }
            }

            return _instance;
        }
    }

    void OnDestroy() {
        // Clearing the cached reference makes the next access to instance load or create the
        // object again.
        _instance = null;
    }

	public string GOOGLE_GCM_VALUE
	{
		get { return google_gcm_value; }
	}

	public void SetGoogleGCM(string value)
	{
		if (GOOGLE_GCM_VALUE != value)
		{
			google_gcm_value = value;

			DirtyEditor();
		}
	}

	static void DirtyEditor() {
	}
}
