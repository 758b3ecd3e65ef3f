/*
 * Renders one dated block of guild log entries inside a scroll list. The label text is built from
 * all the block's entries, and GetBoxSize reports the space the block takes.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UI_Guild_Log :  cUIScrollListBase
{
#pragma warning disable 649
    [SerializeField]
    private UILabel Label_Date;
    [SerializeField]
    private UILabel Label_Log;
    [SerializeField]
    private BoxCollider Box_Date;
    [SerializeField]
    private BoxCollider Box_Log;
#pragma warning restore 649

    private void OnDestroy()
    {
        Label_Date = null;
        Label_Log = null;
        Box_Date = null;
        Box_Log = null;
    }

    public void SetLogObject(List<SRNet.SGuildLog> _sGuildLog)
    {
        // The date comes only from the first entry, so the list must hold at least one entry;
        // index 0 of an empty list throws.
        System.DateTime sDate = TimeManager.UNIXtoDateTime(_sGuildLog[0].lLogDate);
        string strMonth = MonoSingleton<Info_Manager>.instance.String.GetString("Info29");
        string strDay = MonoSingleton<Info_Manager>.instance.String.GetString("Info14");
        Label_Date.text = string.Format("{0}{1} {2}{3}", sDate.Month, strMonth, sDate.Day, strDay);
        Label_Log.color = Color.white;
        StringBuilder sb = new StringBuilder();
        // An NGUI colour tag is placed once at the front, so it applies to every entry that
        // follows.
        sb.Append("[D0D0D0]");
        // Entries are appended from last to first, in reverse list order.
        for (int i = _sGuildLog.Count - 1; i >= 0; --i)
        {
            sb.Append(MonoSingleton<Info_Manager>.instance.ParseGuildLog(_sGuildLog[i]));
        }
        Label_Log.text = sb.ToString();
    }

    public Vector3 GetBoxSize()
    {
        // Width is the wider of the two boxes and height is their sum: 200x30 and 300x90 give
        // 300x120.
        Vector3 vSize;
        vSize = new Vector3();

        if (Box_Date.size.x > Box_Log.size.x)
            vSize.x = Box_Date.size.x;
        else
            vSize.x = Box_Log.size.x;

        vSize.y = Box_Date.size.y + Box_Log.size.y;

        return vSize;
    }
}
