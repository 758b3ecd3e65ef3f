/*
 * Holds the channel list from the channel-server login reply and the selected channel. On
 * selection, the channel's load-balance address and port are pushed into the SRNet address
 * singleton.
 */
using System.Collections.Generic;

using UnityEngine;

using SRNet;

public class Info_Channel : InfoType
{
    public enum EUSE_STATE : byte
    {
        CLOSE = 0, // 에러! Login 화면 안돌아감
        OPEN = 1, // Normal
        INSPECT = 2, // 점검중
        END = 3, // 오류
    }

    private ChannelInfo _currChannelInfo;

    /// <summary>
    /// Replaced on each login reply and null after Data_Release, so FindChannelInfo needs Data_Init
    /// or a login reply first.
    /// </summary>
    public List<ChannelInfo> lst_ChannelInfo { get; private set; }
    public int iChannelGroupNo { get; private set; }

    public Info_Channel() { }

    public override void Data_Init()
    {
        base.Data_Init();

        lst_ChannelInfo = new List<ChannelInfo>(); 
        _currChannelInfo = new ChannelInfo();
        iChannelGroupNo = 0;
    }

    public override void Data_Release()
    {
        Util.ListDeleteAll<ChannelInfo>( lst_ChannelInfo );

        lst_ChannelInfo = null;
        _currChannelInfo = null;
    }

    public void Recv_Rpy_CHS_Login(List< Info_Channel.ChannelInfo > lstServerState)
    {
        // The incoming list is copied. The first channel becomes current, or an empty ChannelInfo
        // when the list is empty.
        lst_ChannelInfo = new List< Info_Channel.ChannelInfo >( lstServerState );
        
        SetCurrChannel( (lst_ChannelInfo.Count > 0) ? lst_ChannelInfo[0] : (new Info_Channel.ChannelInfo()) );
    }

    public class ChannelInfo
    {
        public int iGroupNo;
        public string szGroupName;
        public string szLSIP;
        public short wPort;
        public byte byState;
        public byte byUse;

        public ChannelInfo()
        {
            iGroupNo = 0;
            szGroupName = string.Empty;
            szLSIP = string.Empty;
            wPort = 0;
            byState = 0;
            byUse = 0;
        }
    }

    public void SetCurrChannel(ChannelInfo chnInfo)
    {
        _currChannelInfo = chnInfo;
        iChannelGroupNo = _currChannelInfo.iGroupNo;

        // Selecting a channel also overwrites the load-balance address and port held in DefAddr.
        Singleton<SRNet.DefAddr>.instance.NET_LOADBALANCE_SERVER_ADDR = _currChannelInfo.szLSIP;
        Singleton<SRNet.DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT = _currChannelInfo.wPort;

        Debug.LogFormat("IP : {0}", _currChannelInfo.szLSIP);
        Debug.LogFormat("Port : {0}", _currChannelInfo.wPort);
    }

    public ChannelInfo GetCurrChannel()
    {
        return _currChannelInfo;
    }

    public ChannelInfo FindChannelInfo(int iGroupNo, string strName )
    {
        // The first channel matching both name and group number wins; no match returns a new empty
        // ChannelInfo rather than null.
        ChannelInfo channelInfo = null;
        (lst_ChannelInfo).ForEach(chnInfo => {
            if( channelInfo == null && chnInfo.szGroupName.Equals( strName ) && chnInfo.iGroupNo == iGroupNo)
                channelInfo = chnInfo;
        }   );

        return (channelInfo == null) ? (new ChannelInfo()) : (channelInfo);
    }

}
