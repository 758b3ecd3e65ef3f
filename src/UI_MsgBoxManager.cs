using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Opens the message boxes and toasts. It sits on the popup manager's object (UI_PopupManager.MSGBOX).
/// Each box type has its own UI_MsgBox, cloned from the message box prefab on first use; an open
/// call fills an SMSGBox record and hands it to that box, whose buttons then call back the given
/// delegates and close the box through CloseMsgBox. While a (non-toast) box is open, the manager
/// is on the popup call stack, so Escape closes the top box with its default choice.
/// </summary>
public class UI_MsgBoxManager : PopupBase
{
	public delegate void MSGBOX_EVENT();

	/// <summary>
	/// Box slots: each type is its own box object, so boxes of different types can be open together.
	/// </summary>
	public enum EBOX_TYPE
	{
		BOX = 0,
		BOX_2,
		NETWORK,
		TOAST,
		Toast_NonClose,
		// one-button boxes
		OK,
		OK_BUTTON,
		ONE_BUTTON,
		OneButton,
		// confirmation boxes
		OK_BUTTON_SHOP,
		OK_CANCEL,
		OKCANCEL,
		YES_NO,
		YESNO,
		YES_NO_BUTTON,
		BUY_YESNO,
		BOX_TWO_BUTTON,
		CONFIRM,
		PRODUCT,
		NORMAL,
	}

	/// <summary>
	/// Buttons of a box (UI_MsgBox.SetButton). Default is replaced by the box type's usual buttons.
	/// </summary>
	public enum EBUTTON_TYPE
	{
		NONE = 0,
		OK,
		YES_NO,
		CLICK,			// the whole box is the button
		TWOBUTTON,		// two buttons with the caller's labels
		Default,

		YES_NO_BUTTON = YES_NO,
		Type1_Yes_No = YES_NO,
		WITH_TIME_ONLY_OK = OK,
	}

	public enum EANIMATION_TYPE
	{
		NONE = 0,
		SCALE,
		ALPHA,
		POSITION,
	}

	public enum EMSG_TYPE
	{
		TITLE = 0,
		TEXT_CONTENT,
		TITLE_AND_TEXT,
	}

	/// <summary>
	/// Everything a UI_MsgBox needs to lay out, show and answer one message.
	/// </summary>
	public struct SMSGBox
	{
		public int iWidth;
		public int iHeight;
		public int iPosX;
		public int iPosY;
		public bool IsOnAlpha;				// dark background behind the box
		public float fAlphaValue;
		public EANIMATION_TYPE eAnimation_Type;
		public Vector3 vec_Ani_From;
		public Vector3 vec_Ani_To;
		public float fDuration;
		public EMSG_TYPE eMsg_Type;
		public string strContent;
		public string strTitle;
		public string strButtonLeft;		// string keys of the button labels
		public string strButtonRight;
		public EBOX_TYPE eBox_Type;
		public float fToastTime;			// seconds a toast stays before it fades out
		public EBUTTON_TYPE eButton_Type;
		public MSGBOX_EVENT delegate_RightEvent;	// OK / Yes / click
		public MSGBOX_EVENT delegate_LeftEvent;	// No / Cancel
	}

	private const string c_strMsgBoxPrefab = "Prefab/UI/Popup/UI_MsgBox";

	private const int c_iBoxWidth = 600;
	private const int c_iBoxHeight = 400;
	private const int c_iToastWidth = 600;
	private const int c_iToastHeight = 120;
	private const float c_fAlphaValue = 0.5f;
	private const float c_fDefaultToastTime = 1f;
	private const float c_fToastFadeTime = 0.2f;

	private Transform _trParent;
	private Dictionary<EBOX_TYPE, UI_MsgBox> _dicMsgBox = new Dictionary<EBOX_TYPE, UI_MsgBox>();
	private List<EBOX_TYPE> _lstOpenBox = new List<EBOX_TYPE>();		// open boxes, last opened last

	public void Init(Transform trParent)
	{
		_trParent = trParent;
	}

	protected override void OnDestroy()
	{
		_dicMsgBox.Clear();
		_lstOpenBox.Clear();
		_trParent = null;
		base.OnDestroy();
	}

	//------------------------------------------------------------------
	// Boxes

