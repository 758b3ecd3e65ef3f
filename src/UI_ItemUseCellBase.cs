/*
 * Scroll cell base with a use action on the cell itself and an unuse action on Button_Unuse, each
 * telling a tap from a long press. A press schedules a check after _pressUseStartTime. A click
 * while that check is still pending cancels it and calls the action once with bJustClicked true,
 * while a check that fires with the press still held calls it with false.
 */
using UnityEngine;
using AssemblyCSharp;

public abstract class UI_ItemUseCellBase : UIScrollCell {
	[SerializeField] protected GameObject Button_Unuse;
	UIEventListener _eventUnuse;
	bool _bUnuseButtonPressed = false;
	protected bool _bUnuseButtonPressCanceledByDrag = false;

	// methods
	protected abstract bool doUseItem(bool bJustClicked);
	protected abstract bool doUnuseItem(bool bJustClicked);

	/// <summary>
	/// Read by subclasses to decide whether a finished use should repeat.
	/// </summary>
	public bool isPressUseOrUnuse { get {return isPressed || _bUnuseButtonPressed; } }

	// inspector config
	[SerializeField] private float _pressUseStartTime = 0.5f;	// longpress time

	//-------------------------------------------------------------------------------------
	protected override void onInit() {
		base.onInit ();

		_eventUnuse = Button_Unuse.GetComponent<UIEventListener>();
		if(_eventUnuse == null)
			_eventUnuse = Button_Unuse.AddComponent<UIEventListener>();
		
		_eventUnuse.onPress = onUnUsePressEvent;
		_eventUnuse.onDrag	= onUnUseDragEvent;
		_eventUnuse.onClick = onUnUseClickEvent;
	}

	protected override void OnDestroy() {
		Button_Unuse = null;
		_eventUnuse = null;

		base.OnDestroy();
	}

	protected override void onVisible() {
		base.onVisible();
		// Cells are reused, so press state is reset each time one becomes visible.
		_bUnuseButtonPressed		 = false;
		_bUnuseButtonPressCanceledByDrag = false;
	}
	
	//-------------------------------------------------------------------------------------
	// Use Button
	protected override void onPressed(bool bPressed, bool bCancelByDrag) {
		_bUnuseButtonPressed = false;		// use button

		if(bPressed) {
			Invoke("ivk_CheckPriodicUse", _pressUseStartTime);
		} else if(bCancelByDrag) {
			CancelInvoke("ivk_CheckPriodicUse");
		}
	}

	protected override void onClicked() {
		// Only a pending check counts as a tap; after a long press the check has already fired and
		// the click does nothing here.
		if(IsInvoking("ivk_CheckPriodicUse")) {
			CancelInvoke("ivk_CheckPriodicUse");

			if(doUseItem(true) == false) {
				CancelInvoke("ivk_CheckPriodicUse");	// FAIL
			}
		}
	}

	void ivk_CheckPriodicUse() {
		if(isPressed) {
			if(doUseItem(false) == false) {		// onPress -> than go next level
				CancelInvoke("ivk_CheckPriodicUse");	// FAIL
			}
		}
	}

	//-------------------------------------------------------------------------------------
	// Unuse Button
	void onUnUsePressEvent(GameObject go_notused, bool bPressed) {
		_bUnuseButtonPressed = bPressed;

		if(_bUnuseButtonPressed) {
			Invoke("ivk_CheckPriodicUnUse", _pressUseStartTime);
		} else if(_bUnuseButtonPressCanceledByDrag) {
			_bUnuseButtonPressCanceledByDrag = false;
			CancelInvoke("ivk_CheckPriodicUnUse");
		}
	}

	void onUnUseDragEvent(GameObject go_notused, Vector2 _delta) {
		if(_bUnuseButtonPressed) {
			_bUnuseButtonPressCanceledByDrag = true;
			onUnUsePressEvent(go_notused, false);
		} else {
			_bUnuseButtonPressCanceledByDrag = false;
		}
	}

	void onUnUseClickEvent(GameObject go_notused) {
		_bUnuseButtonPressed = false;

		if(IsInvoking("ivk_CheckPriodicUnUse")) {
			CancelInvoke("ivk_CheckPriodicUnUse");

			doUnuseItem(true);
		}
	}

	void ivk_CheckPriodicUnUse() {
		if(_bUnuseButtonPressed) {
			doUnuseItem(false);	// unused-button pressed
		}
	}
}
