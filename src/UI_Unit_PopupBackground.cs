/*
 * Moves this background between the under-popup and over-popup roots to match the top popup. It
 * reparents only on a change and then tells NGUI, so widgets pick up the new parent.
 */
using UnityEngine;

public class UI_Unit_PopupBackground : CachingMonoBehaviour {
	[SerializeField] Transform _rootUnderPopup;
	[SerializeField] Transform _rootOverPopup;

	Transform _currParent;

	protected override void OnDestroy() {
		_rootUnderPopup = null;
		_rootOverPopup = null;
		_currParent = null;
		
		base.OnDestroy();
	}

	public void SetTopPopup(UnitPopupBase popup) {
		Transform parent = (popup.isOverPopup) ? _rootOverPopup : _rootUnderPopup;
		if (_currParent != parent) {
			_currParent = parent;
			SetParent(_currParent);
			NGUITools.MarkParentAsChanged(cachingGO);
		}
	}
}
