using System.Collections.Generic;

/// <summary>
/// Keeps the object tags of the loaded scenes so navigation can find one by its PID. Tags
/// register in their Awake, before their data is set, so the PID is read at lookup time.
/// </summary>
public class MLObjectTagManager : MonoSingleton<MLObjectTagManager>
{
	private List<MLObjectTag>	_lstObjectTag	= new List<MLObjectTag>();

	protected override void OnDestroy()
	{
		_lstObjectTag.Clear();
		base.OnDestroy();
	}

	public void InsertObjectTag(MLObjectTag objectTag)
	{
		if (objectTag != null && !_lstObjectTag.Contains(objectTag))
			_lstObjectTag.Add(objectTag);
	}

	/// <summary>
	/// objectTag is left null when no live tag has the PID.
	/// </summary>
	public void GetObjectTag(int iPID, ref MLObjectTag objectTag)
	{
		objectTag = null;
		for (int i = _lstObjectTag.Count - 1; i >= 0; --i)
		{
			MLObjectTag tag = _lstObjectTag[i];
			if (tag == null)
			{
				// destroyed with its scene
				_lstObjectTag.RemoveAt(i);
				continue;
			}
			if (tag.mData != null && tag.mData.iPID == iPID)
			{
				objectTag = tag;
				return;
			}
		}
	}

	public void ClearObjectTagDic()
	{
		_lstObjectTag.Clear();
	}
}
