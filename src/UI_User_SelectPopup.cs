/*
 * Shared base for the icon and frame selection popups. OpenPopup shows the popup and lets the
 * subclass build content with doInst, which clones the hidden prefab under the scroll panel.
 * ClosePopup destroys those children and resets the panel position and clip offset, so the next
 * open starts from zero.
 */
using UnityEngine;
using SRNet;

public class UI_User_SelectPopup : CachingMonoBehaviour
{
	[SerializeField]
	protected UIPanel _uiScrollPanel	= null;
	[SerializeField]
	protected UIScrollView _uiScrollView = null;

	[SerializeField]
	private GameObject _prefab			= null;

	//--------------------------------
	private void Awake()
	{
		// The template stays inactive, and doInst activates each clone.
		_prefab.SetActive(false);
	}

	///====================
	protected override void OnDestroy()
	{
		_uiScrollPanel = null;
		_uiScrollView  = null;
		_prefab		   = null;

		base.OnDestroy();
	}
	//=============
	virtual protected void onOpenPopup() { }
	public void OpenPopup()
	{
		SetActive(true);
		onOpenPopup();
	}
	//=================================
	virtual protected void onClosePopup(){}
	public void ClosePopup()
	{
		Transform transScroll = _uiScrollPanel.transform;

		Transform transSelfTR = transScroll;
		// Destroy takes effect at the end of the frame, so childCount stays the same while this
		// loop runs.
		for(int i = 0 ; i < transSelfTR.childCount ; i ++)
		{
			Destroy( transSelfTR.GetChild(i).gameObject);
		}
		transSelfTR.localPosition = Vector3.zero;

		_uiScrollPanel.clipOffset = Vector2.zero;

		onClosePopup();

		SetActive(false);
	}
	//======================
	protected T doInst<T>() where T : MonoBehaviour
	{
		GameObject newObj = NGUITools.AddChild(this._uiScrollPanel.cachedGameObject, _prefab);
		newObj.SetActive(true);

		return newObj.GetComponent<T>();
	}

	public void OnButtonClickClosePopup()
	{
		ClosePopup();
	}
}
