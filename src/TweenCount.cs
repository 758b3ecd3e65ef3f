/*
 * An NGUI tweener that counts a number shown in a UILabel from `from` to `to`, with optional
 * thousands grouping and a format string. Targets passed to AddCount are queued. When a run
 * finishes, Reset starts the next run from the displayed value toward the next queued target. The
 * value property writes the label text and keeps the unformatted integer in nativeValue, so the
 * number can still be read back after formatting.
 */
using UnityEngine;
using System.Collections.Generic;

//--------------------------------------

[AddComponentMenu("NGUI/Tween/Count")]
public class TweenCount : UITweener
{
	public delegate void OnCompleteHandler ();
	//--------------------------------------
	public UILabel					uiText;
	public float					from;
	public float					to;
	public bool						bDotValue;
	public float					fixedValue;
	public string					format;
	//--------------------------------------
	private string					nativeValue;
	//--------------------------------------
	private bool					isFinish;
	private Queue<int>				scoreQueue = new Queue<int>();

	//--------------------------------------
	public event OnCompleteHandler OnCompleteEvent;

	public float value
	{
		get
		{
			// When grouping, a fixed value or a format is in use, the label text is not a plain
			// integer. nativeValue, stored by the setter, is parsed instead. Without a label the
			// value is 0.
			if (uiText != null)
			{
				if(bDotValue == true || fixedValue != 0f || string.IsNullOrEmpty(format) == false)
					return int.Parse(nativeValue);
				
				return int.Parse(uiText.text);
			}
			
			return 0f;
		}
		set
		{
			if (uiText != null)
			{
				// The cast truncates, so 12.7 is shown and stored as 12.
				nativeValue = ((int)value).ToString();

				string convertText = string.Empty;

				if(bDotValue == true)
					convertText = Util.ConvNumberToStringWithComma((int)value);	// 1,000,000 단위로 표시
				else
					convertText = ((int)value).ToString();
				
				if(string.IsNullOrEmpty(format) == false)
				{
					// A non-zero fixedValue is passed as argument {1} of the format, and the
					// converted number as {0}.
					if(fixedValue != 0f)
						uiText.text = string.Format(format, convertText, fixedValue);	// format{0} %{0}   -> convertText = 점수
					else
						uiText.text = string.Format(format, convertText);	// format{0} %{0}   -> convertText = 점수
				}
				else
				{
					uiText.text = convertText;
				}
			}
		}
	}
	
	public int	score
	{
		get { return (int)to; }
	}
	
	public void Init()
	{
		// Assigning 0 through the value setter also writes the label and nativeValue.
		from = to = value = 0f;
		isFinish = false;
		scoreQueue.Clear();
	}
	
	public override void Reset ()
	{
		// The next run starts from whatever number is currently displayed. With no queued target,
		// `to` equals that number, so the count holds still.
		from = value;
		if (scoreQueue.Count > 0)
		{
			to = scoreQueue.Dequeue();
			ResetToBeginning();
			enabled = true;
		}
		else
		{
			to = value;
		}
	}
	
	public void AddCount (int count)
	{
		scoreQueue.Enqueue(count);
		
		// isFinish stays false until the first run completes, so before that a count only waits in
		// the queue until a finishing run calls Reset.
		if (isFinish)
			Reset();
	}

	protected override void OnUpdate (float factor, bool isFinished)
	{
		// Linear blend: from 100 to 200 at factor 0.25 gives 125.
		value = from * (1f - factor) + to * factor;
		
		if (isFinished)
		{
			isFinish = isFinished;
			// Reset runs before the event, so the handler already sees the next target loaded.
			Reset();
			if (OnCompleteEvent != null) 
				OnCompleteEvent ();
		}
	}

	static public TweenCount Begin (GameObject go, float duration)
	{
		TweenCount comp = UITweener.Begin<TweenCount>(go, duration);
		
		// A zero or negative duration jumps straight to the end value and leaves the tweener
		// disabled.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
