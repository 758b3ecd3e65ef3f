/*
 * Gauge that forwards its own slider value to a linked UIGaugeDecEfx so the trailing bar follows
 * it, and fires the zero callback at once when its value reaches zero while the trailing bar
 * already reads zero.
 */
using UnityEngine;

public class UIGaugeDecEfxLinker : UIGaugeCtrl
{
	[SerializeField]
	protected UIGaugeDecEfx _hpBarDecEfx;

	protected UIGaugeDecEfx.OnDecToZeroDone	_funcDecToZeroDone;

	protected override void OnDestroy()
	{
		_funcDecToZeroDone = null;
		base.OnDestroy();
	}
	#region UIGauge override
	public override void SetValue(float value)
	{
		base.SetValue(value);
		if(value <= 0f && _hpBarDecEfx != null && _funcDecToZeroDone != null
			&& _hpBarDecEfx.GetCurrValue() <= 0f)
		{
			// 죽었을 때 즉시 강조창 꺼버리기
			_funcDecToZeroDone();
		}
	}
	#endregion
	
	public void OnChangeValue()
	{
		if(_hpBarDecEfx != null && _uiSlider != null)
			_hpBarDecEfx.OnChangeValue(_uiSlider.value, _funcDecToZeroDone);
	}

	public void OnHudMgrHide() {
		if(_hpBarDecEfx != null)
			_hpBarDecEfx.OnHudMgrHide();
	}
}
