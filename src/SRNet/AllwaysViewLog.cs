/*
 * LogButton_Active decides once, in Start, whether its object and its child "Button" are shown,
 * using the signed-in user's byMemberCls, and SetLogWindow then flips that child on and off.
 * AllwaysViewLog reads the same field in Start and, when it is non-zero, finds its NGUI widgets
 * and replays NetManager_CS.Temp_strShowLog into the text list. Every frame after that, Update
 * moves any lines queued in NetManager_CS.strShowLog into the list and empties the queue.
 * ShowDebugLog adds a line directly, prefixed with the user's nickname.
 */
using UnityEngine;
using SRNet;

/// <summary>
/// Shows the log toggle button only when byMemberCls is above zero.
/// </summary>
public class LogButton_Active : MonoBehaviour
{
    /// <summary>
    /// True means the next SetLogWindow call shows the child and flips this to false; false means
    /// it hides the child and flips back.
    /// </summary>
    public bool bActiveLog;
    public Transform tLog;
    public GameObject DLog;

    void Start()
    {
        bActiveLog = true;

        // The child found here is what both Start and SetLogWindow show and hide.
        tLog = transform.FindChild("Button");
        DLog = tLog.gameObject;

        if (MonoSingleton<Info_Manager>.instance.User.sUser.byMemberCls > 0)
        {
            gameObject.SetActive(true);
            DLog.gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
            DLog.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        tLog = null;
        DLog = null;
    }

    public void SetLogWindow()
    {
        if (bActiveLog)
        {
            DLog.SetActive(true);
            bActiveLog = false;
        }
        else
        {
            DLog.SetActive(false);
            bActiveLog = true;
        }
    }
}

namespace SRNet
{
    /// <summary>
    /// On-screen log for accounts whose byMemberCls is not zero; it disables itself for everyone
    /// else.
    /// </summary>
    public class AllwaysViewLog : MonoSingleton<AllwaysViewLog>
    {
        public bool bGameScene = false;

        const int MAX_DEBUGLOG = 18;

        public UITextList TextList;
        UIScrollBar Scrollbar;
        UILabel Label;

        void Start()
        {
            if(MonoSingleton<Info_Manager>.instance.User.sUser.byMemberCls == 0)
            {
                gameObject.SetActive(false);
                return;
            }

            TextList = transform.FindChild("Debug/TextList").GetComponent<UITextList>();
            Scrollbar = transform.FindChild("Debug/Scroll Bar").GetComponent<UIScrollBar>();
            Label = transform.FindChild("Debug/TextList/Label").GetComponent<UILabel>();

            // The live queue is cleared before Temp_strShowLog is replayed, so lines queued before
            // Start are dropped and only the stored copy appears.
            NetManager_CS.instance.strShowLog.Clear();

            int count = NetManager_CS.instance.Temp_strShowLog.Count;
            if (0 < count)
            {
                for (int i = 0; i < count; ++i)
                {
                    TextList.Add(NetManager_CS.instance.Temp_strShowLog[i]);
                }
            }
        }

        protected override void OnDestroy()
        {
            TextList = null;
            Scrollbar = null;
            Label = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Each frame copies every queued line into the text list and then clears the queue, so
        /// each line is added only once; the scroll bar becomes visible as soon as any line
        /// arrives.
        /// </summary>
        void Update()
        {
            int count = NetManager_CS.instance.strShowLog.Count;
            string temp;
            if (0 < count)
            {
                for (int i = 0; i < count; ++i)
                {
                    Scrollbar.alpha = 1f;
                    temp = NetManager_CS.instance.strShowLog[i];
                    TextList.Add(temp);
                }
                NetManager_CS.instance.strShowLog.Clear();
            }
        }

        void OnEnable()
        {
        }

        public void ShowDebugLog(string DLog)
        {
            // NGUI markup is stripped from the message first, so only the nickname gets the yellow
            // [FFFF00]…[-] colour added on the next line.
            string temp = NGUIText.StripSymbols(DLog);
            temp = string.Format("[FFFF00]{0}[-] : {1}", MonoSingleton<Info_Manager>.instance.User.sUser.strNickName, temp);
            TextList.Add(temp);
        }
    }
}
