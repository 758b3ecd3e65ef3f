/*
 * One cell of the mail scroll, showing either a mail row with icon, title, sender and date, or a
 * load-more button. Clicking requests the next page for the load-more cell and opens the stored
 * mail otherwise.
 */
using System;
using UnityEngine;

public class UI_Mail : UIScrollCell
{
	[SerializeField]
	private GameObject _goMoreMail;

	[SerializeField]
	private GameObject _goMail;

	[SerializeField]
	private UISprite Sprite_MailIcon;

	[SerializeField]
	private UILabel Label_Sender;

	[SerializeField]
	private UILabel Label_MailName;

	[SerializeField]
	private UILabel Label_Date;

	private bool _isMoreMailButtonState;

	private SRNet.SMail _sMail;

	protected override void OnDestroy()
	{
		_goMoreMail = null;
		_goMail = null;
		Label_Sender = null;
		Label_MailName = null;
		Label_Date = null;
		base.OnDestroy();
	}

	public void Init(SRNet.SMail _mailData)
	{
		// A mail UID of -1 marks the load-more entry, and that entry's other fields still go
		// through the labels below.
		_isMoreMailButtonState = (_mailData.lMail_UID == -1);
		_goMoreMail.SetActive(_isMoreMailButtonState);
		_goMail.SetActive(!_isMoreMailButtonState);
		_sMail = _mailData;
		// Mail type 0 gets the image_mail_gm sprite, and every other type gets the regular mail
		// sprite.
		Sprite_MailIcon.spriteName = ((_sMail.byMailType == 0) ? "image_mail_gm" : "image_mail_mail");
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MailName, _sMail.strTitle);
		SetLabelDate(Label_Date, _sMail.lSec);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Sender, _sMail.strSenderName);
	}

	public static void SetLabelDate(UILabel uiLabel, long lSec)
	{
		long diffHoursFromCurrTime = TimeManager.GetDiffHoursFromCurrTime(lSec);
		// Mail less than one hour old shows the Info18 string. Older mail shows its date in
		// year-month-day form.
		if (diffHoursFromCurrTime < 1)
		{
			uiLabel.text = MonoSingleton<Info_Manager>.instance.String.GetString("Info18");
		}
		else
		{
			DateTime dateTime = TimeManager.UNIXtoDateTime(lSec);
			uiLabel.text = dateTime.ToString("yyyy-MM-dd");
		}
	}

	private void OnClick()
	{
		if (_isMoreMailButtonState)
		{
			MonoSingleton<PanelManager>.instance.Mail.GetNextPageData();
			return;
		}
		// Opening is skipped when the mail is no longer in the mail info manager.
		if (!MonoSingleton<Info_Manager>.instance.Mail.ContainMail(_sMail.lMail_UID))
		{
			return;
		}
		MonoSingleton<PanelManager>.instance.Mail.OpenMailContent(ref _sMail);
	}
}
