using UnityEngine;

/// <summary>
/// Animates an integer from a start to a target value over _useItemTime seconds, using the
/// component's enabled flag as the playing state so Update runs only during play. Subclasses supply
/// the section bounds, redraw in doRefresh and advance sections in checkNextSection. When the
/// target is reached, the done callback decides whether to stop.
/// </summary>
public abstract class UI_ItemProgressiveUse : CachingMonoBehaviour {
	[SerializeField] private float _useItemTime = 0.2f;

	public bool isPlay { get { return this.enabled; } }

	public delegate bool FuncPlayDone();
	private FuncPlayDone _funcPlayDone;

	protected int _iCurrValue;
	private int _iDestValue;

	private float _fCurrValue;
	private float _incSpeed;
	protected abstract int iSectionStartValue {get;}
	protected abstract int iSectionEndValue {get;}

	protected abstract void doRefresh();
	protected abstract bool checkNextSection();

	//-------------------------------------------------------------------------------------
	void Awake() {
		Stop();
	}

	protected override void OnDestroy() {
		_funcPlayDone = null;

		base.OnDestroy();
	}

	protected void doPlay(int curr, int dest, FuncPlayDone funcPlayDone) {
		// Equal values leave the component untouched: nothing is enabled and no callback is
		// stored.
		if(curr == dest)
			return;

		_iCurrValue = curr;
		_iDestValue = dest;

		_funcPlayDone = funcPlayDone;

		_fCurrValue = _iCurrValue;
		// Signed rate per second, e.g. 100 to 300 over 0.2 s gives 1000, and 300 to 100 gives
		// -1000.
		_incSpeed = (_iDestValue - _iCurrValue) / _useItemTime;

		this.enabled = true;
	}

	public void Stop() {
		this.enabled = false;
	}

	protected virtual void onUpdate() {
	}

	void Update() {
		doRefresh();
		
		_fCurrValue += _incSpeed * RealTime.deltaTime;
		_iCurrValue = Mathf.RoundToInt(_fCurrValue);

		bool bIncreasingDone = false;
		if(_incSpeed > 0.0f) {
			if(_iCurrValue >= _iDestValue) {
				_iCurrValue = _iDestValue;
				_fCurrValue = _iDestValue;
				bIncreasingDone = true;
			} else {
				// checkNextSection must move the section bounds or return true, or this loop never
				// ends.
				while(_iCurrValue > iSectionEndValue) {
					bIncreasingDone = checkNextSection();
					if(bIncreasingDone)
						break;
				}
			}
		} else if(_incSpeed < 0.0f) {
			if(_iCurrValue <= _iDestValue) {
				_iCurrValue = _iDestValue;
				_fCurrValue = _iDestValue;
				bIncreasingDone = true;
			} else {
				while(_iCurrValue < iSectionStartValue) {
					bIncreasingDone = checkNextSection();
					if(bIncreasingDone)
						break;
				}
			}
		} else {
			bIncreasingDone = true;	// increase speed is ZERO
		}

		if(bIncreasingDone) {
			doRefresh();

			bool isStop = true;

			if(_funcPlayDone != null) {
				isStop = _funcPlayDone();
			}

			if(isStop) {
				Stop();
			}
		} else {
			onUpdate();
		}
	}
}
