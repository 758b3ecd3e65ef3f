/*
 * A quit confirmation popup: OK calls GameManager.AppQuit, Cancel closes it, and Open shows it or,
 * when it is already open, either toggles it closed or pushes it on the popup call stack again.
 */
using UnityEngine;

public class UI_GameQuit_Popup : PopupBase
{
	public override void ClosePopup()
	{
		base.ClosePopup();
	}

	public void Open(bool bToggle)
	{
		if (this.activeSelf)
		{
			if (bToggle)
			{
				ClosePopup();
			}
			else
			{
				UI_PopupManager.instance.PushCallStack(this);
			}
		}
		else
		{
			UI_PopupManager.instance.PushCallStack(this);
			SetActive(true);
		}
	}

	// 끝
	void quitGame()
	{
		GameManager.AppQuit(false);
	}


	//----------------------------------------------
	// 기타 이벤트
	//----------------------------------------------

	public void OnClickMoreGame()
	{
		GameManager.OpenMoreGame();
	}

	public void OnClickOK()
	{
		quitGame();
	}

	public void OnClickCancel()
	{
		ClosePopup();
	}
}
