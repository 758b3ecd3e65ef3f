/*
 * Keeps a developer overlay alive across scene loads. It shows an FPS label, prefab and texture
 * memory sizes, and an optional debug console built from a prefab on demand. Awake stores the
 * instance in a static so RefreshMemoryState can be called from anywhere, and it subscribes to
 * Unity's log event. With detailLog set, each distinct log or exception message is sent to the
 * server once. OnDestroy unsubscribes and clears the static.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class DevModeDisplay : CachingMonoBehaviour
{
	private const int MIN_DEPTH = -570;

	public bool				enable				= false;
	public bool				detailLog			= false;
	
	public bool				BigWindow			= false;

	[SerializeField] UILabel _labelFPS;
	[SerializeField] private UILabel Label_NetLog;
	[SerializeField] private UIToggle Toggle_NetLog;
	
	[SerializeField] GameObject m_Display = null;
	[SerializeField] UILabel m_LabelPrefabSize = null;
	[SerializeField] UILabel m_LabelTextureSize = null;

	UITextList textList;

	GameObject m_DebugConsole;

	static DevModeDisplay s_This = null;

	StringBuilder sbFPSText = new StringBuilder(10);
	
	Hashtable hash = new Hashtable();
	
	void Awake()
	{
		// Keeps the overlay through scene changes; OnLevelWasLoaded then re-parents it for NGUI.
		DontDestroyOnLoad(cachingGO);

		s_This = this;
		TimeUtil.LinkToDevModeDisplay(this);
		// The memory display starts hidden.
		m_Display.SetActive(false);
		// 스택 트레이싱 켜기
		Application.logMessageReceived += LogCallback;
	}
	
	void Start()
	{
		// Requires Info_Manager to be available at Start, since its test setting decides whether
		// the FPS label shows.
		_labelFPS.SetActive(MonoSingleton<Info_Manager>.instance.Test.bDisplay_FPS);
		if(Label_NetLog != null)
			Label_NetLog.SetActive(false);
	}

	protected override void OnDestroy()
	{
		s_This = null;
		sbFPSText = null;
		_labelFPS = null;
		
		Label_NetLog = null;
		Toggle_NetLog = null;
		m_Display = null;
		m_LabelPrefabSize = null;
		m_LabelTextureSize = null;

		m_DebugConsole = null;

		log = null;
		textList = null;
		// Without this, the static log event would keep calling back into a destroyed object.
		Application.logMessageReceived -= LogCallback;
		base.OnDestroy();
	}

	void OnLevelWasLoaded( int loadLevel )
	{
		NGUITools.MarkParentAsChanged(cachingGO);
	}
	
	void Init_DebugConsole()
	{
		// textList is set on the first call, so the console prefab is instantiated only once.
		if( textList == null )
		{
			if( BigWindow )
				m_DebugConsole = Instantiate( SR_Global.Resource_Load_Prefab("Debug/DebugConsoleBig") ) as GameObject;
			else
				m_DebugConsole = Instantiate( SR_Global.Resource_Load_Prefab("Debug/DebugConsole") ) as GameObject;
			Transform trans = m_DebugConsole.transform;
			trans.parent = cachingTR;
			trans.localScale = Vector3.one;
			// MIN_DEPTH places the console at z -570 under this object.
			trans.localPosition = new Vector3(0.0f,0.0f,MIN_DEPTH);

			textList = m_DebugConsole.GetComponentInChildren<UITextList>();
			// Text gathered before the console existed is copied in first, followed by a
			// scene-change marker.
			if( string.IsNullOrEmpty(log.ToString()) == false )
			{
				textList.Add( log.ToString() );
				textList.Add( "[ChangeScene]" );
			}
	
			UIButtonMessage btnMessage = m_DebugConsole.GetComponentInChildren<UIButtonMessage>();
			// Pointing the button at this object sends its message here.
			btnMessage.target = cachingGO;
			m_DebugConsole.SetActive(enable);
		}
	}

	public void DisplayWindow()
	{
		// m_DebugConsole is null until Init_DebugConsole has run.
		m_DebugConsole.SetActive( !m_DebugConsole.activeInHierarchy );
	}
	
	// 용량 디스플레이
	public static void RefreshMemoryState( int prefabMemory, int textureMemory )
	{
		if ( s_This == null )
			return;

		// 프리팹용량	
		if ( s_This.m_LabelPrefabSize != null )
		{
			// The value is treated as bytes: 1536 becomes "Prefab Size: 1.50KB" with the default
			// two decimals.
			float fPrefabKB = (float)prefabMemory / 1024.0f;
			s_This.m_LabelPrefabSize.text = string.Format( "Prefab Size: {0:F}KB", fPrefabKB );
		}	
		// 텍스쳐용량
		if ( s_This.m_LabelTextureSize != null )
		{
			float fTextureKB = (float)textureMemory / 1024.0f;
			s_This.m_LabelTextureSize.text = string.Format( "Texture Size: {0:F}KB", fTextureKB );
		}
	}
	
	StringBuilder log = new StringBuilder();
	public void LogCallback( string condition, string stackTrace, LogType type )
	{
		if ( type == LogType.Warning )
			return;

		// Only Log and Exception entries are sent; errors and asserts are not. The hash keyed by
		// message text lets each distinct message go out once for this object's lifetime.
		if (detailLog)
		{
			if (type == LogType.Log || type == LogType.Exception)
			{
				if (!hash.ContainsKey(condition))
				{
					hash.Add(condition, stackTrace);

					Singleton<SRNet.NetManager_CS>.instance.Send_Ntf_CS_Client_Dump(
					MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo,
					MonoSingleton<Info_Manager>.instance.User.sUser.strUserID,
					MonoSingleton<Info_Manager>.instance.User.sUser.strNickName,
					SystemInfo.deviceModel+"/"+SystemInfo.operatingSystem,
					"["+type.ToString()+"]"+condition+" | "+StackTraceUtility.ExtractStackTrace());
				}
			}
		}
	}
	
	private void SendLog()
	{
	}

	public void FPSViewer( float fps)
	{
		if( _labelFPS != null)
		{
			// The builder is reused and emptied after each use to avoid a new string per frame.
			// Color uses the raw value: 29.96 shows "FPS : 30.0" but turns yellow.
			sbFPSText.AppendFormat("FPS : {0:F1}", fps);
			_labelFPS.text = sbFPSText.ToString();
			sbFPSText.Length = 0;

			if(fps < 10.0f)
			{
				_labelFPS.color = Color.red;
			}
			else if(fps < 30.0f)
			{
				_labelFPS.color = Color.yellow;
			}
			else
			{
				_labelFPS.color = Color.green;
			}
		}
	}

	public GameObject debugPanelObj;
	public UILabel[] debugLabel;

	public void ToggleInGameDebugPanel()
	{
		bool active = debugPanelObj.activeSelf;
		debugPanelObj.SetActive(!active);
	}

	private void SetDebugPanel()
	{
	}

	static string[]	color = { "FF0000", "FF0000", "FFE400", "FFFFFF", "FF0000"};
	public static void ClearNetLog()
	{
		SetNetLog( string.Empty );
	}
	
	public static void SetNetLog( string strLog )
	{
	}

	public void OnToggleNetLog()
	{
		// Both references must be assigned. The label's enabled state then follows the toggle.
		if( Toggle_NetLog != null && Label_NetLog != null )
			Label_NetLog.enabled = Toggle_NetLog.value;
	}
}
