using UnityEngine;

/// <summary>
/// A gauge drawn by a slider: SetValue moves the slider, SetColor tints its foreground.
/// </summary>
public class UIGaugeCtrl : CachingMonoBehaviour
{
	[SerializeField] protected UISlider _uiSlider;

	protected override void OnDestroy()
	{
		_uiSlider = null;
		base.OnDestroy();
	}

	public virtual void SetValue(float value)
	{
		if (_uiSlider != null)
			_uiSlider.value = value;
	}

	public virtual void SetColor(Color col)
	{
		if (_uiSlider != null && _uiSlider.foregroundWidget != null)
			_uiSlider.foregroundWidget.color = col;
	}
}
