/*
 * Mail panel that joins the mail list and the mail content view. Opening the panel sends a
 * mail-list request, activation opens the list, and the close event closes it. Server replies and
 * paging requests are forwarded to the list, and the escape key closes an open content view before
 * falling back to the panel's own escape handling.
 */
using UnityEngine;
using AssetBundles;
using SERVICE.TID;
using SRNet;

public class UI_Mail_Panel : PanelBase
{

///////////////////////////////////////////////////////////////////////////////////////////////////
// protected - [UnityEngine] 

	[SerializeField]
	private UI_Mail_List _uiMailList;

	[SerializeField]
	private UI_Mail_Content _uiMainContent;



////////////////////////////////////////////////////////////////////////////////////////////
#region [UnityEngine]


	protected override void Awake()
	{
		// The content view starts hidden, so the panel shows only the list until a mail is opened.
		base.Awake();
		if(_uiMainContent != null)
			_uiMainContent.SetActive(false);
	}

	protected override void OnDestroy()
	{
		_uiMailList = null;
		_uiMainContent = null;
		
		base.OnDestroy();
	}

#endregion ============================================================================= [UnityEngine]



////////////////////////////////////////////////////////////////////////////////////////////
#region [override (void)]

	public override void OpenPanel (bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);

		//패킷 보내기
		MonoSingleton<Info_Manager>.instance.Mail.Send_Req_MailList(Info_Mail.ESEND_MAIL_PACKET_TYPE.EOPEN_MAIL_PANEL, 0);
	}


	protected override void ActiveEvent ()
	{
		// Loads the list from mail data already held by Info_Manager; Recv_Rpy_MailList refreshes
		// it when the server reply is forwarded here.
		if(_uiMailList != null)
			_uiMailList.OpenList();
		
		base.ActiveEvent();
	}


	public void RefreshPanel()
	{
		if(_uiMailList != null)
			_uiMailList.RefreshList();
	}

	public void OpenMailContent(ref SRNet.SMail mailData)
	{
		if(_uiMainContent != null)
			_uiMainContent.OpenMailContent( ref mailData);
	}


	public void CloseMailContent()
	{
		if(_uiMainContent != null)
			_uiMainContent.CloseMailContent();
	}


	public void GetNextPageData()
	{
		if(_uiMailList != null)
			_uiMailList.GetNextPageData();
	}



	protected override void CloseEvent ()
	{
		if(_uiMailList != null)
			_uiMailList.CloseList();
	}
	
	public override void ESCCloseEvent()
	{
		// Escape first closes the mail content if it is open; only when the content is hidden does
		// the panel's default escape handling run.
		if(_uiMainContent.m_activeSelf)
		{
			_uiMainContent.CloseMailContent();
		}
		else
			base.ESCCloseEvent();
	}
	
#endregion ============================================================================= [override (void)]


////////////////////////////////////////////////////////////////////////////////////////////
#region [recv]

	public void Recv_Rpy_MailList()
	{
		if(_uiMailList != null)
			_uiMailList.Recv_Rpy_MailList();
	}

	public void Recv_Rpy_Mail_Take(long lMail_UID)
	{
		// After a mail is taken, the list drops it and the content view closes, returning the user
		// to the list.
		if(_uiMailList != null)
			_uiMailList.Recv_Rpy_Mail_Take(lMail_UID);
		
		CloseMailContent();
	}
#endregion ============================================================================= [recv]
}
