/*
 * Shows one mail's details. OpenMailContent activates the view, keeps the mail's UID and fills the
 * sender, title, body and time labels. It also picks the receive-button text and reward-list
 * visibility from the mail type. OnClickItemRecv later sends a take request for the stored UID, so
 * it relies on OpenMailContent having run first.
 */
using System;

using UnityEngine;
using AssetBundles;
using SERVICE.TID;
using SRNet;

public class UI_Mail_Content : CachingMonoBehaviour 
{

///////////////////////////////////////////////////////////////////////////////////////////////////
// protected - [UnityEngine] 

	[SerializeField]
	private UILabel Label_Sender;

	[SerializeField]
	private UILabel Label_Title;

	[SerializeField]
	private UILabel Label_Time;

	[SerializeField]
	private UILabel Label_Mail;

	[SerializeField]
	private UILabel Label_ButtonRecv;

	[SerializeField]
	private UI_Mail_RewardItemList _uiRewardItemList;



///////////////////////////////////////////////////////////////////////////////////////////////////
// private - [int] 
	private long _nMail_UID;



///////////////////////////////////////////////////////////////////////////////////////////////////
// public - [bool] 
	public bool m_activeSelf { get { return activeSelf; } }



////////////////////////////////////////////////////////////////////////////////////////////
#region [UnityEngine]
	
	protected override void OnDestroy()
	{
		Label_Sender = null;
		Label_Title = null;
		Label_Time = null;
		Label_Mail = null;
		Label_ButtonRecv = null;
		_uiRewardItemList = null;
		
		base.OnDestroy();
	}
	
#endregion ============================================================================= [UnityEngine]

////////////////////////////////////////////////////////////////////////////////////////////
#region [public (bool)] 

	public void OpenMailContent(ref SRNet.SMail mailData)
	{
		SetActive(true);

		// The UID is the only mail data kept after this call; OnClickItemRecv sends it back to the
		// server.
		_nMail_UID = mailData.lMail_UID;

		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Sender, mailData.strSenderName);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, mailData.strTitle);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Mail, mailData.strText);

		UI_Mail.SetLabelDate(Label_Time, mailData.lSec);


		// Reward Item
		if(mailData.byMailType == 0)
		{
			// Mail type 0 has no rewards, so the list is hidden and the button uses key "Mail5";
			// every other type shows the attached items and uses "Mail4".
			_uiRewardItemList.SetActive(false);

			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_ButtonRecv, "Mail5");			
		}
		else
		{
			_uiRewardItemList.SetActive(true);

			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_ButtonRecv, "Mail4");	

			if(_uiRewardItemList != null)
				_uiRewardItemList.SetRewardItem(mailData.lstAppendItem);
		}
	}

	public void CloseMailContent()
	{
		SetActive(false);
	}	

	public void OnClickItemRecv()
	{
		// Sends the UID saved by the last OpenMailContent; before any open, the field still holds
		// its default of zero.
		NetManager_GS.instance.Send_Req_Mail_Take(_nMail_UID);
	}
#endregion ============================================================================= [public (bool)]
}
