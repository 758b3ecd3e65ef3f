/*
 * Shows help for a panel. OpenHelp pushes the popup and fills the character image and texts only
 * when help data exists for that panel. Tapping the character scales the help box forward and
 * schedules a rewind five seconds later. Taps are ignored while the tween is enabled or any invoke
 * is pending.
 */
using UnityEngine;

public class UI_Help_Popup : PopupBase
{
	[SerializeField] private Transform		helpBoxTR = null;
	[SerializeField] private GameObject		helpBoxGO = null;
	[SerializeField] private UIScrollView	textScroll = null;
	[SerializeField] private UILabel		Label_HelpText = null;
	[SerializeField] private UILabel		Label_TipText = null;
	[SerializeField] private TweenScale		helpBoxTW = null;
	[SerializeField] private Color			titleColor;
	[SerializeField] private Color			contentsColor;

	[SerializeField] private UITexture		tex_charImage = null;

	void Awake()
	{
		this.SetActive( false );
	}

	protected override void OnDestroy()
	{
		this.helpBoxTR			= null;
		this.helpBoxGO			= null;
		this.textScroll			= null;
		this.Label_HelpText		= null;
		this.Label_TipText		= null;
		this.helpBoxTW			= null;
		this.tex_charImage		= null;

		base.OnDestroy();
	}
	
	public override void ClosePopup()
	{
		base.ClosePopup();
	}

	public override void SetActive(bool bActive)
	{
		base.SetActive(bActive);
	}

	/// <summary>
	/// Resets scroll, tween and box scale, and cancels any pending rewind so a reopened popup does
	/// not inherit an old one.
	/// </summary>
	private void InitState()
	{
		this.textScroll.ResetPosition();
		this.helpBoxTW.ResetToBeginning();
		this.helpBoxTR.localScale = helpBoxTW.from;
		this.helpBoxTW.enabled = false;

		CancelInvoke("PlayRewind");
	}

	public void OpenHelp(PanelManager.EPANEL panel)
	{
		Info_Help.Help_MasterData helpData = null;
		if (MonoSingleton<Info_Manager>.instance.Help.TryGetHelpData(panel, out helpData))
		{
			MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
			helpData.SetHelpCharImage(this.tex_charImage);
			this.SetActive(true);
			InitState();
			this.Label_HelpText.text = helpData.GetHelpText(titleColor, contentsColor);
			this.Label_TipText.text = helpData.GetTipText();
		}
	}

	public void OnClickChar()
	{
		// Blocks repeat taps until the five-second rewind has run.
		if(this.helpBoxTW.enabled == true || IsInvoking() == true)
			return;

		this.helpBoxTW.PlayForward();
		Invoke("PlayRewind", 5f);
	}

	private void PlayRewind()
	{
		// Plays back to the start scale, then resets the tween.
		this.helpBoxTW.PlayReverse();
		this.helpBoxTW.ResetToBeginning();
	}
}
