/*
 * Shows tooltip text in a background sized to fit and registers itself on the popup manager's call
 * stack when opened. The optional close callback is stored at open time and run once from
 * ClosePopup, which clears it before the base close.
 */
using System;

using UnityEngine;

public class UIAdviceTooltip_Popup : PopupBase
{
	public delegate void delClose();

// Private Members
	private UISprite Sprite_Background;
	private UILabel Label_Text;
	private delClose delcloseAlpha;

// Awake Function
	void Awake()
	{
		Label_Text = transform.FindChild("Button_Popup/Label").GetComponent<UILabel>();
		Sprite_Background = transform.FindChild("Button_Popup/Background").GetComponent<UISprite>();

		// Starts hidden once its label and background are cached; the open methods activate it.
		gameObject.SetActive(false);
	}

	protected override void OnDestroy()
	{
		Sprite_Background = null;
		Label_Text = null;
		base.OnDestroy();
	}

// Member Functions
	public void OpenPopup(string text, Vector3 pos, delClose del = null)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

		transform.localPosition = pos;
		delcloseAlpha = del;

		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, text);

		// The label is read after SetLabel so its size reflects the new text. The background is at
		// least 450 by 180 and grows to the label's size plus 40 on any axis where the label is
		// larger, e.g. a 600 by 100 label gives 640 by 180.
		int iWidth = 450;
		int iHeight = 180;

		if(Label_Text.localSize.x > 450)
		{
			iWidth = (int)Label_Text.localSize.x + 40;
		}
		if(Label_Text.localSize.y > 180)
		{
			iHeight = (int)Label_Text.localSize.y + 40;
		}

		Sprite_Background.GetComponent<UIWidget>().SetDimensions(iWidth, iHeight);

		gameObject.SetActive(true);

		CheckSize();
	}
	public void OpenPopup_World(string text, Vector3 worldpos, Vector3 padding, delClose del = null)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

		// Places the popup at a world position, then shifts it by padding in local space.
		cachingTR.position = worldpos;
		cachingTR.localPosition += padding;
		
		delcloseAlpha = del;
		
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, text);
		
		int iWidth = 450;
		int iHeight = 180;
		
		if(Label_Text.localSize.x > 450)
		{
			iWidth = (int)Label_Text.localSize.x + 40;
		}
		if(Label_Text.localSize.y > 180)
		{
			iHeight = (int)Label_Text.localSize.y + 40;
		}
		
		Sprite_Background.GetComponent<UIWidget>().SetDimensions(iWidth, iHeight);
		
		cachingGO.SetActive(true);
		
		CheckSize();
	}

	public override void ClosePopup()
	{
		if(delcloseAlpha != null)
		{
			delcloseAlpha();
			delcloseAlpha = null;
		}

		base.ClosePopup();
	}

	/// <summary>
	/// A label wider than 1200 is fixed at 1200 and shrinks its content, and the background becomes
	/// 1240 wide. Otherwise the label resizes freely.
	/// </summary>
	void CheckSize()
	{
		if(Label_Text.width > 1200)
		{
			Label_Text.overflowMethod = UILabel.Overflow.ShrinkContent;
			Label_Text.SetDimensions(1200, Label_Text.height);
			Sprite_Background.GetComponent<UIWidget>().SetDimensions(1240, Sprite_Background.height);
		}
		else
		{
			Label_Text.overflowMethod = UILabel.Overflow.ResizeFreely;
		}
	}
}
