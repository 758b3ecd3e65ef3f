/*
 * Animates a trailing gauge that lags behind a real value: when the value falls, the slider slides
 * down from its old reading toward the new target at _decTimeSpeed units per second, one step per
 * frame in a coroutine, then calls SetActive(false). OnChangeValue chooses between retargeting a
 * running slide, starting a new slide from the last target, or jumping straight to the new value.
 * _fromValue, _currValue and _toValue are shared by every path, and onDecDone is the common exit
 * that fires the stored callback when the target is zero or below.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class UIGaugeDecEfx : UIGaugeCtrl
{
	public delegate void OnDecToZeroDone();
	[SerializeField]
	float	_decTimeSpeed = 0.3f;

	float	_toValue;
	float	_fromValue;
	float	_currValue;
	OnDecToZeroDone	_funcOnDecToZeroDone;

	void Awake()
	{
		SetActive(false);	// 일단 숨기기
	}
	protected override void OnDestroy()
	{
		_funcOnDecToZeroDone = null;
		base.OnDestroy();
	}
	void OnEnable()
	{
		// On enable, a target still below the current reading keeps sliding, and a target of zero
		// or less is finished at once instead of animated.
		if(_toValue > 0f)
		{
			if(_toValue < _currValue)
				startDecUpdate();
		}
		else
			makeForceDecDone();
	}

	public float GetCurrValue() { return _currValue; }
	void makeForceDecDone()
	{
		_currValue = _toValue = 0f;
		onDecDone();
	}

	#region UIGauge overrided
	public override void SetColor(Color col)
	{
		base.SetColor(col);
		if(_uiSlider != null) _uiSlider.alpha = col.a;
	}
	#endregion
	
	public void OnChangeValue(float toValue, OnDecToZeroDone func)
	{
		_funcOnDecToZeroDone = func;
		
		if(_uiSlider == null)
		{
			// 슬라이더 없으면 그냥 적용
			this._toValue = toValue;
			onDecDone();
			return;
		}
		
		bool	bActive = IsActive();
		// Three cases: a target lower than the previous one (retarget or start a new slide), a
		// value lower than the running reading, or anything else, which jumps.
		if(toValue < _toValue)
		{
			// 기존 목표값보다 작아진 경우
			if(bActive)
				retargetValue(toValue);
			else
			{
				// 활성화 시도한 이후 비활성화되어있으면 그냥 목표치 초기화
				SetActive(true);
				if(activeInHierarchy)
				{
					setTargetValue(toValue);
					startDecUpdate();
				}
				else
					SetActive(false);
			}
		}
		else if(toValue < _currValue && bActive)
		{
			// 지금보다 작아진 경우면 그 차이를 줄이도록 갱신 다시 시작
			retargetValue(toValue);
		}
		else
		{
			// 현재값보다 크면 바로 적용. 꺼질 때 보여질 값도 바뀌지 않도록 초기화
			_toValue = _fromValue = _currValue = toValue;
			if(bActive)
				onDecDone();
		}
	}
	void retargetValue(float toValue)
	{
		calcCurrValue();
		setTargetValue(_currValue, toValue);
		startDecUpdate();
	}
	void setTargetValue(float toValue)
	{
		setTargetValue(_toValue, toValue);
		// From an idle state the slide starts at the previous target, the value the bar last
		// showed.
		_currValue = _fromValue;
	}

	void setTargetValue(float fromValue, float toValue)
	{
		_fromValue = fromValue;
		_toValue = toValue;
	}
	void startDecUpdate()
	{
		StopAllCoroutines();
		StartCoroutine(co_DecUpdate());
	}

	void calcCurrValue()
	{
		// Gaps under 0.01 snap to the target; otherwise the value steps down by speed times frame
		// time, never past the target. E.g. speed 0.3 and 0.1 s frames move 0.03 per frame, so 1.0
		// to 0.4 takes 20 frames.
		if(_currValue - _toValue < 0.01f) _currValue = _toValue;
		else _currValue = Mathf.Max(_toValue, _currValue - (_decTimeSpeed * TimeUtil.deltaTime));		
	}

	IEnumerator co_DecUpdate()
	{
		do
		{
			_uiSlider.value = _currValue;
			yield return null;
			calcCurrValue();
		} while(_currValue > _toValue);
		
		_uiSlider.value = _toValue;
		onDecDone();
	}
	
	void onDecDone()
	{
		if(_funcOnDecToZeroDone != null)
		{
			// The callback runs only for a target of zero or below but is dropped either way, so
			// each one is used at most once.
			if(_toValue <= 0f)
				_funcOnDecToZeroDone();
		
			_funcOnDecToZeroDone = null;
		}
		
		SetActive(false);	// 일단 숨기기
	}
	public void OnHudMgrHide() {
		if(_toValue <= 0f)
			makeForceDecDone();
	}
}