	/// <summary>
	/// A confirmation box with the box type's usual buttons: funcR for OK/Yes, funcL for No.
	/// </summary>
	public void OpenBoxMsg(EBOX_TYPE eBoxType, string strContentKey, MSGBOX_EVENT funcR, MSGBOX_EVENT funcL = null)
	{
		OpenBoxMsg(eBoxType, EBUTTON_TYPE.Default, strContentKey, funcR, funcL);
	}

	public void OpenBoxMsg(EBOX_TYPE eBoxType, EBUTTON_TYPE eButtonType, string strContentKey, MSGBOX_EVENT funcR, MSGBOX_EVENT funcL = null)
	{
		SMSGBox msgBox = makeBox(eBoxType, eButtonType, convString(strContentKey), true, c_fAlphaValue);
		msgBox.delegate_RightEvent = funcR;
		msgBox.delegate_LeftEvent = funcL;
		openMsgBox(msgBox);
	}

	/// <summary>
	/// A message with one OK button; func runs when it is pressed.
	/// </summary>
	public void OpenSimpleBoxMsg(EBOX_TYPE eBoxType, string strContentKey, MSGBOX_EVENT func = null)
	{
		SMSGBox msgBox = makeBox(eBoxType, EBUTTON_TYPE.OK, convString(strContentKey), true, c_fAlphaValue);
		msgBox.delegate_RightEvent = func;
		openMsgBox(msgBox);
	}

	public void OpenSimpleBoxMsgWithNoStringConv(EBOX_TYPE eBoxType, string strContent)
	{
		openMsgBox(makeBox(eBoxType, EBUTTON_TYPE.OK, strContent, true, c_fAlphaValue));
	}

	public void OpenSimpleBoxMsgWithNoStringConv(EBOX_TYPE eBoxType, StringBuilder sbContent)
	{
		OpenSimpleBoxMsgWithNoStringConv(eBoxType, sbContent.ToString());
	}

	/// <summary>
	/// A text box with the given buttons; funcR runs on OK/Yes. IsOnAlpha and fAlphaValue set the
	/// dark background behind it.
	/// </summary>
	public void OpenBoxMsgTextContent(EBUTTON_TYPE eButtonType, string strContentKey, MSGBOX_EVENT funcR = null, bool IsOnAlpha = true, float fAlphaValue = c_fAlphaValue)
	{
		OpenBoxMsgTextContentWithNoStringConv(eButtonType, convString(strContentKey), funcR, IsOnAlpha, fAlphaValue);
	}

	public void OpenBoxMsgTextContentWithNoStringConv(EBUTTON_TYPE eButtonType, string strContent, MSGBOX_EVENT funcR = null, bool IsOnAlpha = true, float fAlphaValue = c_fAlphaValue)
	{
		SMSGBox msgBox = makeBox(EBOX_TYPE.BOX, eButtonType, strContent, IsOnAlpha, fAlphaValue);
		msgBox.delegate_RightEvent = funcR;
		openMsgBox(msgBox);
	}

	public void OpenBoxMsgTextContentWithNoStringConv(EBUTTON_TYPE eButtonType, StringBuilder sbContent, MSGBOX_EVENT funcR = null, bool IsOnAlpha = true, float fAlphaValue = c_fAlphaValue)
	{
		OpenBoxMsgTextContentWithNoStringConv(eButtonType, sbContent.ToString(), funcR, IsOnAlpha, fAlphaValue);
	}

	/// <summary>
	/// A network box with two labelled buttons: funcL for the left one, funcR for the right one.
	/// </summary>
	public void OpenTwoButtonNetworkMsg(string strContentKey, string strButtonLeft, string strButtonRight, MSGBOX_EVENT funcL, MSGBOX_EVENT funcR)
	{
		SMSGBox msgBox = makeBox(EBOX_TYPE.NETWORK, EBUTTON_TYPE.TWOBUTTON, convString(strContentKey), true, c_fAlphaValue);
		msgBox.strButtonLeft = strButtonLeft;
		msgBox.strButtonRight = strButtonRight;
		msgBox.delegate_LeftEvent = funcL;
		msgBox.delegate_RightEvent = funcR;
		openMsgBox(msgBox);
	}

