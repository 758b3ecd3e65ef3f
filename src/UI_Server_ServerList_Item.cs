/*
 * Shows one channel row in the server list with its number, name and state colour, and switches to
 * that channel on click when the channel is in use. The list-fill callback in UI_Server calls
 * SetServerItem before any click can reach OnClickServer.
 */
using UnityEngine;

public class UI_Server_ServerList_Item : cUIScrollListBase
{
    UILabel Label_Name, Label_State;
    UIButton Button_This;
    
    UI_Server.ESERVER_STATE eThisServerState;
    Info_Channel.ChannelInfo serverInfo;

    void OnDestroy()
    {
        Label_Name = null;
        Label_State = null;
        Button_This = null;
        serverInfo = null;
    }

    /// <summary> 서버 정보와 Connect 상태를 표시해준다. </summary>
    public void SetServerItem(Info_Channel.ChannelInfo _serverInfo)
    {
        // Children are looked up again on every call, so a pooled item re-bound to another channel
        // stays consistent.
        Label_Name = (UILabel)transform.FindChild("Label_ServerName").GetComponent(typeof(UILabel));
        Label_State = (UILabel)transform.FindChild("Label_ServerState").GetComponent(typeof(UILabel));
        Button_This = (UIButton)transform.GetComponent(typeof(UIButton));

        serverInfo = _serverInfo;

        // For example, group 5 named "Beta" is shown as "5. Beta".
        Label_Name.text = string.Format("{0}. {1}", serverInfo.iGroupNo, serverInfo.szGroupName);

        eThisServerState = (UI_Server.ESERVER_STATE)serverInfo.byState;

        // Applies the shared colour and state text rules from UI_Server.
        UI_Server.SetStateColor(Label_Name, Label_State, eThisServerState);

        //선택 했을시 Label_Name 색으로 바뀌었다가 떼면 돌아올 defaultColor 변경
        Button_This.defaultColor = Label_Name.color;
    }

  

    /// <summary>
    /// byUse 1 asks Scene_Login to change to this channel, 2 shows a toast, and 0 ignores the
    /// click.
    /// </summary>
    public void OnClickServer()
    {
        //0:STOP
        switch (serverInfo.byUse)
        {
            case 0:
                break;

            //1:USE
            case 1:
                MonoSingleton<Scene_Login>.instance.ChangeServer(serverInfo);
                break;

            //2:EVENT
            case 2:
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast1");
                break;
        }
    }    
}
