/*
 * Shows Unity log output in an on-screen NGUI text list that survives scene loads. Initialize
 * builds the console from a prefab and registers LogCallback. LogCallback writes each non-warning
 * entry into the list in colour and keeps a plain copy in log. When a scene change destroys the
 * prefab, the next entry finds textList null, rebuilds the console and replays the saved text
 * first.
 */
using System;
using UnityEngine;
using System.Text;

public class DebugConsole : MonoSingleton<DebugConsole>
{
    /// <summary>
    /// Local z position given to the spawned console object.
    /// </summary>
    private const int MIN_DEPTH = -570;

    public bool enable; // always use default enable value;
    public bool detailLog; // always use default enable value;
    public bool BigWindow; 

    // 로그 에러 색상들...
    static string[] color = { "FF0000", "FF0000", "FFE400", "FFFFFF", "FF0000" };

    private UITextList textList;
    /// <summary>
    /// Uncoloured history of every entry shown. It outlives the prefab and is replayed into a
    /// rebuilt list.
    /// </summary>
    StringBuilder log = new StringBuilder();

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        Initialize();
    }

    void Initialize() {
        if (textList == null) { 
            GameObject instance = null;
            if(BigWindow) instance =  Instantiate( SR_Global.Resource_Load_Prefab("Debug/DebugConsoleBig", true, false) ) as GameObject; 
            else instance =  Instantiate( SR_Global.Resource_Load_Prefab("Debug/DebugConsole", true, false) ) as GameObject; 

			instance.transform.localPosition = new Vector3(0, 0, MIN_DEPTH);
            textList = instance.GetComponentInChildren<UITextList>();

			// When the console is rebuilt, earlier history is replayed first, followed by a marker
			// line.
			if(!string.IsNullOrEmpty(log.ToString())) {
                textList.Add(log.ToString());
				textList.Add("[ChangeScene]");
			}

			UIButtonMessage btnMessage = instance.GetComponentInChildren<UIButtonMessage>();
			btnMessage.target = this.gameObject;

            instance.SetActive(enable);
            // Unity's log API holds a single handler, so registering here replaces any callback
            // set earlier.
            Application.RegisterLogCallback(LogCallback);
        }
    }

    public void LogCallback(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Warning)
            return;

        string temp;
        // The colour is picked from color by the LogType value; for example Exception is 4 and
        // picks FF0000. The NGUI [RRGGBB] tag colours the text and [-] ends it. Stack traces are
        // added only for Error and Exception entries, and only when detailLog is on.
        if (detailLog)
            if (type == LogType.Error || type == LogType.Exception)
                temp = string.Format("[{0}][{1}][-] {2}\n{3}", color[(int)type], type, condition, stackTrace);
            else
                temp = string.Format("[{0}][{1}][-] {2}", color[(int)type], type, condition);
        else
            temp = string.Format("[{0}][{1}][-] {2}", color[(int)type], type, condition);

        if (textList == null) {
            Initialize();
        }
        textList.Add(temp);

        print("text: " + temp);

        temp = string.Format("[{0}] {1}\n", type, condition);
        log.Append(temp);
    }

    void SendLog() {

    }
}
