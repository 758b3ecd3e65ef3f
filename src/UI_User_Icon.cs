/*
 * One clickable character icon slot. SetIconInfo stores the PID, ownership and type, and draws the
 * icon in full color if owned or in gray if not. Clicking an owned icon sends a character icon
 * change request with the type as a byte.
 */
using UnityEngine;
using SRNet;

public class UI_User_Icon : MonoBehaviour
{
	private const byte ICON_CHANGE_CHAR	= 0;

	[SerializeField] private UITexture Tex_Icon			;

	private UITextureColorScaled colorScale = null;


	private int  _iIconPID;
	private bool _bHaveIcon;

	private ECHAR_ICON_TYPE _eIconType;
	//----------------------

	void OnDestroy()
	{
		Tex_Icon = null;
	}

	public void SetIconInfo(int iPID, bool bHaveIcon, ECHAR_ICON_TYPE icontype)
	{
		// The color wrapper is created once and reused by later SetIconInfo calls.
		if(colorScale == null)
		{
			colorScale = new UITextureColorScaled(Tex_Icon);
		}

		_iIconPID	= iPID;
		_bHaveIcon	= bHaveIcon;
		_eIconType = icontype;
	//--------
		colorScale.SetCharIcon(iPID);

		if(_bHaveIcon)
			colorScale.SetPureColored();
		else
			colorScale.SetGrayColored();
	}

	public void OnClickIcon()
	{
		if(_bHaveIcon == false )
			return ;
		Singleton<NetManager_GS>.instance.Send_Req_Icon_Change(ICON_CHANGE_CHAR, (byte)_eIconType, _iIconPID);
	}
}
