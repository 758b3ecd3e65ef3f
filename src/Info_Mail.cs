using UnityEngine;
using System.Collections.Generic;
using System;
using SRNet;

public class Info_Mail : InfoType
{
    /// <summary>
    /// 메일 보상 타입
    /// </summary>
    public enum EMAILTYPE : byte
    {
        NOTICE						= 0,
        REWARD						= 1,
    };

    /// <summary>
    /// 메일 서버에 요청 타입
    /// </summary>
    public enum ESEND_MAIL_PACKET_TYPE : byte
    {
        EOPEN_MAIL_PANEL			= 0,    // 메일 패널 오픈
        EGET_MAIL_PAGE				= 1,    // 메일 페이지
    };
    /// <summary>
    /// 페이지값이 변경됨을 알림
    /// </summary>
    private bool bNeedDataRefresh = false;

    // 최대 페이지
    private Int32	iMaxPage = 0;

    /// <summary>
    /// Only the latest request type is kept, so overlapping requests route every reply according to
    /// the last one sent.
    /// </summary>
    private ESEND_MAIL_PACKET_TYPE m_sendType;
    /// <summary>
    /// Mail lists keyed by zero-based page number, filled from server replies.
    /// </summary>
    private Dictionary<int, List<SMail>>	DicMailData = new Dictionary<int, List<SMail>>();
    /// <summary>
    /// UID of the placeholder "more" entry appended to the displayed list; never stored in a page.
    /// </summary>
    public const Int32 MORE_MAIL_UID = -1;

    public int m_MaxPage
    {
        get { return iMaxPage; }
        set { iMaxPage = value; }
    }


    public override void	Data_Init()
    {
    }
    public override void	Data_Release()
    {
        Util.DicDeleteAllToKeyIntList<SMail>(DicMailData, true);    // 메일 정보 INIT
    }
    /// <summary>
    /// 메일 페이지 저장
    /// </summary>
    /// <param name="iPage"> 0 페이지 </param>
    /// <param name="lstMail"> 멜 리스트 </param>
    public void	SetMailPage(int iPage, List<SMail> lstMail)
    {
        if (DicMailData.ContainsKey(iPage))
        {
            DicMailData[iPage] = lstMail;
        }
        else
        {
            DicMailData.Add(iPage, lstMail);
        }
    }
    /// <summary>
    /// 메일 페이지 확인
    /// </summary>
    /// <param name="iPage"> 0 페이지 </param>
    /// <returns></returns>
    public bool CheckMailPage(int iPage)
    {
        bool bResult = DicMailData.ContainsKey(iPage);
        if (! bResult )
        {
            Send_Req_MailList(ESEND_MAIL_PACKET_TYPE.EGET_MAIL_PAGE, iPage);
        }
        return bResult;
    }
    /// <summary>
    /// 메일 삭제
    /// </summary>
    /// <param name="lUID"> 메일 UID </param>
    public void RemoveMail(Int64 lUID)
    {
        // Scans every page, removing the first match in each.
        foreach (var pair in DicMailData)
        {
            int index = pair.Value.FindIndex(item => item.lMail_UID == lUID);
            if (index != -1)
            {
                pair.Value.RemoveAt(index);
            }
        }
    }

    public bool ContainMail(Int64 lUID)
    {
        foreach (var pair in DicMailData)
        {
            int index = pair.Value.FindIndex(item => item.lMail_UID == lUID);
            if(index != -1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 메일 UI에서 리스트 반환
    /// </summary>
    /// <param name="iPage"> 0 페이지 </param>
    /// <param name="lstMail"> 기존 메일 리스트 </param>
    /// <returns></returns>
    public List<SMail> GetMailPage(int iPage, List<SMail> lstMail)
    {
        var lstResult = new List<SMail>();
        foreach(var item in DicMailData[iPage])
        {
            lstResult.Add(item);
        }
        if (lstMail == null || lstMail.Count == 0)
        {
            // A new list is made for a null or empty argument, so callers must use the returned
            // list.
            lstMail = new List<SMail>();
        }
        else
        {
            lstMail.RemoveAll(item => item.lMail_UID == MORE_MAIL_UID);
        }
        lstMail.AddRange(lstResult);
        lstMail.Sort(delegate (SMail front, SMail back)
        {
            if (front.lSec > back.lSec)
                return -1;
            if (front.lSec < back.lSec)
                return 1;

            if (front.lMail_UID > back.lMail_UID) // uid가 클수록 최근임
                return -1;
            if (front.lMail_UID < back.lMail_UID)
                return 1;

            return 0;
        });

		// 최대 페이지가 아닐경우, 더보기가 있어야 함.
		if (iPage + 1 < iMaxPage)
		{
			lstMail.Add(new SMail { lMail_UID = Info_Mail.MORE_MAIL_UID });
		}
		return lstMail;
    }

    /// <summary>
    /// 메일 대용량에서 데이타를 찾지만 반드시 PAGE정보가 필요합니다.
    /// </summary>
    /// <param name="iPage"> 0 페이지 </param>
    /// <param name="uid"> 유일키 </param>
    /// <returns></returns>
    public SMail FindMail(int iPage, Int64 uid)
    {
        var result = new SMail();
        result.lMail_UID = 0;
        if (DicMailData.ContainsKey(iPage))
        {
            var mailPageList = DicMailData[iPage];
            for (int i= 0; i < mailPageList.Count; ++i )
            {
                if((mailPageList[i].lMail_UID == uid))
                {
                    result = mailPageList[i];
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 메일 요청
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="iPage"> 요청할 페이지 </param>
    public void Send_Req_MailList(ESEND_MAIL_PACKET_TYPE _type, Int32 iPage = 0)
    {
        m_sendType = _type;
        Singleton<NetManager_GS>.instance.Send_Req_MailList(iPage);
    }

    public void Recv_Rpy_MailList(Rpy_MailList rpy)
    {
        // The max page and the page data are stored before the UI is notified, so the handlers see
        // the new data.
        m_MaxPage = rpy.iMaxPage;
        SetMailPage(rpy.iPage, rpy.lstMail);
        switch (m_sendType)
        {
        case ESEND_MAIL_PACKET_TYPE.EGET_MAIL_PAGE:
            MonoSingleton<PanelManager>.instance.Mail.Recv_Rpy_MailList();
            break;
        case ESEND_MAIL_PACKET_TYPE.EOPEN_MAIL_PANEL:
            MonoSingleton<PanelManager>.instance.SetPanelActive(PanelManager.EPANEL.MAIL, true);
            break;
        default:
            break;
        }
    }
};
