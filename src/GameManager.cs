/*
 * Keeps a single GameManager alive across scene loads and uses it to drive app-wide work. It
 * builds the loading indicator and the in-game root object, and controls UI event layers through
 * the nested LayerController. It loads and unloads the game managers when the game scene opens or
 * closes, and runs the manager setup after login. It routes the Escape key, builds the network,
 * update and quit message boxes, and follows the logout, restart and quit paths. It also stores
 * version numbers, with the bundle version kept in EncryptPrefs so it survives restarts.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ObvaTro;
using SRNet;
using UnityEngine;

public class GameManager : MonoSingleton<GameManager>
{
	private const string playerPrefKeyForBundleVersion = "BundleVersion";
	/// <summary>
	/// The id in each comment matches the numeric value of its member, so the level index 8 that
	/// OnLevelWasLoaded checks is the GAME entry here.
	/// </summary>
	public enum eScene_Type
	{
		INIT,      //Scene_Init     iScene_ID : 0
		START,     //Scene_Start    iScene_ID : 1 
		TITLE,     //Scene_Title    iScene_ID : 2
		LOGIN,     //Scene_Login    iScene_ID : 3
		PROLOGUE,  //Scene_Prologue iScene_ID : 4
		NICKNAME,  //Scene_Nickname iScene_ID : 5
		LOBBY,     //Scene_Lobby    iScene_ID : 6
		LOADING,   //Scene_Loading  iScene_ID : 7
		GAME       //Scene_Game	  iScene_ID : 8
	}

	public enum eLAYER : byte
	{
		Default = 0,
		MainUI = 8,
		PickingUI = 9,
		END
	}

	/// <summary>
	/// Keeps the UICamera event mask in step with lstUseLayer, the list of layers currently counted
	/// in it; every mask change in this file goes through here so the two stay consistent.
	/// </summary>
	public class LayerController
	{
		private List<eLAYER> lstUseLayer;

		private Dictionary<eLAYER, int> dicLayerMaskValue;


		public LayerController()
		{
			this.lstUseLayer = new List<eLAYER>();
			this.CachingLayerMaskValue();
		}

		public void Dispose()
		{
			Util.ListDeleteAll<eLAYER>(this.lstUseLayer);
			Util.DicDeleteAll<eLAYER, int>(ref this.dicLayerMaskValue);
		}

		/// <summary>
		/// The loop steps through every numeric value from Default up to but not including END, so
		/// the dictionary gets a key for each value, including those between Default and MainUI
		/// that have no member name.
		/// </summary>
		private void CachingLayerMaskValue()
		{
			this.dicLayerMaskValue = new Dictionary<eLAYER, int>();

			for (eLAYER i = eLAYER.Default; i < eLAYER.END; ++i)
				this.dicLayerMaskValue.Add(i, 1 << LayerMask.NameToLayer(i.ToString()));
		}

		/// <summary>
		/// An unknown layer is logged and answered with the Default layer's mask, so callers always
		/// get a number back.
		/// </summary>
		public int GetMaskFromLayer(eLAYER layer)
		{
			if (this.dicLayerMaskValue.ContainsKey(layer))
				return this.dicLayerMaskValue[layer];

			Debug.LogError(string.Format("LayerController Error : Do not have this layer({0})", layer.ToString()));
			return this.dicLayerMaskValue[eLAYER.Default];
		}

		/// <summary>
		/// Replaces the whole mask with this one layer and resets the tracking list to match,
		/// dropping any layers added before.
		/// </summary>
		public void SetEventMask(eLAYER layer)
		{
			UICamera.eventHandler.eventReceiverMask = this.GetMaskFromLayer(layer);
			this.lstUseLayer.Clear();
			this.lstUseLayer.Add(layer);
		}

		/// <summary>
		/// The first layer replaces the mask and the rest are added one by one, so duplicates after
		/// the first are logged and skipped by AddEventMask. If the project's MainUI layer is 8 and
		/// PickingUI is 9, passing both gives 256 and then 256 + 512 = 768.
		/// </summary>
		public void SetEventMask(params eLAYER[] layers)
		{
			if (layers == null || layers.Length == 0)
				return;

			this.SetEventMask(layers[0]);

			if (layers.Length > 1)
				for (int i = 1; i < layers.Length; ++i)
					this.AddEventMask(layers[i]);
		}

		/// <summary>
		/// Adds the layer's bit to the mask only when the list does not already hold it, so the
		/// same bit is never added twice.
		/// </summary>
		public void AddEventMask(eLAYER layer)
		{
			if (this.IsUseLayer(layer) == false)
			{
				this.lstUseLayer.Add(layer);
				UICamera instance = UICamera.eventHandler;
				instance.eventReceiverMask += this.GetMaskFromLayer(layer);
			}
			else
			{
				Debug.LogError(string.Format("LayerController Error : Are already using the corresponding layer({0}).", layer));
			}
		}

		/// <summary>
		/// Subtracts the bit only for a layer the list holds, the mirror of AddEventMask.
		/// </summary>
		public void PopEventMask(eLAYER layer)
		{
			if (this.IsUseLayer(layer) == true)
			{
				this.lstUseLayer.Remove(layer);
				UICamera instance = UICamera.eventHandler;
				instance.eventReceiverMask -= this.GetMaskFromLayer(layer);
			}
			else
			{
				Debug.LogError(string.Format("LayerController Error : not using Layer({0})", layer));
			}
		}

		public bool IsUseLayer(eLAYER layer)
		{
			int result = this.lstUseLayer.FindIndex((eLAYER item) => item == layer);
			return result == -1 ? false : true;
		}
	}


	/// <summary>
	/// Counts GameManager instances that reached Awake; only the instance that saw 0 survives.
	/// </summary>
	public static int CREATECOUNT = 0;

	public bool bCDNPatch = true;
	public static AndroidJavaObject plugin = null;
	LayerController layerController;
	GameObject LoadingIndicator;
	GameObject _InGameManager;

	int iAppVersion;
	int iRevisionNum;
	public int iTempBundleVersion;
	bool NetIndicatorActive = false;
	/// <summary>
	/// endtime holds the seconds measured between the last StartProfile and EndProfile calls.
	/// </summary>
	static float endtime = 0;
	static float stProfileTime = 0;

	protected override void Awake()
	{
		base.Awake();
		QualitySettings.vSyncCount = 0;
		Input.multiTouchEnabled = false;

		// The post-increment means the first Awake reads 0 and keeps this object across scene
		// loads, while every later copy destroys itself at once and skips the rest of the setup.
		int currentCreateCount = CREATECOUNT++;
		if (currentCreateCount == 0)
            DontDestroyOnLoad(cachingGO);
        else
        {
            DestroyImmediate(this.gameObject);
            return;
        }
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		plugin = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        // The in-game root is found by name, kept across loads and hidden until InGameInit shows
        // it.
        _InGameManager = GameObject.Find("InGameManager");
        DontDestroyOnLoad(_InGameManager);
        _InGameManager.SetActive(false);

		this.layerController = new LayerController();

		// The indicator is created once, kept across scenes and hidden until NetLoadingIndicator
		// turns it on.
		LoadingIndicator = Instantiate(SR_Global.Resource_Load_Prefab("Prefab/UI/Common/Loading_Indicator")) as GameObject;
		DontDestroyOnLoad(this.LoadingIndicator);
		this.LoadingIndicator.SetActive(false);

		Instantiate(SR_Global.Resource_Load_Prefab("Prefab/UI/Common/DevModeDisplay"));

		// A failure in either manager's setup is logged, not rethrown, so the rest of this object
		// stays alive.
		try
		{
			Info_Manager.instance.InitMgr();
			SoundManager.instance.Init();
		}
		catch (System.Exception e)
		{
			Debug.LogError("GameManager Awake Fail! : " + e);
		}
	}

	protected override void OnDestroy()
	{
		this.LoadingIndicator = null;
		this._InGameManager = null;
		base.OnDestroy();
	}

    /// <summary>
    /// Yielding null puts off the country-code call until the next frame.
    /// </summary>
    IEnumerator Start()
	{
		yield return null;
        
        Util.SetCountryCode(string.Empty);
    }

    void OnLevelWasLoaded(int loadLevel)
	{
        // Runs only for level index 8, the game scene, and then loads each manager in this fixed
        // order before restoring the default UI event mask. Every level load, game or not, ends
        // with a garbage collection.
        if ( loadLevel == 8)
        {
            Debug.Log("------------------------------------------- GameScene Loaded!!");
            // Closes the timer that StartProfile opened most recently.
            EndProfile();
            ResourceManager.instance.Load();
            SkillManager.instance.Load();
            SkillObjectPauseManager.instance.Load();
            SkillStaticManager.instance.Load();
            StageManager.instance.Load();
            SummonStaticManager.instance.Load();
            CharColors.PreLoad();
            TriggerManager.instance.Load();
            ObjectSkillManager.instance.Load();
            CharManager.instance.Load();
            EffectManager.instance.Load();
            WeaponManager.instance.Load();
            GameManager.instance.SetDefaultMask();
        }
        
		MemoryRelease();
    }

	public static void MemoryRelease()
	{
		System.GC.Collect();
	}


	// 인게임 상태로 true, false 전환하는 메서드 
	public void InGameInit()
	{
		_InGameManager.SetActive(true);
	}

	/// <summary>
	/// The teardown runs in this order, and the in-game root is hidden just before ResourceManager
	/// unloads, which is the last step.
	/// </summary>
	public void InGameRelease()
	{
		//SOData 까보며 데이터를 사용하는 무기들부터 정리
		WeaponManager.instance.UnLoad();

		SkillManager.instance.UnLoad();
		SkillObjectPauseManager.instance.UnLoad();

		EffectManager.instance.UnLoad();
		TriggerManager.instance.UnLoad();

		ShadowSimple.UnLoad();
		CharColors.UnLoad();

		CharManager.instance.UnLoad();

		SpriteDataPackMgr.UnLoad();
		CharEffectInstMgr.UnLoad();
		HudMgr.UnLoad();
		SpawnObjectManager.instance.UnLoad();
		RaidManager.instance.OnInGameFinished();

		StageManager.instance.UnLoad();

		Info_Manager.instance.Option.OnInGameFinished();

		this._InGameManager.SetActive(false);

		ResourceManager.instance.UnLoad();
	}



	/// <summary>
	/// 게임 내부에서 어떠한 데이터를 필요로 할 시 이곳에서 처리한다. 다른 매니저들또한 마찬가지.
	/// </summary>
	public IEnumerator DataSetting(Scene_Login sceneLogIn)
	{
		// The timer covers only the nested data-loading coroutine, and this coroutine resumes when
		// that one finishes.
		StartProfile();
		yield return Info_Manager.instance.DataInfo_Init(sceneLogIn);
		EndProfile();

		// The managers are set up only after the data load finishes, in this order, before the
		// login scene's progress is set to its maximum.
		SoundManager.instance.OnPatchCompleted();
		CharManager.instance.Init();
		StageManager.instance.Init();
		EffectManager.instance.Init();

		WeaponManager.instance.Init();

		SkillManager.instance.Init();
		ObjectSkillManager.instance.Init();

		EventSysManager.instance.Init();
		sceneLogIn.SetDataInitProgressValueMax();

		yield return new WaitForSeconds(0.0f);
	}

	public static void StartProfile()
	{
		endtime = 0;
		stProfileTime = Time.realtimeSinceStartup;
	}

	public static void EndProfile()
	{
		endtime = Time.realtimeSinceStartup - stProfileTime;
	}

	void Update()
	{
		this.KeyInputCheckLoop();
	}


	/// <summary>
	/// Acts only when Escape is released, and only if the scene allows it, no server-closed popup
	/// is open and no network indicator is active. The first matching case wins, in this order:
	/// navigation mode, an active dialog, a popup on the call stack, the game scene, then a
	/// scene-specific close that opens the quit box when nothing closed.
	/// </summary>
	private void KeyInputCheckLoop()
	{
		//안드로이드 BACK 버튼 체크
		if (Input.GetKeyUp(KeyCode.Escape) == true)
		{ 
			//SR_SceneManager - PopupManager - PanelManager - NaviManager - DialogManager
			if (SR_SceneManager.instance.IsNotAllowEscKey() == false
				&& UI_ServerClosed_Popup.isOpen == false
				&& GetIndicatorState() == false)
			{
				// While navigation is active, Escape does anything only on the lobby home panel,
				// and an open get-card popup on the call stack blocks it there too.
				if (EventSysManager.instance.isActiveNavi)
				{
					//로비인 경우에만 적용
					if (SR_SceneManager.instance.SceneType == SR_SceneManager.E_TYPE.SR_Lobby &&
						PanelManager.instance != null && PanelManager.instance.GetNowPanel() == PanelManager.EPANEL.HOME)
					{
                        if (UI_GetCard_Popup.IsExist && UI_PopupManager.instance.ContainCallStack(UI_GetCard_Popup.CurGetCardPopup) == true)
                        {
                            return;
                        }                        
						openQuitMsgBox(true);
					}
				}
				else if (DialogManager.instance.ActiveState() == true)
				{
					DialogManager.instance.OnClickDialog();
				}
				else if (UI_PopupManager.instance.CheckCallStack() == true)
				{
                    if (UI_GetCard_Popup.IsExist && UI_PopupManager.instance.ContainCallStack(UI_GetCard_Popup.CurGetCardPopup) == true)
                    {
                        return;
                    }
					UI_PopupManager.instance.PopCallStack();
				}
				else if (SR_SceneManager.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
				{
					UI_InGameUI_Manager.instance.EscCloseEvent();
				}
				else
				{
					bool result = false;

					switch (SR_SceneManager.instance.SceneType)
					{
						case SR_SceneManager.E_TYPE.SR_Login:
							result = Scene_Login.instance.EscCloseEvent();
							break;

						case SR_SceneManager.E_TYPE.SR_Lobby:
							if (PanelManager.instance != null)
							{
								result = PanelManager.instance.EscCloseEvent();
							}
							break;
					}

                    if(result == false)
                    {
                        openQuitMsgBox(); 
                    }
				}
			}
		}
	}

	/// <summary>
	/// The first button does nothing. The second ends the current sign-in, removes the saved last
	/// login and quits with logout, which also restarts to the title.
	/// </summary>
	public static void AppLogOut()
	{
		string msg = "Popup50";
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg(msg, "Popup4", "Popup3",
				() =>
				{
					return;
				},
				() =>
				{
                    MonoSingleton<AccountManager>.instance.UnAuthenticate(Info_Manager.instance.User.sUser.eUserType, (IXROREL.Auth.AuthBase authbase, bool result) =>
                        {
                            MonoSingleton<AccountManager>.instance.DeleteLastLoginAccount();
                            Debug.LogFormat("[LOGOUT] result:'{0}'", result);
                            AppQuit(true);
                        });
				}
				);
	}

	public void OpenMsgBoxCDNNetworkErrorRetryOrRestart(UI_MsgBoxManager.MSGBOX_EVENT funcRetry)
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg("NetworkMsg7", "Popup7", "Popup6", funcRetry,
		delegate()
		{
			AppRestart(true);
		});
	}

	/// <summary>
	/// The indicator is hidden before the box opens; the retry button runs the caller's handler and
	/// the other quits without sending the quit request.
	/// </summary>
	public void OpenMsgBoxNetworkErrorRetryOrQuit(UI_MsgBoxManager.MSGBOX_EVENT funcRetry, string strMsgKey = null)
	{
		//재시도 or 게임종료
		//연속적인 인디게이터 사용시 disappearInstant 후에 다시 appear 하면 사라지는 문제 수정.
		this.NetLoadingIndicator(false);
		if(strMsgKey == null)
		{
			strMsgKey = "NetworkMsg6+\n\n+NetworkMsg7";
		}
        
		string strNo = "Popup7";
		string strOk = "Popup8";

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg(strMsgKey, strNo, strOk, funcRetry, AppQuit_NotSendReq);
	}


	/// <summary>
	/// Both buttons quit with the server-kick flag, and the second opens the store page first.
	/// </summary>
	public void OpenMsgBoxAppUpdate(string strMsgKey)
	{
		string strNo = "Popup4";
		string strOk = "Popup3";

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg(strMsgKey, strNo, strOk,
		delegate()
		{
			GameManager.instance.AppQuit_NotSendReqWithServerKick();
		},
		delegate()
		{
			Application.OpenURL("market://details?id=com.example.game");
			GameManager.instance.AppQuit_NotSendReqWithServerKick();
		});
	}

	public void OpenMsgBoxNetworkErrorQuit(string strMsgKey)
	{
		//게임종료
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.OK, strMsgKey, GameManager.instance.AppQuit_NotSendReqWithServerKick);
	}

	/// <summary>
	/// The first button clears the stored change request but keeps a local copy, then ends sign-in
	/// for it. The second saves that request's user type as the last login and restarts.
	/// </summary>
	public void OpenMsgBoxChangeAccount()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg("Popup81", "Popup2", "Popup1",
		delegate()
		{
			Info_User.ChangeAuthInfo info = Info_Manager.instance.User._ChangeAuthInfo;

			if (info != null)
				Info_Manager.instance.User._ChangeAuthInfo = null;

			MonoSingleton<AccountManager>.instance.UnAuthenticate(info._AuthInfo, (IXROREL.Auth.AuthBase authObj, bool result) =>
			{
				Debug.LogFormat("[AccountManager] UnAuthenticate Callback. Called. Result:'{0}'", result);
			});
		},
		delegate()
		{
			Def.DEF_USER_TYPE info = Info_Manager.instance.User._ChangeAuthInfo._UserType;
			AccountManager.instance.SaveLastLoginAccount(info);
			AppRestart(true);
		});
	}


	private void openQuitMsgBox(bool bToggle = false)
	{
        MonoSingleton<UI_PopupManager>.instance.GameQuit_Popup.Open(bToggle);
	}

	/// <summary>
	/// Always sends the quit request first. With bLogout the app logs out and goes back to the
	/// title rather than closing, and then removes the saved login.
	/// </summary>
	public static void AppQuit(bool bLogout = false)
	{
		NetManager_GS.instance.Send_Req_App_Quit(1);

		if (bLogout == true)
		{
			//앱 재시작, 로그아웃
			LogOutAndRestart(false);
			AccountManager.instance.DeleteLastLoginAccount();

			if(TaiwanSDKManager.instance.LoginSuccess)
			{
				TaiwanSDKManager.instance.TeldeTraLogout();
			}
		}
		else
		{
			//바로 종료
			ApplicationQuit(false);
		}
	}

	public void StoreReviewPopupOn()
	{
		Application.OpenURL("market://details?id=com.example.game");
	}

	public static void OpenMoreGame()
	{
		Application.OpenURL("http://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	/// <summary>
	/// Tears down session state and finishes by changing to the title scene. The pending
	/// RenderIndicator call is cancelled before the indicator is switched off, so a delayed show
	/// cannot turn it back on after logout.
	/// </summary>
	private static void LogOutAndRestart(bool bServerKick = false)
	{
		Debug.Log("[GameManager] LogOutAndRestart");

		if (TaiwanSDKManager.instance.LoginSuccess == true)
			TaiwanSDKManager.instance.TeldeTraLogout();

		NetManager_GS.instance.GameLogout(bServerKick);

		Info_Manager.instance.LogOutAndRestart();



		if (EventSysManager.instance != null)
			EventSysManager.instance.ClearNaviSystem();

		PanelManager.instance.RemoveStackAll();

		UI_PopupManager.instance.MSGBOX.Clear_MsgBoxList();

		GameManager.instance.CancelInvoke("RenderIndicator");
		GameManager.instance.NetLoadingIndicator(false);

		SoundManager.instance.StopPlayBGM();

		SR_SceneManager.instance.ChangeSceneToTitle();
	}

	/// <summary>
	/// LogOutAndRestart runs here with its default, which leaves the server-kick flag false.
	/// </summary>
	public static void AppRestart(bool bSendAppQuit)
	{
		Debug.Log("[GameManager] AppRestart");
		if (bSendAppQuit == true)
			NetManager_GS.instance.Send_Req_App_Quit(1);

		LogOutAndRestart();
	}


	private void AppQuit_NotSendReqWithServerKick()
	{
		appQuitNotSendReq(true);
	}

	private void AppQuit_NotSendReq()
	{
		appQuitNotSendReq(false);
	}

	/// <summary>
	/// Disconnects without sending the quit request, then passes the same kick flag on to the
	/// process quit.
	/// </summary>
	private void appQuitNotSendReq(bool bServerKick)
	{
		Debug.Log("[GameManager] AppQuit_NotSendReq");

		NetManager_GS.instance.NetDisconnect(bServerKick);

		ApplicationQuit(bServerKick);
	}

	/// <summary>
	/// Ends the session on that manager before Application.Quit, which closes the app.
	/// </summary>
	public static void ApplicationQuit(bool bServerKick = true)
	{
		Debug.Log("[GameManager] ApplicationQuit");

		IGAW_Manager.instance.IgawCommonEndSession();
		Application.Quit();
	}

	void OnApplicationQuit()
	{
		IGAW_Manager.instance.SendAllLocalPush();
		LogWrite.instance.SendLogMessage("OnApplicationQuit : 앱종료2");
	}

	/// <summary>
	/// Local pushes are sent only when the app goes into pause, not when it resumes.
	/// </summary>
	void OnApplicationPause(bool bPause)
	{
		if (bPause == true)
		{ //앱 다운
			IGAW_Manager.instance.SendAllLocalPush();
		}
	}

	void OnApplicationFocus(bool bFocus)
	{
	}

	/// <summary>
	/// Sets the mask to MainUI and PickingUI together; OnLevelWasLoaded calls this after the game
	/// scene loads.
	/// </summary>
	public void SetDefaultMask()
	{
		this.layerController.SetEventMask(eLAYER.MainUI, eLAYER.PickingUI);
	}

	public void SetPickingMask()
	{
		Debug.Log("GameManager : Set Picking Mask");
		this.layerController.SetEventMask(eLAYER.PickingUI);
	}

	/// <summary>
	/// Shows the requested state, which turns true at once even while the indicator's display is
	/// still delayed; the Escape check reads it.
	/// </summary>
	public bool GetIndicatorState()
	{
		return this.NetIndicatorActive;
	}

	private void RenderIndicator()
	{
		this.LoadingIndicator.SetActive(this.NetIndicatorActive);
	}

	//로그인 관련 통신에서는 인디케이터 표시 X, IsNetWorking() 체크 보다 선행되어야 한다.. 흠.

	// 인디케이터를 화면 가운데에 표시한다.
	public void NetLoadingIndicator(bool bActive)
	{
		Util.SetCameraTouch(!bActive);

		this.NetIndicatorActive = bActive;
		if (bActive == true)
		{
			//OBJ_LOADING_INDICATOR : 서버 통신용 인디케이터
			this.Invoke("RenderIndicator", 0.5f);
		}
		else
		{
			//NetLoadingIndicator(true) -> NetLoadingIndicator(false) -> NetLoadingIndicator(true) 를 대비한 예외처리.
			this.CancelInvoke();

			//인디케이터가 비활성화 될 때 잠금을 걸어준다.
			this.LoadingIndicator.SetActive(this.NetIndicatorActive);
		}
	}

	//로컬푸시에 사용하기 위한 함수 
	public void Local_Push(int pushtime)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject unityActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		//local push data setting
		int _pushTime = pushtime;
		string _pushTitle = "SummonRush!";
		string _pushBody = "다함께 서먼!";

		// The fields are joined with '#'; a pushtime of 3600 gives a string starting with
		// "3600#true#" and then the title, '#' and the body.
		string _sendData = _pushTime.ToString() + "#true#" + _pushTitle + "#" + _pushBody;

		Debug.Log("sendData: " + _sendData);

		//스테미나 다회복
		unityActivity.Call("SetStaminaNotify_U", _sendData);
	}

	/// <summary>
	/// These values are held only in memory; the bundle version passed here goes to
	/// iTempBundleVersion, not to the saved value that Get_BundleVersion reads.
	/// </summary>
	public void Set_Version(int appVer, int bundleVer, int num)
	{
		this.iAppVersion = appVer;
		this.iTempBundleVersion = bundleVer;
		this.iRevisionNum = num;
	}

	public int Get_AppVersion()
	{
		return this.iAppVersion;
	}

	public int Get_RevisionNum()
	{
		return this.iRevisionNum;
	}

	/// <summary>
	/// Returns 0 when nothing has been saved under the key.
	/// </summary>
	public int Get_BundleVersion()
	{
		return EncryptPrefs.GetInt(playerPrefKeyForBundleVersion, 0);
	}

	/// <summary>
	/// Saves at once so the value persists even if the app stops right after.
	/// </summary>
	public void Set_BundleVersion(int versionNum)
	{
		EncryptPrefs.SetInt(playerPrefKeyForBundleVersion, versionNum);
		EncryptPrefs.Save();
	}

	public string GetVersionText()
	{
		//버전 형식 수정.
		StringBuilder stb = new StringBuilder();

		// If the APK version name is "1.2", the login version 3, the app version 4 and the
		// revision 5, the text is "1.2 3.4.5".
		stb.AppendFormat("{0} {1}.{2}.{3}", Util.GetAPKVersionName(), SRNet.AppCommon.iLoginVersion, this.Get_AppVersion(), this.Get_RevisionNum());

		return stb.ToString();
	}

	/// <summary>
	/// Reads the number from a method on the current Java activity, not from the value stored by
	/// Set_Version.
	/// </summary>
	public int GetAppVersion()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject unityActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		return unityActivity.Call<int>("GetAppVersion");
	}

	public static string GetBundleShortVersion()
	{
		string strVersion = string.Empty;

		strVersion = Application.version;

		return strVersion;
	}
}
