/*
 * List cell for one language choice: SetData writes the display name and sets the check mark, and
 * SetSelected alone can move the check without changing the name.
 */
using UnityEngine;
using AssetBundles;
using SERVICE.TID;

public class UI_LanguageSlot : UIScrollCell 
{
	[SerializeField]
	private UILabel _uiLabel;
	[SerializeField]
	private GameObject _sprCheck;

	protected override void OnDestroy()
	{
		_uiLabel = null;
		_sprCheck = null;
		base.OnDestroy();
	}

	public void SetData(string langName, bool bSelected)
	{			
		_uiLabel.text = langName;

		SetSelected(bSelected);
	}

	public void SetSelected(bool bSelected)
	{
		_sprCheck.SetActive(bSelected);
	}
}
