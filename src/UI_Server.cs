/*
 * Runs the login server picker. InitObjects caches the child widgets, the list-item prefab and six
 * group tabs, and must run before the other methods. SetStartInfo or SetChannelInfo picks the
 * current channel, and with exactly one channel GameStart runs at once. Selecting a group tab
 * fills the draggable list with channel items. A successful start writes the chosen group to a
 * small CSV file, and opening the panel reads that file back to show the previous server.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SRNet;

public class UI_Server : CachingMonoBehaviour
{
    
    /// <summary>
    /// Cast from ChannelInfo.byState; SetStateColor has no case for END, so END leaves the labels
    /// unchanged.
    /// </summary>
    public enum ESERVER_STATE : byte
    {
        GOOD = 0,
        NOTBAD,
        FULL,
        NEW,
        END,
    }

    private Transform trans_ServerSelect;
    private GameObject go_ServerSelect;

    //현재 서버
    private UILabel Label_ServerName;
    private UILabel Label_ServerState;
    
    //ServerListPanel
    private UILabel Label_GroupName;
    GameObject gServerListItem;
    UIDraggablePanel2 ServerList;
    private UILabel Label_nowServerName;
    /// <summary>
    /// Channel used by GameStart and SaveConnectServer, set only through SetNowServer.
    /// </summary>
    private Info_Channel.ChannelInfo sNowServerInfo;
    /// <summary>
    /// Group range set by OnClickGroup and read by the list-fill callback.
    /// </summary>
    private int iSERVER_INDEX_MIN, iSERVER_INDEX_MAX;
    /// <summary>
    /// Holds the six group tab transforms in tab order; index 0 is Group_1.
    /// </summary>
    private List<Transform> lstGroup = new List<Transform>();

    /// <summary>
    /// Folder passed to Util.MakeSaveDataPath; both saving and loading use the same folder, name
    /// and extension.
    /// </summary>
    readonly static string SERVER_PATH = "SaveGameData/ConnectServer/";
    bool _isOpenServerList;


    protected override void OnDestroy()
    {
        trans_ServerSelect = null;
        go_ServerSelect = null;
        Label_ServerName = null;
        Label_ServerState = null;
        Label_GroupName = null;
        gServerListItem = null;
        ServerList = null;
        // Group tabs are released through Util.ListDeleteAll; the other references are just
        // cleared.
        Util.ListDeleteAll(lstGroup);
        Label_nowServerName = null;

        base.OnDestroy();
    }

    public void InitObjects()
    {
        Transform root = this.transform;
        trans_ServerSelect = root.FindChild("ServerSelect");

        go_ServerSelect = trans_ServerSelect.gameObject;

        Label_nowServerName = (UILabel)root.FindChild("Button_ServerSelect/Label_ServerName").GetComponent(typeof(UILabel));

        InitPrevServerObject();
        InitServerListObject();
        InitGroupObject();
        
    }

    private void InitPrevServerObject()
    {
        Label_ServerName = (UILabel)trans_ServerSelect.FindChild("PrevServer/Label_ServerName").GetComponent(typeof(UILabel));
        Label_ServerState = (UILabel)trans_ServerSelect.FindChild("PrevServer/Label_ServerState").GetComponent(typeof(UILabel));
    }

    private void InitServerListObject()
    {
        Label_GroupName = (UILabel)trans_ServerSelect.FindChild("ServerListPanel/Label_GroupName").GetComponent(typeof(UILabel));
        
        ServerList = (UIDraggablePanel2)trans_ServerSelect.FindChild("ServerListPanel/ServerList").GetComponent(typeof(UIDraggablePanel2));
        gServerListItem = SR_Global.Resource_Load_Prefab("Prefab/UI/Login/UIServer_ServerList_Item") as GameObject;

    }


    private void InitGroupObject()
    {
        string path = "ServerGroupList/GroupList/Group_";

        // Finds Group_1 through Group_6; OnClickGroup later reads the digit back from the tab's
        // name.
        for (int i = 0; i < 6; ++i)
        {
            Transform Group = trans_ServerSelect.FindChild(path + (i+1));
            lstGroup.Add(Group);
        }
    }


    /// <summary>
    /// Uses Info_Channel's current channel without changing it, whereas SetChannelInfo also stores
    /// the new channel there.
    /// </summary>
    public void SetStartInfo()
    {
        SetNowServer(MonoSingleton<Info_Manager>.instance.Channel.GetCurrChannel());
    }
        


    public void SetChannelInfo(Info_Channel.ChannelInfo chnInfo)
    {
        //Info_Channel에서 현재 Channel을 변경해줍니다.
        MonoSingleton<Info_Manager>.instance.Channel.SetCurrChannel(chnInfo);

        SetNowServer(chnInfo);

    }

    private void SetNowServer(Info_Channel.ChannelInfo cInfo)
    {
        sNowServerInfo = cInfo;
        // The main screen's button label shows the group name of the channel just set.
        Label_nowServerName.text = sNowServerInfo.szGroupName;

        //채널이 1개일 경우엔 서버 선택을 할 필요가 없기 때문에 바로 게임 시작 합니다.
        if (MonoSingleton<Info_Manager>.instance.Channel.lst_ChannelInfo.Count == 1)
            GameStart();
        else
            //서버 선택을 위해 채널 선텍 창을 활성화 시킵니다.
            SetActive(true);

    }
    

    //선택한 채널로 Connect 시도
    public void GameStart()
    {
        // byUse 0 does nothing, 1 hides the picker, requests the server list and saves the choice,
        // and 2 only shows a toast.
        switch (sNowServerInfo.byUse)
        {
            //0:STOP
            case 0:
                break;

            //1:USE
            case 1:
                SetActive(false);

                Singleton<SRNet.NetManager_LS>.instance.Send_Req_LS_ServerList();
                SaveConnectServer();
                break;

            //2:EVENT
            case 2:
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast1");
                break;
        }


    }


    private void SaveConnectServer()
    {     
        // Same path that LoadPrevServer checks, so the saved file is what the next panel open
        // reads.
        string sFilePath = Util.MakeSaveDataPath(SERVER_PATH, "ConnectServer", ".txt");

        string sDefault = "iGroupNo,szGroupName";

        // FileMode.Create overwrites any earlier file, so only the latest connection is kept.
        using (FileStream fileStream = new FileStream(sFilePath, FileMode.Create, FileAccess.ReadWrite))
        using (StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8))
        {
            string sData = string.Empty;

            sData = sDefault;
            writer.WriteLine(sData);

            // For example, group 3 named "Asia" is written as the line "3,Asia", between the
            // header line and "EndLine".
            sData = string.Format("{0},{1}", sNowServerInfo.iGroupNo, sNowServerInfo.szGroupName);
            writer.WriteLine(sData);

            sData = "EndLine";
            writer.WriteLine(sData);
        }
    }

    private void LoadPrevServer()
    {
        string sFilePath = Util.MakeSaveDataPath(SERVER_PATH, "ConnectServer", ".txt");

        // With no saved file, the previous-server labels keep whatever they held before.
        if( File.Exists(sFilePath))
        {
            // The file is read asynchronously through WWW; the callback runs later with the text,
            // so the labels update after OpenServerSelectPanel returns.
            MonoSingleton<ContinuationManager>.instance.Add( new WWW( "file://" + sFilePath ), (string strText) => {

                string[,] values = CSVReader.SplitCsvGrid(strText);

                int iData = 0;
                // Reads the group number and name through the grid indices shown; int.Parse throws
                // if that cell is not a number.
                int iGroupNo = int.Parse(values[iData++, 1]);
                string sGroupName = values[iData++, 1];
                

                SetPrevServer( MonoSingleton<Info_Manager>.instance.Channel.FindChannelInfo(iGroupNo, sGroupName) );
            });
        }
    }


    public void OpenServerSelectPanel()
    {
        LoadPrevServer();
        _isOpenServerList = true;
        go_ServerSelect.SetActive(true);

        // The panel always opens on the first group tab, which also rebuilds the server list.
        OnClickGroup(lstGroup[0].gameObject);
    }

    public void CloseServerSelectPanel()
    {
        _isOpenServerList = false;
        go_ServerSelect.SetActive(false);
    }


    public void SetPrevServer(Info_Channel.ChannelInfo _serverInfo)
    {
        Label_ServerName.text = _serverInfo.szGroupName;

        // byState is cast straight to ESERVER_STATE, so a byte above NEW maps to END or an unnamed
        // value and gets no colour case.
        SetStateColor(Label_ServerName, Label_ServerState, (ESERVER_STATE)_serverInfo.byState);
    }

    /// <summary>
    /// Shared with the list items. GOOD, FULL and NEW colour both labels and set localized state
    /// text, while NOTBAD colours them and hides the state label object.
    /// </summary>
    public static void SetStateColor(UILabel _label_name, UILabel _label_state, ESERVER_STATE _state)
    {
        switch (_state)
        {
            //원활
            case ESERVER_STATE.GOOD:
                _label_name.color = new Color32(107, 224, 91, 255);
                _label_state.color = new Color32(107, 224, 91, 255);
                MonoSingleton<Info_Manager>.instance.String.SetLabel(_label_state, "Login9");
                break;

            //보통
            case ESERVER_STATE.NOTBAD:
                _label_name.color = new Color32(246, 230, 186, 255);
                _label_state.color = new Color32(246, 230, 186, 255);
                _label_state.gameObject.SetActive(false);
                break;

            //혼잡
            case ESERVER_STATE.FULL:
                _label_name.color = new Color32(220, 47, 24, 255);
                _label_state.color = new Color32(220, 47, 24, 255);
                MonoSingleton<Info_Manager>.instance.String.SetLabel(_label_state, "Login10");
                break;

            //최신
            case ESERVER_STATE.NEW:
                _label_name.color = new Color32(255, 239, 106, 255);
                _label_state.color = new Color32(255, 239, 106, 255);
                MonoSingleton<Info_Manager>.instance.String.SetLabel(_label_state, "Login11");
                break;
        }
    }


    public void OnClickGroup(GameObject button)
    {
        // Uses only the last character of the tab name, so "Group_4" gives 4; this works only for
        // the single-digit tabs Group_1 to Group_6.
        int iGroupNo = Convert.ToInt32(button.name[button.name.Length - 1].ToString());

        SetGroupState( iGroupNo - 1);
        
        // For group 1 the range is 1..10; for group 3 it is MIN 20 and MAX 30.
        iSERVER_INDEX_MAX = iGroupNo * 10;

        //if Server Group number is First
        if (iGroupNo == 1)
            iSERVER_INDEX_MIN = iGroupNo;
        else
            iSERVER_INDEX_MIN = (iGroupNo - 1) * 10;
        
        SetServerList();

    }
   

    /// <summary>
    /// Highlights the tab at iIndex and unhighlights every other tab; iIndex is zero-based.
    /// </summary>
    void SetGroupState(int iIndex)
    {
        for(int i=0; i< lstGroup.Count; ++i)
        {
            if( iIndex == i)
            {
                SetButtonAlpha(lstGroup[i], true);
               
            }
            else
            {
                SetButtonAlpha(lstGroup[i], false);
            }
        }
    }

    /// <summary>
    /// Shows the tab's Sprite_Select only when bOn, and swaps the label and outline colours between
    /// the selected and idle palettes.
    /// </summary>
    void SetButtonAlpha(Transform trans_Button, bool bOn)
    {
        UISprite sprite = (UISprite)trans_Button.FindChild("Sprite_Select").GetComponent(typeof(UISprite));
        UILabel label = (UILabel)trans_Button.FindChild("Label_Name").GetComponent(typeof(UILabel));

        sprite.SetActive(bOn);

        if (!bOn)
        {
            label.color = new Color32(182, 150, 123, 255);
            label.effectColor = new Color32(0, 0, 0, 255);
        }
        else
        {
            label.color = new Color32(234, 227, 176, 255);
            label.effectColor = new Color32(95, 63, 50, 255);  
        }
    }


    void SetServerList()
    {
        int iSum = MonoSingleton<Info_Manager>.instance.Channel.lst_ChannelInfo.Count;

        // The existing items are cleared only when there is at least one channel.
        if (iSum > 0)
            ServerList.RemoveAll();

        // The list gets one slot per channel; the callback fills a slot's
        // UI_Server_ServerList_Item from the channel at the same index.
        ServerList.Init(gServerListItem, iSum, delegate(UIListItem Item, int index)
        {
            if ((iSERVER_INDEX_MIN-1) <= index || iSERVER_INDEX_MAX > index)
            {
                if (iSum > index)
                    Item.Target.GetComponent<UI_Server_ServerList_Item>().SetServerItem(MonoSingleton<Info_Manager>.instance.Channel.lst_ChannelInfo[index]);
            }
        });
    }




    //true = 이벤트 발생했음 
    public bool EscCloseEvent()
    {
        // Returns true when Esc closed the server panel, so the caller knows the key was consumed.
        bool bEscCloseEvent = false;

        // Esc 버튼을 눌렀을시 서버선택창이 열려있으면 Esc키로 닫힙니다.
        if (_isOpenServerList)
        {
            bEscCloseEvent = true;

            CloseServerSelectPanel();
        }

        return bEscCloseEvent;
    }

}