	public void OpenOneButtonNetworkMsg(string strContentKey, string strButton, MSGBOX_EVENT func)
	{
		SMSGBox msgBox = makeBox(EBOX_TYPE.NETWORK, EBUTTON_TYPE.OK, convString(strContentKey), true, c_fAlphaValue);
		msgBox.strButtonRight = strButton;
		msgBox.delegate_RightEvent = func;
		openMsgBox(msgBox);
	}

	/// <summary>
	/// Shows a log text (an exception report) as it is, with an OK button.
	/// </summary>
	public void OpenLogBoxMsg(string strLog)
	{
		openMsgBox(makeBox(EBOX_TYPE.BOX_2, EBUTTON_TYPE.OK, strLog, true, c_fAlphaValue));
	}

	//------------------------------------------------------------------
	// Toasts

	/// <summary>
	/// A short message that fades in, stays fToastTime seconds and fades out by itself. A toast has
	/// no button, so func is kept with it but never called by it.
	/// </summary>
	public void OpenToastMsg(string strContentKey, float fToastTime = c_fDefaultToastTime, MSGBOX_EVENT func = null)
	{
		openToast(convString(strContentKey), fToastTime, func);
	}

	/// <summary>
	/// The toast telling whether night notifications were turned on in the terms popup.
	/// </summary>
	public void OpenNotifyAlarmOnOffToastMsg_TermPop(bool bEnableNightPush, float fToastTime = c_fDefaultToastTime)
	{
		openToast(MonoSingleton<Info_Manager>.instance.String.GetNotifyAlarmOnOffString_TermPop(bEnableNightPush), fToastTime, null);
	}

	private void openToast(string strContent, float fToastTime, MSGBOX_EVENT func)
	{
		SMSGBox msgBox = new SMSGBox();
		msgBox.iWidth = c_iToastWidth;
		msgBox.iHeight = c_iToastHeight;
		msgBox.IsOnAlpha = false;
		msgBox.fAlphaValue = 0f;
		msgBox.eAnimation_Type = EANIMATION_TYPE.ALPHA;
		msgBox.vec_Ani_From = Vector3.zero;			// alpha 0 -> 1 (x only)
		msgBox.vec_Ani_To = Vector3.one;
		msgBox.fDuration = c_fToastFadeTime;
		msgBox.eMsg_Type = EMSG_TYPE.TEXT_CONTENT;
		msgBox.strContent = strContent;
		msgBox.strTitle = string.Empty;
		msgBox.eBox_Type = EBOX_TYPE.TOAST;
		msgBox.fToastTime = fToastTime;
		msgBox.eButton_Type = EBUTTON_TYPE.NONE;
		msgBox.delegate_RightEvent = func;
		openMsgBox(msgBox);
	}

	//------------------------------------------------------------------
	// Closing and state

	/// <summary>
	/// Hides the box of a type without running its button events.
	/// </summary>
	public void CloseMsgBox(EBOX_TYPE eBoxType)
	{
		UI_MsgBox box;
		if (_dicMsgBox.TryGetValue(eBoxType, out box) && box != null)
			box.DoCloseMsgBox();

		_lstOpenBox.Remove(eBoxType);
		removeFromCallStackIfNoBox();
	}

	public bool CheckSameTypeMsgActive(EBOX_TYPE eBoxType)
	{
		UI_MsgBox box;
		return _dicMsgBox.TryGetValue(eBoxType, out box) && box != null && box.IsActive();
	}

	public void CloseMsgBoxIfSameTypeMsgActive(EBOX_TYPE eBoxType)
	{
		if (CheckSameTypeMsgActive(eBoxType))
			CloseMsgBox(eBoxType);
	}

	/// <summary>
	/// Closes and removes every box (on a scene change); the next open clones them again.
	/// </summary>
	public void Clear_MsgBoxList()
	{
		foreach (UI_MsgBox box in _dicMsgBox.Values)
		{
			if (box != null)
				Destroy(box.gameObject);
		}
		_dicMsgBox.Clear();
		_lstOpenBox.Clear();
		removeFromCallStackIfNoBox();
	}

	/// <summary>
	/// True while a box other than a toast is open.
	/// </summary>
	public override bool CheckActive()
	{
		return getTopBox() != null;
	}

	/// <summary>
	/// Closing the manager from the popup stack (Escape) closes the last opened box with its
	/// default choice; with no box open, the manager leaves the stack.
	/// </summary>
	public override void ClosePopup()
	{
		UI_MsgBox box = getTopBox();
		if (box != null)
			box.CallCloseEvent();
		else
			base.ClosePopup();
	}

