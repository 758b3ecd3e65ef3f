/*
 * Shows the time limit as minutes and seconds. SetLimitTime shows the time with the dim ready
 * tint, PlayStart switches to the normal color, and RefreshLimitTime updates the text and turns it
 * red when bHurryUp is set. Once red, the label stays red, because a refresh without the flag
 * never restores the color.
 */
using System;
using UnityEngine;

public class UI_InGameUI_LimitTime : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel _timeLabel;
	[SerializeField]
	private GameObject _goBackImage;
	[SerializeField]
	private float _atMatchModePosY;
	[SerializeField]
	private Color _colorReady = new Color(1f, 1f, 1f, 0.5f);
	[SerializeField]
	private Color _colorNormal = Color.white;
	[SerializeField]
	private Color _colorHurryUp = Color.red;
	public UI_InGameUI_LimitTime()
	{
	}
	protected override void OnDestroy()
	{
		this._timeLabel = null;
		this._goBackImage = null;
		base.OnDestroy();
	}
	public void InitPos(bool bMatchMode)
	{
		Transform transform = this._goBackImage.transform;
		Vector3 localPosition = transform.localPosition;
		// Outside match mode, the back image sits at y 0.
		localPosition.y = ((!bMatchMode) ? 0f : this._atMatchModePosY);
		transform.localPosition = localPosition;
	}
	/// <summary>
	/// Later updates go to the given label, and this component's own object is hidden; a null label
	/// changes nothing.
	/// </summary>
	public void ReplaceLimitTimeLabel(UILabel label)
	{
		if (label != null)
		{
			this.SetActive(false);
			this._timeLabel = label;
		}
	}
	public void SetLimitTime(int nTime)
	{
		this._timeLabel.text = UI_InGameUI_LimitTime.GetTimeAsText(nTime);
		this._timeLabel.color = this._colorReady;
	}
	public void PlayStart()
	{
		this._timeLabel.color = this._colorNormal;
	}
	public void RefreshLimitTime(int nTime, bool bHurryUp)
	{
		this._timeLabel.text = UI_InGameUI_LimitTime.GetTimeAsText(nTime);
		if (bHurryUp)
		{
			this._timeLabel.color = this._colorHurryUp;
		}
	}
	public static string GetTimeAsText(int timeVal)
	{
		// For example, 125 gives 2 and 5, shown as "2:05": seconds are padded to two digits,
		// minutes are not.
		int num = timeVal / 60;
		int num2 = Convert.ToInt32(timeVal % 60);
		return string.Format("{0}:{1:D2}", num, num2);
	}
}
