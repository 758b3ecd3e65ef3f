using UnityEngine;

/// <summary>
/// Base behaviour that keeps its own Transform and GameObject at hand and offers the small
/// show/hide and placement helpers the UI and battle objects share.
/// </summary>
public class CachingMonoBehaviour : MonoBehaviour
{
	private Transform	_cachingTR;
	private GameObject	_cachingGO;

	public Transform cachingTR
	{
		get
		{
			if (_cachingTR == null)
				_cachingTR = transform;
			return _cachingTR;
		}
	}

	public GameObject cachingGO
	{
		get
		{
			if (_cachingGO == null)
				_cachingGO = gameObject;
			return _cachingGO;
		}
	}

	public bool activeSelf
	{
		get { return cachingGO.activeSelf; }
	}

	public bool activeInHierarchy
	{
		get { return cachingGO.activeInHierarchy; }
	}

	protected virtual void OnDestroy()
	{
		_cachingTR = null;
		_cachingGO = null;
	}

	/// <summary>
	/// Shows or hides the whole object; subclasses hook their own state changes here.
	/// </summary>
	public virtual void SetActive(bool bActive)
	{
		GameObject go = cachingGO;
		if (go != null && go.activeSelf != bActive)
			go.SetActive(bActive);
	}

	public virtual bool IsActive()
	{
		GameObject go = cachingGO;
		return go != null && go.activeSelf;
	}

	/// <summary>
	/// Attaches under trParent; with bResetLocal the object lands on the parent's origin with
	/// unit scale and no rotation.
	/// </summary>
	public void SetParent(Transform trParent, bool bResetLocal = true)
	{
		Transform tr = cachingTR;
		tr.parent = trParent;
		if (bResetLocal)
		{
			tr.localPosition = Vector3.zero;
			tr.localRotation = Quaternion.identity;
			tr.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Attaches under trParent at the local position (x, y, z), with unit scale and no rotation.
	/// </summary>
	public void SetParent(Transform trParent, float x, float y, float z)
	{
		Transform tr = cachingTR;
		tr.parent = trParent;
		tr.localPosition = new Vector3(x, y, z);
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;
	}

	/// <summary>
	/// The child at strPath under this object (a name or a "a/b" path), or null when there is none.
	/// </summary>
	public GameObject FindChildGameObject(string strPath)
	{
		Transform tr = cachingTR.Find(strPath);
		return (tr != null) ? tr.gameObject : null;
	}

	public void SetPositionX(float x)
	{
		Transform tr = cachingTR;
		Vector3 pos = tr.localPosition;
		pos.x = x;
		tr.localPosition = pos;
	}

	public void SetPositionXY(float x, float y)
	{
		Transform tr = cachingTR;
		Vector3 pos = tr.localPosition;
		pos.x = x;
		pos.y = y;
		tr.localPosition = pos;
	}
}