	//------------------------------------------------------------------

	private static string convString(string strKey)
	{
		return MonoSingleton<Info_Manager>.instance.String.GetString(strKey);
	}

	private SMSGBox makeBox(EBOX_TYPE eBoxType, EBUTTON_TYPE eButtonType, string strContent, bool IsOnAlpha, float fAlphaValue)
	{
		SMSGBox msgBox = new SMSGBox();
		msgBox.iWidth = c_iBoxWidth;
		msgBox.iHeight = c_iBoxHeight;
		msgBox.iPosX = 0;
		msgBox.iPosY = 0;
		msgBox.IsOnAlpha = IsOnAlpha;
		msgBox.fAlphaValue = fAlphaValue;
		msgBox.eAnimation_Type = EANIMATION_TYPE.NONE;
		msgBox.vec_Ani_From = Vector3.zero;
		msgBox.vec_Ani_To = Vector3.zero;
		msgBox.fDuration = 0.3f;
		msgBox.eMsg_Type = EMSG_TYPE.TEXT_CONTENT;
		msgBox.strContent = strContent;
		msgBox.strTitle = string.Empty;
		msgBox.eBox_Type = eBoxType;
		msgBox.fToastTime = 0f;
		msgBox.eButton_Type = (eButtonType == EBUTTON_TYPE.Default) ? getDefaultButton(eBoxType) : eButtonType;
		return msgBox;
	}

	private static EBUTTON_TYPE getDefaultButton(EBOX_TYPE eBoxType)
	{
		switch (eBoxType)
		{
		case EBOX_TYPE.TOAST:
			return EBUTTON_TYPE.NONE;
		case EBOX_TYPE.Toast_NonClose:
			return EBUTTON_TYPE.CLICK;
		case EBOX_TYPE.OK:
		case EBOX_TYPE.OK_BUTTON:
		case EBOX_TYPE.ONE_BUTTON:
		case EBOX_TYPE.OneButton:
			return EBUTTON_TYPE.OK;
		}
		// Every other box asks for a confirmation (OK_BUTTON_SHOP confirms a purchase).
		return EBUTTON_TYPE.YES_NO;
	}

	private void openMsgBox(SMSGBox msgBox)
	{
		UI_MsgBox box = getMsgBox(msgBox.eBox_Type);
		if (box == null)
			return;

		box.Init(msgBox, _trParent != null ? _trParent : cachingTR);

		if (msgBox.eBox_Type != EBOX_TYPE.TOAST)
		{
			_lstOpenBox.Remove(msgBox.eBox_Type);
			_lstOpenBox.Add(msgBox.eBox_Type);
			MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		}
	}

	private UI_MsgBox getMsgBox(EBOX_TYPE eBoxType)
	{
		UI_MsgBox box;
		if (_dicMsgBox.TryGetValue(eBoxType, out box) && box != null)
			return box;

		GameObject go = Instantiate(SR_Global.Resource_Load_Prefab(c_strMsgBoxPrefab, true, false)) as GameObject;
		box = (go != null) ? go.GetComponent<UI_MsgBox>() : null;
		if (box == null)
		{
			Debug.LogError(string.Format("UI_MsgBoxManager : no UI_MsgBox in {0}", c_strMsgBoxPrefab));
			if (go != null)
				Destroy(go);
			return null;
		}

		go.name = string.Format("UI_MsgBox_{0}", eBoxType);
		_dicMsgBox[eBoxType] = box;
		return box;
	}

	/// <summary>
	/// The last opened box that is still shown, toasts left out.
	/// </summary>
	private UI_MsgBox getTopBox()
	{
		for (int i = _lstOpenBox.Count - 1; i >= 0; i--)
		{
			UI_MsgBox box;
			if (_dicMsgBox.TryGetValue(_lstOpenBox[i], out box) && box != null && box.IsActive())
				return box;
			_lstOpenBox.RemoveAt(i);
		}
		return null;
	}

	private void removeFromCallStackIfNoBox()
	{
		if (getTopBox() != null)
			return;

		UI_PopupManager popupMgr = MonoSingleton<UI_PopupManager>.instance;
		if (popupMgr.ContainCallStack(this))
			popupMgr.RemoveCallStack(this);
	}
}
