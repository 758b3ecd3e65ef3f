/*
 * Runs the login scene from intro to authentication. Awake loads the update and login-setting
 * panels; Start records version info and plays the intro, whose end sends a version-check connect
 * request. StartPatch then runs co_StartPatch, which resets the bundle and asset managers, waits
 * for predownload readiness, asks the user about the download size, and waits for both managers to
 * initialize. On success co_DataSetting loads game data, waits briefly for platform authentication
 * and calls CheckAuth, which opens the login panel. Login buttons feed doAuthenticate, whose
 * result reaches SendLoginConnect. Patch errors end in a one-button message that quits, retries or
 * opens the store.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SRNet;
using SRDefine;
using ValueDefine;
using SRBaas;
using BestHTTP;

public class Scene_Login : MonoSingleton<Scene_Login>
{
	public static bool bLogining = false;			// 서버로 로그인 요청을 하는 동안 혹시 다른 로그인 시도가 들어오지 않도록 처리하기 위해 만든 변수
	[SerializeField] private GameObject Panel_Intro = null;
	private UI_Panel_Update _uiPanelUpdate = null;
	private UI_Panel_LogInSetting _uiPanelLoginSetting = null;
	private UI_Term_Popup _termPopup = null;


	enum PATCH_STATUS
	{
		NORMAL,
		COMMON_ERROR,
		UPDATE_CLIENT,
		LOAD_VERSION_FAILED,
		CONNECT_FAILED,
	}
	/// <summary>
	/// Reset to NORMAL at the start of each patch run; co_VersionCheck sets it, and co_StartPatch
	/// reads it.
	/// </summary>
	private PATCH_STATUS _ErrorStatus;

	#region Login
	/// <summary>
	/// Reached only from co_DataSetting, after patching and data setup are done; it shows the login
	/// panel before starting the SDK login.
	/// </summary>
	private void CheckAuth()
	{
		Debug.Log("[Scene_Login] CheckAuth");
		_uiPanelLoginSetting.SetActive(true);
		MonoSingleton<TaiwanSDKManager>.instance.TeldeTraLogin();
	}

	/// <summary>
	/// The result comes back through OnAuthResult with the same user type.
	/// </summary>
	private void doAuthenticate(Def.DEF_USER_TYPE usertype)
	{
		AccountManager.instance.Authenticate(usertype, OnAuthResult);
	}

	// 어쏘라이즈 완료
	public void OnAuthResult(bool result, Def.DEF_USER_TYPE usertype, IXROREL.Auth.AuthBase authbase)
	{
		// On success the panel is told first, then the member ID, token and raw result are
		// forwarded with an empty user ID; on failure the login panel is shown again so the user
		// can retry.
		if (result)
		{
			_uiPanelLoginSetting.OnAuthSuccess();
			SendLoginConnect(usertype, authbase.MemberID, authbase.AuthToken, string.Empty, authbase.RawResult);
		}
		else
		{
			Debug.Log("[Scene_Login] Auth. Fail");
			_uiPanelLoginSetting.SetActive(true);
		}
	}

	/// <summary>
	/// Static so it can be called without the scene instance. bLogining is set before the request,
	/// and within this scene only Awake clears it. User info is stored before the connect request
	/// is sent.
	/// </summary>
	public static void SendLoginConnect(Def.DEF_USER_TYPE userType, string strMemberID, string strToken, string strUserID, string strRawResult)
	{
		Debug.LogFormat("[Scene_Login] Auth. Success: {0} usertype : {1}", strMemberID, (byte)userType);
		bLogining = true;

		//로그인 정보를 셋팅한다.
		Info_Manager.instance.User.SetUser(userType, strMemberID, strToken, strUserID, strRawResult);

		NetManager_AS.instance.Send_Req_AS_Login_Connect(EAS_CONNECT_TYPE.ECONNECT_LOGIN);
	}

	public void OnClickLogin_Guest()
	{
		// The first callback does nothing; the second authenticates platform services and then
		// starts guest authentication.
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg("Login16", "Popup2", "Popup1", () => {
			// no action
		}, () => {
			MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.SPAuthenticate();
			doAuthenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST);
		});
	}
	public void OnClickLogin_Member_Google()
	{
		doAuthenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS);
	}
	public void OnClickLogin_Member_Facebook()
	{
		doAuthenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_FACEBOOK);
	}
	public void OnClickLogin_Member_GameCenter()
	{
		doAuthenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_GAMECENTER);
	}
	#endregion //Login

	/// <summary>
	/// The intro panel stays hidden until Start, and both panels are created under this object's
	/// GameObject.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		Panel_Intro.SetActive(false);

		GameObject goParent = this.cachingGO;
		_uiPanelUpdate = UI_Panel_Update.LoadPanel(goParent);
		_uiPanelLoginSetting = UI_Panel_LogInSetting.LoadPanel(goParent);

		GameManager.instance.SetDefaultMask();

		bLogining = false;

		_uiPanelLoginSetting.SetActiveLogInButtons(this);
	}

	protected override void OnDestroy()
	{
		Panel_Intro = null;
		_uiPanelUpdate = null;
		_uiPanelLoginSetting = null;
		_termPopup = null;

		base.OnDestroy();
	}

	/// <summary>
	/// Version info is written first; the intro is then shown and watched, and its end calls
	/// onIntroPlayEnd.
	/// </summary>
	void Start()
	{
		Init_VersionInfo();
		
		Panel_Intro.SetActive(true);
		EffectAnimWatcher introAnimWatcher = EffectAnimWatcher.Create(Panel_Intro);
		introAnimWatcher.CheckStart(onIntroPlayEnd);
	}

	void Init_VersionInfo()
	{
		int iBundleVersion = Util.GetBundleVersion();
		int iRevisionVersion = Util.GetRevisionNumber();

		// A stored bundle version of 0 is treated as none and seeded with the app's bundle
		// version; the version triple is set from the app version, the stored bundle version and
		// the revision.
		if (0 == GameManager.instance.Get_BundleVersion())
		{
			//로컬에 저장된 번들버젼이 없으면, 넷매니저와 통신하기 전에 인트로씬의 버전 체크 후 리비전 0번으로 초기화
			GameManager.instance.Set_BundleVersion(iBundleVersion);
		}

		Debug.LogFormat("AppVersion : {0}", GameManager.instance.GetAppVersion().ToString());
		GameManager.instance.Set_Version(GameManager.instance.GetAppVersion(), GameManager.instance.Get_BundleVersion(), iRevisionVersion);
	}

	private void onIntroPlayEnd(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		Debug.Log("[Scene_Login] IntroPlayEnd");
		TermsCheck();
	}

	public void TermsCheck()
	{
		VersionCheckFromServer(); // 마켓보다는 서버버전이 우선순위가 높으므로 서버 버전체크 먼저 실행
	}
	
	public void VersionCheckFromServer()
	{   //페일오버 체크 때 사용될 것이므로 private으로 확장하지 말 것
		// 베스트 서버 우회 때 사용하는 서버 어드레스는 releasecheck 시에만 가져옴
		DefAddr.instance.SetAddr();

		Debug.LogFormat("[Scene_Login] VersionCheck, ServerAddr: {0},{1}", DefAddr.instance.NET_GAME_SERVER_ADDR, DefAddr.instance.NET_GAME_SERVER_PORT.ToString());
		Debug.Log("[Scene_Login] Send_Req_AS_Login_Connect(CONNECT_VERSION_CHECK)");
		SRNet.NetManager_AS.instance.Send_Req_AS_Login_Connect(EAS_CONNECT_TYPE.ECONNECT_VERSION_CHECK);
	}

	#region Patch

	/// <summary>
	/// Also the retry entry point for ReconnectDownload, which stops all coroutines before calling
	/// this.
	/// </summary>
	public void StartPatch()
	{
		Debug.Log("SPAuthenticate start");
		MonoSingleton<GPGAndGameCenterManager>.instance.Authenticate();
		StartCoroutine(co_StartPatch());
	}

	private IEnumerator co_StartPatch()
	{
		Debug.Log("[Scene_Login] StartPatch");

		_ErrorStatus = PATCH_STATUS.NORMAL;
		_uiPanelUpdate.OnStartPatch();
		// Started by name so that co_DataSetting can stop it with StopCoroutine(string), which
		// only stops coroutines started by name.
		StartCoroutine("co_UpdatePatchCount");

		yield return new WaitForSeconds(0.1f);

		// Both managers are cleared before init so that a retry starts from a fresh state.
		ObvaTro.BundleManager.ClearManager();
		ObvaTro.AssetManager.ClearManager();

		ObvaTro.BundleManager.InitManager(_uiPanelUpdate);

		if (ObvaTro.BundleSettings.Load().loadFromStreamingAssets == false)
		{
			// 준비.
			if (_ErrorStatus != PATCH_STATUS.NORMAL)
			{
				PatchMessage_OneButton(_ErrorStatus, "Patch1");
				yield break;
			}

			// 버젼 체크.
			if (_ErrorStatus == PATCH_STATUS.UPDATE_CLIENT)
			{
				PatchMessage_OneButton(PATCH_STATUS.UPDATE_CLIENT, "Patch2");
				yield break;
			}
		}

		// wait for predownload
		bool bWaitRetryButtonClick;
		// Polled every frame. On a CDN timeout the coroutine holds until the message box callback
		// clears the flag, then retries manager init and keeps polling; a manager error ends the
		// patch.
		while (ObvaTro.BundleManager.isReadyPredownload == false)
		{
			// CDN 서버가 요청에 응답이 없을 때 - Timeout
			if (ObvaTro.BundleManager.isCDNRespondWaitTimeOver)
			{
				// 요청 타임 아웃시 처리
				// 다시 시도하기 or 인터넷 요청하러 가기
				bWaitRetryButtonClick = true;
				GameManager.instance.OpenMsgBoxCDNNetworkErrorRetryOrRestart(() =>
				{
					bWaitRetryButtonClick = false;
				});

				while (bWaitRetryButtonClick)
				{
					yield return null;
				}
				Debug.Log("[Scene_Login] StartPatch - Retry CND Approach");
				ObvaTro.BundleManager.RetryInitManager(_uiPanelUpdate);
			}
			else if (ObvaTro.BundleManager.isError == true)   //download manifest failed.
			{
				onPatchFailed();
				yield break;
			}
			yield return null;
		}
        //최소 용량 체크
		CheckUpdateSize(ObvaTro.BundleManager.Instance.totalPreloadSize);

		while (ObvaTro.BundleManager.isInitialized == false)
		{
			if (ObvaTro.BundleManager.isError == true)   //fail.
			{
				onPatchFailed();
				yield break;
			}
			yield return null;
		}

		Debug.Log("[Scene_Login] InitAssetManager");
		// The asset manager is initialized only after the bundle manager reports that it is
		// initialized.
		ObvaTro.AssetManager.InitManager();

		while (ObvaTro.AssetManager.isInitialized == false)    //success.
		{
			if (ObvaTro.AssetManager.isError == true)   //fail.
			{
				onPatchFailed();
				yield break;
			}
			yield return null;
		}

		onPatchComplete();
	}

	/// <summary>
	/// Compares the local Version resource's BundleVersion with the server Version.txt's
	/// ClientVersion and records only a status. A download error or empty text sets CONNECT_FAILED.
	/// </summary>
	IEnumerator co_VersionCheck()
	{
		TextAsset version = Resources.Load<TextAsset>("Version");
		if (version == null)
		{
			Debug.LogError("Load Version File Failed!");
			_ErrorStatus = PATCH_STATUS.LOAD_VERSION_FAILED;
			yield break;
		}

		Dictionary<string, object> dicClientVersion = LitJson.JsonMapper.ToObject<Dictionary<string, object>>(version.text);

		object localversion = null;
		if (dicClientVersion.TryGetValue("BundleVersion", out localversion))
		{
			string url = ObvaTro.BundleManager.GetDownloadUrl("Version.txt");
			Dictionary<string, object> dicServerVersion = null;
			using (WWW www = new WWW(url))
			{
				yield return www;

				if (!string.IsNullOrEmpty(www.error))
				{
					_ErrorStatus = PATCH_STATUS.CONNECT_FAILED;
					yield break;
				}

				if (string.IsNullOrEmpty(www.text))
				{
					_ErrorStatus = PATCH_STATUS.CONNECT_FAILED;
					yield break;
				}

				dicServerVersion = LitJson.JsonMapper.ToObject<Dictionary<string, object>>(www.text);
			}

			if (dicServerVersion != null)
			{
				int localver = 0;
				// A failed parse leaves 0; for example, local 12 and server 13 gives
				// UPDATE_CLIENT, while equal values leave the status unchanged.
				int.TryParse(localversion.ToString(), out localver);

				int serverver = 0;
				int.TryParse(dicServerVersion["ClientVersion"].ToString(), out serverver);

				if (serverver > localver)
				{
					_ErrorStatus = PATCH_STATUS.UPDATE_CLIENT;
				}
			}
		}
	}

	/// <summary>
	/// On a carrier network the user sees two prompts, a first confirmation and then the size
	/// prompt. On a local network only the size prompt appears; with no network a CONNECT_FAILED
	/// message offers a reconnect. In each prompt the first callback shows a COMMON_ERROR message,
	/// which quits, and the second starts predownload.
	/// </summary>
	private void CheckUpdateSize(long updatesize)
	{
		Debug.Log("[Scene_Login] CheckUpdateSize");
		if (updatesize > 0)
		{
			NetworkReachability networkstate = Util.CheckNetworkState();
			// One builder is shared with the callbacks, and each path appends to it once before it
			// is shown.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (networkstate == NetworkReachability.ReachableViaCarrierDataNetwork)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg("Patch3", "Popup4", "Popup3",
																		() =>
																		{
																			PatchMessage_OneButton(PATCH_STATUS.COMMON_ERROR, "Patch6");
																		},
																		() =>
																		{
																			const string kSizeFormat = "Patch4";
																			string text = MonoSingleton<Info_Manager>.instance.String.GetString(kSizeFormat);
																			// The Patch4 string is used as a format, filled with
																			// the size turned into readable units.
																			sb.AppendFormat(text, Util.ConvertByteToSize(updatesize));

																			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg(sb.ToString(), "Popup2", "Popup1",
																								() =>
																								{
																									PatchMessage_OneButton(PATCH_STATUS.COMMON_ERROR, "Patch5");
																								},
																								() =>
																								{
																									//download it!
																									ObvaTro.BundleManager.Instance.StartPredownload();
																								});
																		});
			}
			else if (networkstate == NetworkReachability.ReachableViaLocalAreaNetwork)
			{
				const string kSizeFormat = "Patch4";
				string text = MonoSingleton<Info_Manager>.instance.String.GetString(kSizeFormat);
				sb.AppendFormat(text, Util.ConvertByteToSize(updatesize));

				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg(sb.ToString(), "Popup2", "Popup1",
													() =>
													{
														PatchMessage_OneButton(PATCH_STATUS.COMMON_ERROR, "Patch5");
													},
													() =>
													{
														//download it!
														ObvaTro.BundleManager.Instance.StartPredownload();
													});
			}
			else
			{
				PatchMessage_OneButton(PATCH_STATUS.CONNECT_FAILED, "Patch7");
			}
		}
		else
		{
			ObvaTro.BundleManager.Instance.StartPredownload();
		}
	}

	/// <summary>
	/// errorMsg is a string-table key that is replaced by its text. On the button, UPDATE_CLIENT
	/// opens the store page, CONNECT_FAILED offers a reconnect, and every other status quits the
	/// app.
	/// </summary>
	private void PatchMessage_OneButton(PATCH_STATUS status, string errorMsg)
	{
		errorMsg = MonoSingleton<Info_Manager>.instance.String.GetString(errorMsg);
		Debug.LogFormat("[PatchMessage]: {0}", errorMsg);

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OneButton,
													UI_MsgBoxManager.EBUTTON_TYPE.Default,
													errorMsg,
													() =>
													{
														switch (status)
														{
															case PATCH_STATUS.UPDATE_CLIENT:
																{
																    // 마켓 관련 텍스트 때문에 teldetra 처리를 하지 못해서, 타 언어의 경우 app이름만 바꿀 수가 없어서 아이디를 넣었을 경우 한국어로 처리됨... 
																	Application.OpenURL("market://details?id=com.teldetra.google.srh");
																}
																break;
															case PATCH_STATUS.CONNECT_FAILED:
																ReconnectDownload();
																break;
															default:
																GameManager.AppQuit();
																break;
														}
													});
	}

	/// <summary>
	/// The first callback quits. The second stops every coroutine first so that the old patch and
	/// progress coroutines do not run alongside the new ones.
	/// </summary>
	private void ReconnectDownload()
	{
		string strMsg = MonoSingleton<Info_Manager>.instance.String.GetString("Patch12");
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg(strMsg, "Popup2", "Popup1",
										() =>
										{
											GameManager.AppQuit();
										},
										() =>
										{
											StopAllCoroutines();
											StartPatch();
										});
	}

	/// <summary>
	/// Acts only while maxCount is nonzero and the bundle manager is not yet initialized. It logs
	/// when the count changes, shows the first request's progress, and ends once curPreloadCount
	/// reaches maxCount with the request list null.
	/// </summary>
	private IEnumerator co_UpdatePatchCount()
	{
		int iPrevCount = 0;
		while (true)
		{
			int maxCount = ObvaTro.BundleManager.Instance.maxPreloadCount;
			if (maxCount != 0 && !ObvaTro.BundleManager.isInitialized)
			{
				if (iPrevCount != ObvaTro.BundleManager.Instance.curPreloadCount)
				{
					Debug.Log(string.Format("Scene_Login : Patch download count - {0}", ObvaTro.BundleManager.Instance.curPreloadCount));
					iPrevCount = ObvaTro.BundleManager.Instance.curPreloadCount;
				}

				bool bExistDownLoadBundle = (ObvaTro.BundleManager.Instance.listPreloadRequests != null && 0 < ObvaTro.BundleManager.Instance.listPreloadRequests.Count);
				if (bExistDownLoadBundle)
				{
					//기본적으로 리스트의 첫번째 번들이 다운로드를 받는 상태이기 때문에, 그것에 대한 progress값을 전달
					float fProgressValue = ObvaTro.BundleManager.Instance.listPreloadRequests[0].progress;
					_uiPanelUpdate.SetProgressValue_Patch(fProgressValue, ObvaTro.BundleManager.Instance.curPreloadCount, maxCount);
				}
				else if (ObvaTro.BundleManager.Instance.curPreloadCount >= maxCount && ObvaTro.BundleManager.Instance.listPreloadRequests == null)
				{
					_uiPanelUpdate.SetProgressValueMax();
					Debug.Log("[Scene_Login] UpdatePatchCount End");
					yield break;
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Logs both managers' errors, then shows a one-button message that quits the app.
	/// </summary>
	private void onPatchFailed()
	{
		Debug.Log("[Scene_Login] Patch Failed");
		Debug.LogError(ObvaTro.BundleManager.error);
		Debug.LogError(ObvaTro.AssetManager.error);

		const string kEndMsg = "Toast83";
		string endMsg = MonoSingleton<Info_Manager>.instance.String.GetString(kEndMsg);
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OneButton,
													UI_MsgBoxManager.EBUTTON_TYPE.Default,
													endMsg,
													() =>
													{
														GameManager.AppQuit();
													});
	}

	/// <summary>
	/// The pending bundle version is stored only here, after both managers have initialized.
	/// </summary>
	private void onPatchComplete()
	{
		Debug.Log("[Scene_Login] Patch Completed");
		GameManager.instance.Set_BundleVersion(GameManager.instance.iTempBundleVersion);

		StartCoroutine(co_DataSetting());
	}

	/// <summary>
	/// Stops the progress polling, runs the game manager's data setup with this scene passed in,
	/// hides the update panel, waits a frame end and the authentication wait, then opens login.
	/// </summary>
	IEnumerator co_DataSetting()
	{
		Debug.Log("[Scene_Login] Start Data Setting");

		StopCoroutine("co_UpdatePatchCount");

		yield return StartCoroutine(GameManager.instance.DataSetting(this));
		_uiPanelUpdate.SetActive(false);

		yield return new WaitForEndOfFrame();

		yield return StartCoroutine(co_GameCenterAuthenticating());

		CheckAuth();
	}

	/// <summary>
	/// 데이터 셋팅이 종료 된 후 개임센터가 Authentication 지연인지 확인
	/// MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.GetIsAuthentication() 가 진행중이면 5초까지 대기
	/// 5초까지 해도 GetIsAuthentication 가 true 이면 걍 진행함.
	/// </summary>
	/// <returns></returns>
	IEnumerator co_GameCenterAuthenticating()
	{
		// If the flag clears after 2.5 s, the loop exits at the next check at 3 s; if it never
		// clears, it breaks when count reaches 5.
		int count = 0;
		while (MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.GetIsAuthentication())
		{
			if (count == 5)
			{
				Debug.Log("GameCenter Authentication Wait Time : " + count);
				break;
			}

			count++;

			yield return new WaitForSeconds(1f);
		}
	}
	#endregion //Patch
	
	public void OpenSelectGameServerView()
	{
		Debug.Log("Scene_Title::OpenStartPanel");

		// 서버선택 패널 열림.
		_uiPanelLoginSetting.OnOpenSelectGameServerView();
		
	}

	/// <summary>
	/// 서버 채널을 변경한다.
	/// </summary>
	public void ChangeServer(Info_Channel.ChannelInfo serverInfo)
	{
		_uiPanelLoginSetting.ChangeServer(serverInfo);
	}

	public void SetDataInitProgressValueMax()
	{
		_uiPanelUpdate.SetProgressValueMax();
	}

	/// <summary>
	/// Passes the current and total data-init step counts to the update panel.
	/// </summary>
	public void SetDataInitProgressValue(int iCurr, int iCount)
	{
		_uiPanelUpdate.SetProgressValue_DataInit(iCurr, iCount);
	}

	public bool EscCloseEvent()
	{
		// The return value comes from the login settings panel.
		return _uiPanelLoginSetting.EscCloseEvent();
	}

}
