/*
 * Tags scene objects with a record describing them and keeps those records in a CSV table under
 * Application.dataPath. LoadData parses the table into a dictionary keyed by PID, callers edit
 * that dictionary, and SaveData rewrites the whole file from it, so RemoveThisObjectData and
 * RefreshData each do a full load, change and save. AddObjectTag picks the component class from
 * the record's type. Each tag's getters validate its record through CheckExistData before reading
 * it. MLRootTag adds lookup of child or scroll-cell objects and tags them with MLTempTag on
 * demand.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

[ExecuteInEditMode]
public class MLObjectTag : MLTag
{
	/// <summary>
	/// Stored as a byte in the object_Type column. LoadData casts any byte back into this enum, so
	/// values other than these two reach the default branch of AddObjectTag.
	/// </summary>
	public enum ETAG_OBJECT_TYPE : byte
	{
		BUTTON = 0,
		ROOT,
	}

	/// <summary>
	/// SaveData and LoadData both append this to Application.dataPath, so the two address the same
	/// file.
	/// </summary>
	private const string strFilePath = "/00_Resource_RawData/Resource/Tables/";
	private const string strFileName = "ObjectManage_Table";

	[SerializeField]
	[HideInInspector]
	protected ObjectData _data = null;

	/// <summary>
	/// One table row. The fields are public and serializable so Unity stores them with the tag.
	/// </summary>
	[System.Serializable]
	public class ObjectData
	{
		public int iPID;
		public MLObjectTag.ETAG_OBJECT_TYPE objectType;

		public string strLabel;
		public string strObjectName;
		public string strCreateDate;
		public string strDescription;

		public Vector2 rectSize;

		public ObjectData(){}

		/// <summary>
		/// The parameters take description before size, while the CSV puts width and height before
		/// description. LoadData reads the columns in file order and passes them here in this
		/// parameter order.
		/// </summary>
		public void SetObjectData(int pid, MLObjectTag.ETAG_OBJECT_TYPE type, string label, string objectName, string date, string description, Vector2 size)
		{
			iPID = pid;
			strLabel = label;
			strObjectName = objectName;
			strCreateDate = date;
			strDescription = description;
			rectSize = size;
			objectType = type;
		}

		public string GetDataToString()
		{
			// Column order must match the header in SaveData and the read order in LoadData; note
			// width and height come before description here. A string field holding a comma, quote
			// or line break is quoted, as CSVReader reads it back.
			return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", iPID, (byte)objectType, ToCsvField(strLabel), ToCsvField(strObjectName), ToCsvField(strCreateDate), rectSize.x, rectSize.y, ToCsvField(strDescription));
		}

		/// <summary>
		/// Null and plain strings pass through unchanged, and string.Format writes null as empty.
		/// Any other string is wrapped in quotes with embedded quotes doubled, e.g. a,b becomes
		/// "a,b" and say "x" becomes "say ""x""".
		/// </summary>
		static string ToCsvField(string value)
		{
			if(value == null || value.IndexOfAny(new char[]{ ',', '"', '\r', '\n' }) < 0)
				return value;
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	};

	public ObjectData mData{ get { return _data; } }

	/// <summary>
	/// With ExecuteInEditMode, Awake also runs in the editor, so registration with
	/// MLObjectTagManager is limited to play mode.
	/// </summary>
	void Awake()
	{
		if(Application.isPlaying)
		{
			MonoSingleton<MLObjectTagManager>.instance.InsertObjectTag(this);
		}
	}

	public void SetData(ObjectData data)
	{
		_data = data;
	}

	/// <summary>
	/// If the table can't be loaded, nothing is written. A PID that isn't in the table still leaves
	/// the file rewritten with the same rows.
	/// </summary>
	public static void RemoveThisObjectData(int PID)
	{
		Dictionary<int, ObjectData> dic = new Dictionary<int, ObjectData>();
		if(LoadData(ref dic) == false)
			return;
		dic.Remove(PID);
		SaveData(ref dic);

		Debug.Log(string.Format("Remove object data : pid {0}", PID));
	}

	/// <summary>
	/// Only replaces an existing row. A record whose PID isn't in the table yet is not added, and
	/// nothing is saved.
	/// </summary>
	public static void RefreshData(ObjectData data)
	{
		Dictionary<int, ObjectData> dic = new Dictionary<int, ObjectData>();
		if(LoadData(ref dic) == false)
			return;
		if(dic.ContainsKey(data.iPID))
		{
			dic[data.iPID] = data;
			SaveData(ref dic);
			Debug.Log(string.Format("Refresh object data : pid {0}", data.iPID));
		}
	}

	/// <summary>
	/// Destroys this component and returns false when the record or any of its string fields is
	/// null; the getters below then return a default.
	/// </summary>
	public bool CheckExistData()
	{
		if(_data == null)
		{
			Debug.LogError("MLObjectTag error : This MLObjectTag do not have ObjectData.");
			DestroyImmediate(this);
			return false;
		}

		if(_data.strObjectName == null || _data.strCreateDate == null || _data.strDescription == null || _data.strLabel == null)
		{
			Debug.LogError("MLObjectTag error : This MLObjectTag do not have ObjectData.");
			DestroyImmediate(this);
			return false;
		}
		return true;
	}

	public int GetPID()
	{
		return CheckExistData() ? _data.iPID : 0;
	}

	public ETAG_OBJECT_TYPE GetObjectType()
	{
		return CheckExistData() ? _data.objectType : ETAG_OBJECT_TYPE.BUTTON;
	}

	public string GetLabel()
	{
		return CheckExistData() ? _data.strLabel : string.Empty;
	}

	public string GetObjectName()
	{
		return CheckExistData() ? _data.strObjectName : string.Empty;
	}

	public string GetDescription()
	{
		return CheckExistData() ? _data.strDescription : string.Empty;
	}

	public override Vector2 GetSize()
	{
		return CheckExistData() ? _data.rectSize : Vector2.zero;
	}

	/// <summary>
	/// Chooses the component class from data.objectType: ROOT gets MLRootTag, BUTTON gets
	/// MLButtonTag, and any other value gets a plain MLObjectTag.
	/// </summary>
	public static void AddObjectTag(GameObject go, ObjectData data)
	{
		switch(data.objectType)
		{
		case ETAG_OBJECT_TYPE.BUTTON:
			{
				MLButtonTag tempTag = go.AddComponent<MLButtonTag>();
				tempTag.SetData(data);
			}
			break;
		case ETAG_OBJECT_TYPE.ROOT:
			{
				MLRootTag rootTag = go.AddComponent<MLRootTag>();
				rootTag.SetData(data);
			}
			break;
		default:
			{
				MLObjectTag objectTag = go.AddComponent<MLObjectTag>();
				objectTag.SetData(data);
			}
			break;
		}
	}

	/// <summary>
	/// With a BoxCollider, returns its size with the height grown by the absolute vertical center
	/// offset, e.g. size (100, 40) with center.y -5 gives (100, 45). Otherwise the loop below picks
	/// a widget size from this object and its children.
	/// </summary>
	public static Vector2 FindSize(Transform trans)
	{
		BoxCollider boxCollider = trans.GetComponent<BoxCollider>();
		if(boxCollider != null)
		{
			Vector2 size = boxCollider.size;
			if(boxCollider.center.y > 0)
			{
				size.y += boxCollider.center.y;
			}
			else
			{
				size.y -= boxCollider.center.y;
			}

			return size;
		}
		else
		{
			// Text 를 계산하지 못하고 SCroll Panel 하위로 붙어있다면 사이즈가 이상하게 계산될 수 있는 부분이 존재.
			UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
			
			Vector2 findSize = Vector2.zero;
			// A widget replaces the current result only when it is larger on both axes, so widgets
			// sized (100, 50) then (200, 30) give (100, 50). With no widgets the result stays
			// zero.
			for(int i = 0; i < widgets.Length; ++i)
			{
				if(findSize.x < widgets[i].localSize.x)
				{
					if(findSize.y < widgets[i].localSize.y)
					{
						findSize = widgets[i].localSize;
					}
				}
			}
			
			return findSize;
		}
	}

	/// <summary>
	/// FileMode.Create creates or truncates the file, so the table is fully rewritten: the header,
	/// then one row per entry in the dictionary's enumeration order. The ref parameter is only
	/// read.
	/// </summary>
	public static void SaveData(ref Dictionary<int, ObjectData> dic)
	{
		string string_data = "Object_PID,object_Type,tag,object_name,create_date,width,height,description";

		string Npath = Application.dataPath + strFilePath;
		string NFilePath = Npath + strFileName + ".csv";
		
		FileStream fileStream = new FileStream(NFilePath, FileMode.Create);
		StreamWriter writer = new StreamWriter(fileStream, System.Text.Encoding.UTF8);
		
		writer.WriteLine(string_data);
		foreach(var k in dic)
		{
			writer.WriteLine(k.Value.GetDataToString());
		}
		
		writer.Close();
		fileStream.Close();
		
		writer.Dispose();
		fileStream.Dispose();
	}

	/// <summary>
	/// Always replaces dic with a new dictionary, even when the file is missing or a row fails.
	/// Returns false when the file is absent or when a PID or type cell isn't an integer; rows read
	/// before the failure stay in dic.
	/// </summary>
	public static bool LoadData(ref Dictionary<int, ObjectData> dic)
	{
		dic = new Dictionary<int, ObjectData>();
		
		string Npath = Application.dataPath + strFilePath;
		string NFilePath = Npath + strFileName + ".csv";
		
		if(File.Exists(NFilePath))
		{
			string Ntxt = System.IO.File.ReadAllText(NFilePath, System.Text.Encoding.UTF8);
			string[,] gridNTxt = CSVReader.SplitCsvGrid(Ntxt);
			// Row 0 is the header. Rows are read from index 1 up to but not including the grid's
			// upper bound in dimension 1, and the grid's first index selects the column.
			for(int j = gridNTxt.GetUpperBound(1), i = 1; i < j; ++i)
			{
				int idx = 0;
				// Rows with no PID cell are skipped.
				if(gridNTxt[idx, i] == null)
					continue;

				int pid = 0;
				if(int.TryParse(gridNTxt[idx++, i], out pid) == false)
				{
					Debug.LogError("ObjectManageTool error : LoadData Failed");
					return false;
				}

				byte objectType = 0;

				if(byte.TryParse(gridNTxt[idx++, i], out objectType) == false)
				{
					Debug.LogError("ObjectManageTool error : LoadData Failed");
					return false;
				}

				string strLabel = gridNTxt[idx++, i];
				string strObjectName = gridNTxt[idx++, i];
				string strCreateDate = gridNTxt[idx++, i];

				// Convert.ToSingle gives 0 for a null cell and throws on text it can't parse as a
				// number in the current culture.
				float width = System.Convert.ToSingle(gridNTxt[idx++, i]);
				float height = System.Convert.ToSingle(gridNTxt[idx++, i]);
				Vector2 rectSize = new Vector2(width, height);

				string strDescription = gridNTxt[idx++, i];

				// 객체 생성하기.
				ObjectData data = new ObjectData();
				data.SetObjectData(pid, (MLObjectTag.ETAG_OBJECT_TYPE)objectType, strLabel, strObjectName, strCreateDate, strDescription, rectSize);

				// A PID that appears twice in the file makes Add throw.
				dic.Add(pid, data);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the key of the final pair the enumeration yields, or 0 for an empty dictionary. It
	/// doesn't compare keys.
	/// </summary>
	public static int GetLastPID(ref Dictionary<int, ObjectData> dic)
	{
		int iPid = 0;
		foreach(var pair in dic)
		{
			iPid = pair.Key;
		}

		return iPid;
	}
}

[ExecuteInEditMode]
public class MLRootTag : MLObjectTag
{
	/// <summary>
	/// Returns the MLTempTag of the child at iIndex, or of the scroll panel's cell at iIndex when
	/// this object has a UIScrollPanel, and adds the component when it's missing. An index the
	/// object doesn't have logs an error and returns null.
	/// </summary>
	public MLTempTag GetLowObject(int iIndex)
	{
		if(IsScrollPanel() == false)
		{
			if(cachingTR.childCount > iIndex)
			{
				Transform child = cachingTR.GetChild(iIndex);
				MLTempTag temp = child.GetComponent<MLTempTag>();
				if(temp != null)
				{
					return child.GetComponent<MLTempTag>();
				}
				else
				{
					return child.gameObject.AddComponent<MLTempTag>();
				}
			}
			else
			{
				Debug.LogError(string.Format("MLRootTag Error : do not have this index child. index {0}", iIndex));
				return null;
			}
		}
		else
		{
			UIScrollPanel scrollPanel = cachingTR.GetComponent<UIScrollPanel>();
			UIScrollCell cell = scrollPanel.GetScrollCell(iIndex);
			if(cell != null)
			{
				MLTempTag temp = cell.GetComponent<MLTempTag>();
				if(temp != null)
				{
					return cell.GetComponent<MLTempTag>();
				}
				else
				{
					return cell.gameObject.AddComponent<MLTempTag>();
				}
			}
			else
			{
				Debug.LogError(string.Format("MLRootTag Error : do not have this index child. index {0}", iIndex));
				return null;
			}
		}
	}

	bool IsScrollPanel()
	{
		UIScrollPanel scrollPanel = cachingTR.GetComponent<UIScrollPanel>();
		return scrollPanel != null;
	}
}
