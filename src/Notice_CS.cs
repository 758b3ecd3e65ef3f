/*
 * Shows the chat info's current notice on a UI label, holds it for _showTime, fades it out over
 * _fadeOutTime and then looks for the next one. Awake registers the one instance in s_This, and
 * the static entry points do nothing while it is null. _isMsgDisplaying stops a new notice from
 * cutting into one already shown. Pausing cancels the pending fade and clears the label, and
 * resuming shows whatever notice is current.
 */
using System.Collections;

using UnityEngine;

public class Notice_CS : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel _uiLabel;

	private bool _isMsgDisplaying = false;
	private bool _isPausedShowMsg = false;

	[SerializeField]
	private float _showTime = 1.0f;
	[SerializeField]
	private float _fadeOutTime = 0.5f;

	/// <summary>
	/// Set only by Awake when a label is assigned, and cleared again in OnDestroy.
	/// </summary>
	private static Notice_CS	s_This	= null;

	public static void NotifyRecvNewNotice()
	{
		if ( s_This != null )
		{
			s_This.notifyRecvNewNotice();
		}
	}

	public static void PauseShowMessage()
	{
		if ( s_This != null )
		{
			s_This.pauseShowMsg();
		}
	}
	public static void ResumeShowMessage()
	{
		if ( s_This != null )
		{
			s_This.resumeShowMsg();
		}
	}

	private	void Awake()
	{
		if ( _uiLabel != null )
		{
			s_This	= this;

			if (displayMsgIfExist() == false)
			{
				_uiLabel.text = string.Empty;
			}
		}
		else
		{
			s_This	= null;
			_uiLabel = null;
			enabled = false;
		}
	}

	protected override void OnDestroy()
	{
		s_This = null;
		_uiLabel = null;

		base.OnDestroy();
	}
	
	private void OnDisable()
	{
		if ( s_This != null )
		{
			clearLabel();
		}
	}


	private void pauseShowMsg()
	{
		_isPausedShowMsg = true;

		if (_isMsgDisplaying == true)
		{
			// CancelInvoke drops a pending ivk_startFadeOut and StopAllCoroutines ends a running
			// fade, so neither can reach popMsg after a pause.
			CancelInvoke();
			StopAllCoroutines();
			clearLabel();
		}
	}
	private void resumeShowMsg()
	{
		_isPausedShowMsg = false;

		if (activeInHierarchy == true)
		{
			doDisplayNextMsg();
		}
	}



	private void notifyRecvNewNotice()
	{
		if (activeInHierarchy == false)
		{
			return;
		}

		// A notice that arrives during display waits; the end of the fade calls popMsg, which
		// picks it up.
		if (_isMsgDisplaying == false)
		{
			popMsg();
		}
	}
	private void popMsg()
	{
		if (_isPausedShowMsg == true)
		{
			return;
		}

		doDisplayNextMsg();
	}
	private void doDisplayNextMsg()
	{
		if (displayMsgIfExist() == false)
		{
			clearLabel();
		}
	}

	private bool displayMsgIfExist()
	{
		Info_Chat chatInfo = Info_Manager.instance.Chatting;
		if (chatInfo.NoticeMsgCount == 0)
			return false;

		setLabel(chatInfo.NoticeMsg);

		return true;
	}

	private void clearLabel()
	{
		_isMsgDisplaying = false;
		_uiLabel.text = string.Empty;
	}
	private void setLabel(string str)
	{
		_isMsgDisplaying = true;

		_uiLabel.text = str;
		Color color = _uiLabel.color;
		color.a = 1.0f;
		_uiLabel.color = color;

		// Invoke looks the method up by its string name, so renaming ivk_startFadeOut would
		// silently stop the fade from starting.
		Invoke("ivk_startFadeOut", _showTime);
	}

	private void ivk_startFadeOut()
	{
		if (activeInHierarchy == true)
			StartCoroutine(co_UpdateFadeOut());
		else
		{
			clearLabel();
		}
	}
	private IEnumerator co_UpdateFadeOut()
	{
		// With a fade time of zero or less there is no fade, and control goes straight to popMsg.
		if (_fadeOutTime > 0.0f)
		{
			Color color = _uiLabel.color;

			float deg90 = 90.0f * Mathf.Deg2Rad;
			// Alpha follows cos over a quarter turn: with _fadeOutTime 0.5, mag is π, and at 0.25
			// s alpha is cos(π/4) ≈ 0.71. Unscaled time keeps it running while timeScale is 0.
			float mag = deg90 / _fadeOutTime;
			float accumTime = 0.0f;
			do
			{
				color.a = Mathf.Cos(mag * accumTime);
				_uiLabel.color = color;

				yield return null;

				accumTime += Time.unscaledDeltaTime;
			}
			while (accumTime < _fadeOutTime);
		}
		
		popMsg();
	}
}
