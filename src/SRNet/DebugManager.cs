/*
 * A debug log window that finds its "Debug" child and NGUI widgets again each time the object is
 * enabled. It then moves any lines waiting in NetManager_CS.strShowLog into the text list and
 * clears that queue; this draining happens only on enable, not every frame. SetActiveOn,
 * SetActiveOff and ExitChat show or hide the "Debug" child, relying on OnEnable having already
 * cached it.
 */
using UnityEngine;
using SRNet;

namespace SRNet
{
    public class DebugManager : MonoSingleton<DebugManager>
    {
        const int MAX_DEBUGLOG = 18;

        GameObject _goDebug;
        public UITextList TextList;
        UIScrollBar Scrollbar;
        UILabel Label;        

        void OnEnable()
        {
            Transform tTemp = cachingTR.FindChild("Debug");
            Transform tTextList = tTemp.FindChild("TextList");

            _goDebug = tTemp.gameObject;
            TextList = tTextList.GetComponent<UITextList>();
            Scrollbar = tTemp.FindChild("Scroll Bar").GetComponent<UIScrollBar>();
            Label = tTextList.FindChild("Label").GetComponent<UILabel>();

            // The scroll bar stays hidden unless the list already holds MAX_DEBUGLOG (18) lines or
            // more, or new lines are added below.
            Scrollbar.alpha = 0f;

            if (TextList.GetTotalLines() >= MAX_DEBUGLOG)
            {
                Scrollbar.alpha = 1f;
            }

            int count = NetManager_CS.instance.strShowLog.Count;
            if (0 < count)
            {
                for (int i = 0; i < count; ++i)
                {
                    Scrollbar.alpha = 1f;
                    TextList.Add(NetManager_CS.instance.strShowLog[i]);
                }
                NetManager_CS.instance.strShowLog.Clear();
            }
        }

        protected override void OnDestroy()
        {
            TextList = null;
            Scrollbar = null;
            Label = null;
            base.OnDestroy();
        }

        public void SetActiveOn()
        {
            Debug.Log("Name : " + cachingGO.name);

            _goDebug.SetActive(true);
        }

        public void SetActiveOff()
        {
            _goDebug.SetActive(false);
        }

        public void ShowDebugLog(string DLog)
        {
            string temp = NGUIText.StripSymbols(DLog);
            temp = string.Format("[FFFF00]{0}[-] : {1}", MonoSingleton<Info_Manager>.instance.User.sUser.strNickName, temp);
            TextList.Add(temp);
        }

        /// <summary>
        /// Closing the chat only hides the "Debug" child; the text list keeps its lines for the
        /// next time it is shown.
        /// </summary>
        public void ExitChat()
        {
            SetActiveOff();
        }
    }
}
