using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Small helpers shared by the whole client: number and text formatting, collection release,
/// UI input switches, materials and meshes, save paths and version info.
/// </summary>
public static class Util
{
	//------------------------------------------------------------------
	// Numbers and text

	/// <summary>
	/// 1234567 gives "1,234,567".
	/// </summary>
	public static string ConvNumberToStringWithComma(long lValue)
	{
		return lValue.ToString("#,##0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Keeps up to two decimals: 1234.5 gives "1,234.5".
	/// </summary>
	public static string ConvNumberToStringWithComma(double dValue)
	{
		return dValue.ToString("#,##0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Positive values get a plus sign: 1500 gives "+1,500", -20 gives "-20", 0 gives "0".
	/// </summary>
	public static string ConvNumberToStringWithSignAndComma(long lValue)
	{
		string str = ConvNumberToStringWithComma(lValue);
		return lValue > 0 ? "+" + str : str;
	}

	/// <summary>
	/// Shows an amount of money on a label, with thousands separators.
	/// </summary>
	public static void SetLabelTextAsSortOfMoney(UILabel label, long lValue)
	{
		if (label != null)
			label.text = ConvNumberToStringWithComma(lValue);
	}

	/// <summary>
	/// Wraps the text in an NGUI colour code and closes it again: ("[FF0000]", "5") gives "[FF0000]5[-]".
	/// </summary>
	public static string ApplyBBCodeToString(string strBBCode, string strText)
	{
		return string.Format("{0}{1}[-]", strBBCode, strText);
	}

	/// <summary>
	/// cur / max, or 0 when max is not positive.
	/// </summary>
	public static float CalcRatio(float fCur, float fMax)
	{
		return fMax > 0f ? fCur / fMax : 0f;
	}

	/// <summary>
	/// A download size as text: 512 gives "512 B", 1536 gives "1.50 KB", 5242880 gives "5.00 MB".
	/// </summary>
	public static string ConvertByteToSize(long lBytes)
	{
		const double KB = 1024.0;
		const double MB = KB * 1024.0;
		const double GB = MB * 1024.0;

		if (lBytes < KB)
			return string.Format(CultureInfo.InvariantCulture, "{0} B", lBytes);
		if (lBytes < MB)
			return string.Format(CultureInfo.InvariantCulture, "{0:0.00} KB", lBytes / KB);
		if (lBytes < GB)
			return string.Format(CultureInfo.InvariantCulture, "{0:0.00} MB", lBytes / MB);
		return string.Format(CultureInfo.InvariantCulture, "{0:0.00} GB", lBytes / GB);
	}

	//------------------------------------------------------------------
	// Collections

	public static void ListDeleteAll<T>(List<T> lst)
	{
		if (lst != null)
			lst.Clear();
	}

	/// <summary>
	/// Empties the list and drops the reference.
	/// </summary>
	public static void ListDeleteAll<T>(ref List<T> lst)
	{
		if (lst != null)
			lst.Clear();
		lst = null;
	}

	/// <summary>
	/// Empties the dictionary and drops the reference.
	/// </summary>
	public static void DicDeleteAll<TKey, TValue>(ref Dictionary<TKey, TValue> dic)
	{
		if (dic != null)
			dic.Clear();
		dic = null;
	}

	/// <summary>
	/// Empties every list held in the dictionary, then the dictionary, and drops the reference.
	/// </summary>
	public static void DicDeleteAllList<TKey, TValue>(ref Dictionary<TKey, List<TValue>> dic)
	{
		if (dic != null)
		{
			foreach (List<TValue> lst in dic.Values)
			{
				if (lst != null)
					lst.Clear();
			}
			dic.Clear();
		}
		dic = null;
	}

	public static void DicDeleteAllToKeyByte<T>(Dictionary<byte, T> dic)
	{
		clearDic(dic, false);
	}

	/// <summary>
	/// With bClearValues, values that are lists are emptied too.
	/// </summary>
	public static void DicDeleteAllToKeyInt<T>(Dictionary<int, T> dic, bool bClearValues = false)
	{
		clearDic(dic, bClearValues);
	}

	/// <summary>
	/// With bClearList, the lists held in the dictionary are emptied too.
	/// </summary>
	public static void DicDeleteAllToKeyIntList<T>(Dictionary<int, List<T>> dic, bool bClearList = false)
	{
		clearDic(dic, bClearList);
	}

	public static void DicDeleteAllToKeyLong<T>(Dictionary<long, T> dic)
	{
		clearDic(dic, false);
	}

	public static void DicDeleteAllToKeyChar<T>(Dictionary<global::Char, T> dic)
	{
		clearDic(dic, false);
	}

	private static void clearDic<TKey, TValue>(Dictionary<TKey, TValue> dic, bool bClearValues)
	{
		if (dic == null)
			return;

		if (bClearValues)
		{
			foreach (TValue value in dic.Values)
			{
				System.Collections.IList lst = value as System.Collections.IList;
				if (lst != null)
					lst.Clear();
			}
		}
		dic.Clear();
	}

	/// <summary>
	/// Puts the list in random order (Fisher-Yates).
	/// </summary>
	public static void Shuffle<T>(List<T> lst)
	{
		if (lst == null)
			return;

		for (int i = lst.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			T tmp = lst[i];
			lst[i] = lst[j];
			lst[j] = tmp;
		}
	}

	//------------------------------------------------------------------
	// UI input

	static bool s_bCameraTouch = true;
	static bool s_bCameraMouse = true;

	/// <summary>
	/// Whether the UI takes touches; turned off while a menu animates or a request waits, and read
	/// back by screens that must ignore input meanwhile.
	/// </summary>
	public static void SetCameraTouch(bool bTouch)
	{
		s_bCameraTouch = bTouch;
	}

	/// <summary>
	/// Whether the UI takes mouse input (the lobby turns it off on devices).
	/// </summary>
	public static void SetCameraMouse(bool bMouse)
	{
		s_bCameraMouse = bMouse;
	}

	public static bool GetCameraTouchState()
	{
		return s_bCameraTouch;
	}

	//------------------------------------------------------------------
	// Objects, panels, materials

	/// <summary>
	/// Depth-first search of the whole hierarchy below trRoot (trRoot included) for a name.
	/// </summary>
	public static Transform FindTransformRecursively(Transform trRoot, string strName)
	{
		if (trRoot == null)
			return null;
		if (trRoot.name == strName)
			return trRoot;

		int iCount = trRoot.childCount;
		for (int i = 0; i < iCount; i++)
		{
			Transform trFound = FindTransformRecursively(trRoot.GetChild(i), strName);
			if (trFound != null)
				return trFound;
		}
		return null;
	}

	/// <summary>
	/// Refills every localized label below tr (tr included) in the current language.
	/// </summary>
	public static void ChangeLabelRecursively(Transform tr)
	{
		UILocalization[] locals = tr.GetComponentsInChildren<UILocalization>(true);
		for (int i = 0; i < locals.Length; i++)
			locals[i].Setlanguage();
	}

	/// <summary>
	/// Moves every panel below go on top of the root panel: depths are offset by the root's depth
	/// and the sorting order is the root's.
	/// </summary>
	public static void AdjustPanelDepthAndSortOrderBaseOnRootPanel(GameObject go, UIPanel rootPanel)
	{
		UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
		for (int i = 0; i < panels.Length; i++)
		{
			panels[i].depth = rootPanel.depth + panels[i].depth;
			panels[i].sortingOrder = rootPanel.sortingOrder;
		}
	}

	public static Material CreateMaterialFromShader(string strShaderName)
	{
		return new Material(Shader.Find(strShaderName));
	}

	/// <summary>
	/// Sets the mask texture of a mask material and returns the material.
	/// </summary>
	public static Material SetMaskTexture(Texture2D texMask, Material material)
	{
		if (material != null)
			material.SetTexture("_Mask", texMask);
		return material;
	}

	/// <summary>
	/// Sets the render queue of every renderer's material below go.
	/// </summary>
	public static void SetGameObjectMarterialRenderQ(GameObject go, int iRenderQ)
	{
		if (go == null)
			return;

		Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
		{
			Material[] materials = renderers[i].materials;
			for (int j = 0; j < materials.Length; j++)
			{
				if (materials[j] != null)
					materials[j].renderQueue = iRenderQ;
			}
		}
	}

	/// <summary>
	/// Gives go a flat quad of fWidth x fHeight centred on (0, fOffsetY), drawn with material
	/// (shared, or as an own copy when bSharedMaterial is false).
	/// </summary>
	public static void AddRectMeshCenterPivot(GameObject go, Material material, float fOffsetY, float fWidth, float fHeight, bool bSharedMaterial)
	{
		float fHalfW = fWidth * 0.5f;
		float fHalfH = fHeight * 0.5f;

		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[] {
			new Vector3(-fHalfW, fOffsetY - fHalfH, 0f),
			new Vector3(-fHalfW, fOffsetY + fHalfH, 0f),
			new Vector3( fHalfW, fOffsetY + fHalfH, 0f),
			new Vector3( fHalfW, fOffsetY - fHalfH, 0f),
		};
		mesh.uv = new Vector2[] {
			new Vector2(0f, 0f),
			new Vector2(0f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 0f),
		};
		mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
		mesh.RecalculateBounds();

		MeshFilter filter = go.AddComponent<MeshFilter>();
		filter.sharedMesh = mesh;

		MeshRenderer renderer = go.AddComponent<MeshRenderer>();
		if (bSharedMaterial)
			renderer.sharedMaterial = material;
		else
			renderer.material = material;
	}

	//------------------------------------------------------------------
	// Device, files, versions

	public static NetworkReachability CheckNetworkState()
	{
		return Application.internetReachability;
	}

	/// <summary>
	/// Full path of a save file under the app's persistent data folder; the folder is created.
	/// ("SaveGameData/ConnectServer/", "ConnectServer", ".txt") gives ".../SaveGameData/ConnectServer/ConnectServer.txt".
	/// </summary>
	public static string MakeSaveDataPath(string strFolder, string strFileName, string strExt)
	{
		string strDir = Path.Combine(Application.persistentDataPath, strFolder);
		Directory.CreateDirectory(strDir);
		return Path.Combine(strDir, strFileName + strExt);
	}

	/// <summary>
	/// Bundle version shipped with the app: "BundleVersion" of the Resources text "Version".
	/// </summary>
	public static int GetBundleVersion()
	{
		return getLocalVersionValue("BundleVersion");
	}

	/// <summary>
	/// Revision shipped with the app: "Revision" of the Resources text "Version", 0 when absent.
	/// </summary>
	public static int GetRevisionNumber()
	{
		return getLocalVersionValue("Revision");
	}

	private static int getLocalVersionValue(string strKey)
	{
		TextAsset version = Resources.Load<TextAsset>("Version");
		if (version == null)
			return 0;

		Dictionary<string, object> dicVersion = LitJson.JsonMapper.ToObject<Dictionary<string, object>>(version.text);
		object value;
		if (dicVersion == null || !dicVersion.TryGetValue(strKey, out value) || value == null)
			return 0;

		int iValue;
		int.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue);
		return iValue;
	}

	public static string GetAPKVersionName()
	{
		return Application.version;
	}

	/// <summary>
	/// Stores the user's country code; an empty code takes the device's region.
	/// </summary>
	public static void SetCountryCode(string strCountryCode)
	{
		if (string.IsNullOrEmpty(strCountryCode))
			strCountryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;

		MonoSingleton<Info_Manager>.instance.User.sUser.strMyCountryCode = strCountryCode;
	}
}
