using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using MiniJSON;

public class SR_SceneManager : MonoSingleton<SR_SceneManager>
{
	private bool	_isSceneLoading = false;

	/// <summary>
	/// Only updated when a change completes, so during loading it still names the scene being left.
	/// </summary>
	private E_TYPE	_sceneTypeFrom = E_TYPE.None;
	private E_TYPE	_sceneTypeTo = E_TYPE.None;
	
	private string _levelName;

	public AsyncOperation levelasync;

	#region Property

	public bool IsSceneLoading
	{
		get { return _isSceneLoading; }
	}

	public E_TYPE SceneType
	{
		get
		{
			// Reports SR_Loading for the whole change, including direct loads that never enter the
			// loading scene.
			return	(_isSceneLoading) ? E_TYPE.SR_Loading : _sceneTypeFrom;
		}
	}
	
	public E_TYPE SceneTypeTo
	{
		get
		{
			return _sceneTypeTo;
		}
	}
	
	public E_TYPE SceneTypeFrom
	{
		get
		{
			return _sceneTypeFrom;
		}
	}
	#endregion Property

	#region Static Function

	public static string GetLevelByName()
	{
		string retString = string.Empty;

		retString = SceneManager.GetActiveScene().name;

		return retString;
	}
	
	public static int GetLevelByNumber()
	{
		int retInt = -1;

		retInt = SceneManager.GetActiveScene().buildIndex;

		return retInt;
	}

	public static bool IsLevelEquals (string levelName)
	{
		return	GetLevelByName().Equals(levelName);
	}
	
	public static bool IsLevelEquals (GameManager.eScene_Type sceneType)
	{
		return	IsLevelEquals((int)sceneType);
	}
	
	public static bool IsLevelEquals (int levelNumber)
	{
		return	GetLevelByNumber().Equals(levelNumber);
	}

	#endregion Static Function

	protected override void Awake()
	{
		base.Awake();

		// 씬 변경시에도 객체를 파괴하지 않음.
		DontDestroyOnLoad (this);
	}

	#region Public Function

	public bool CheckLoading()
	{
		return	_isSceneLoading;
	}
	
	private static void loadScene(string seneName)
	{
		SceneManager.LoadScene(seneName);
	}

	public static void StartSummonRush()
	{
		loadScene(E_TYPE.SR_Start.ToString());
	}

	public void ChangeSceneToTitle()
	{
		ChangeScene(E_TYPE.SR_Title);
	}
	
	public void ChangeSceneToLogin()
	{
		ChangeScene(E_TYPE.SR_Login);
	}
	
	public void ChangeSceneToPrologue()
	{
		ChangeScene(E_TYPE.SR_Prologue);
	}

	public void ChangeSceneToSummonerSelect()
	{
		ChangeScene(E_TYPE.SR_SummonerSelect);
	}

	public void ChangeSceneToLobby()
	{
		ChangeScene(E_TYPE.SR_Lobby);
	}
	
	public void ChangeSceneToInGame()
	{
		ChangeScene(E_TYPE.SR_Game);
	}

	/// <summary>
	/// 타이틀 씬이나 로딩 씬을 경유하는 경우라면 로딩 씬을 거치지 않음.
	/// 로딩 씬 경유 후 타이틀 씬으로 진입하는 경우도 로딩씬을 거치지 않음.(타이틀이나 로그인은 바로 들어감)
	/// </summary>
	/// <param name="eType">씬을 변경할 Type</param>
	public void ChangeScene(E_TYPE eType)
	{
		_isSceneLoading = true;
		
		_sceneTypeTo = eType;

		// 이전 사운드는 플레이 중지, 그동안 이벤트가 하나도 없으면 아이들 사운드 플레이
		if(MonoSingleton<SoundManager>.instance != null)
			MonoSingleton<SoundManager>.instance.OnChangeScene(_sceneTypeFrom, _sceneTypeTo);

		// 싱글톤 인스턴스들 클리어 등...
		ClearSingletonData();
		
		// These four scenes load straight away after unloading assets; any other target first
		// loads the SR_Loading scene and does not call ChangeToTargetScene from here.
		if (_sceneTypeTo == E_TYPE.SR_Title || _sceneTypeTo == E_TYPE.SR_Login || _sceneTypeTo == E_TYPE.SR_Prologue || _sceneTypeTo == E_TYPE.SR_SummonerSelect)
		{
			Debug.Log("SR_SceneManager : start ChangeToTargetScene");
			ChangeToTargetScene();
		}
		else
		{

			_levelName = E_TYPE.SR_Loading.ToString();

			loadScene (_levelName);

			System.GC.Collect();
		}
	}

	/// <summary>
	/// 싱글톤 인스턴스들의 데이터 정리. 각 매니저들에 OnDestory를 만들어 처리해줄수도...
	/// </summary>
	private void ClearSingletonData()
	{
		// Leaving the game scene releases in-game data; any other scene unloads touch and panel
		// objects instead.
		if(_sceneTypeFrom == E_TYPE.SR_Game)
		{
			MonoSingleton<GameManager>.instance.InGameRelease();
		}
		else
		{
			MonoSingleton<TouchManager>.instance.UnLoad();

			MonoSingleton<PanelManager>.instance.ClearPanelObject();
		}
		MonoSingleton<DialogManager>.instance.ClearDialogManager();
		MonoSingleton<UI_PopupManager>.instance.ClearPopupStack();
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.Clear_MsgBoxList();
		// Selecting Manager Clear
		MonoSingleton<MLObjectTagManager>.instance.ClearObjectTagDic();
	}
	
	// 씬을 변경하기 전 메모리를 정리하는 코드 작성
	// 씬 변경이 완료되고 진행하는 이벤트 추가
	public void ChangeToTargetScene()
	{
		_levelName = _sceneTypeTo.ToString();

		// 메모리를 먼저 정리해본다... 
		// 가비지 컬렉션을 강제로 돌려보고 메모리 캐쉬들을 초기화 한다.
		
		System.GC.Collect();

		// Stops any change already running so two async loads cannot overlap.
		StopAllCoroutines();

		StartCoroutine (co_UnloadAssetsAndLoadLevelAsync ());
	}

	private IEnumerator co_UnloadAssetsAndLoadLevelAsync()
	{
		//Resources.UnloadUnusedAssets할때 에셋은 프리팹으로 등록되어 있는 모든 Texture가 메모리에 로드되어 있는 상태의 경우 언로드되지 않습니다.
		//그렇기 때문에 프리팹 캐시를 날려줌.
		NcMaterialCache.clear ();

		AsyncOperation async = Resources.UnloadUnusedAssets ();
		
		while (!async.isDone)
		{
			yield return async;
		}
			
		levelasync = SceneManager.LoadSceneAsync (_levelName);
		
		while (!levelasync.isDone)
		{
			yield return levelasync;

			yield return new WaitForEndOfFrame();

				float p = levelasync.progress * 100;
				
				int pRounded = Mathf.RoundToInt(p);
				
				if (pRounded < 100)
				{
					Debug.Log(pRounded + "%");
				}
		}

		// Runs only after both the unload and the load finish; only then does _isSceneLoading go
		// back to false.
		onSceneChangeCompleted();
	}
	
	private void onSceneChangeCompleted()
	{
		// 타이틀은 BGM이 재생되지 않기 때문에
		// 로그인 씬에서 로비씬으로 왔을 때 BGM 재생을 변경
		_isSceneLoading = false;
		
		// 이전 사운드는 플레이 중지, 그동안 이벤트가 하나도 없으면 아이들 사운드 플레이
		if(MonoSingleton<SoundManager>.instance != null)
			MonoSingleton<SoundManager>.instance.PostChangeScene(_sceneTypeTo);
		
			HudMgr.PostChangeScene();
		CineBattleCryEfxMgr.PostChangeScene();

		
		if(_sceneTypeTo != E_TYPE.SR_Game)
		{
		//인게임에 들어가면 캐시의 터치정보는 리셋되어 있어야한다.
			MonoSingleton<TouchManager>.instance.Load();
		}
		

		// 씬 변경 이벤트 실행
		// EVENT_SYSTEM
		if (_sceneTypeFrom == E_TYPE.SR_Login && _sceneTypeTo == E_TYPE.SR_Lobby
			|| _sceneTypeTo == E_TYPE.SR_Prologue)
			// 로비 씬은 설정이 있기 때문에 로딩씬에서 다 막아놨는데 다시 수행
			MonoSingleton<EventSysManager>.instance.CheckEventLobbyOnce();
		
		// Lobby, InGame 씬이면 이벤트 시스템 초기화
		if (_sceneTypeTo == E_TYPE.SR_Game || _sceneTypeTo == E_TYPE.SR_Lobby)
			MonoSingleton<EventSysManager>.instance.PostChangeScene();
	
		
		// 2. Login 씬에서 Lobby 씬으로 바꼈고
		// 3. 현재 가장 마지막에 첨부된 공지사항을 보지 못했으면 공지사항 오픈
		if (_sceneTypeFrom == E_TYPE.SR_Login || _sceneTypeFrom == E_TYPE.SR_Game)
		{
			if (_sceneTypeTo == E_TYPE.SR_Lobby && MonoSingleton<IGAW_Manager>.instance.bFirstInLobby == false)
			{
				MonoSingleton<IGAW_Manager>.instance. ShowNoticePopup( );
			}
		}
		
		
		// After this, IsOnComplete is true again until the next ChangeScene.
		_sceneTypeFrom = _sceneTypeTo;
	}

	// 씬 변경이 가능한 상태일때만 씬 변경 하도록
	public bool IsOnComplete()
	{
		// False from ChangeScene until onSceneChangeCompleted, which marks a change in progress.
		return _sceneTypeFrom == _sceneTypeTo;
	}
	
	// ESC Key 동작을 막아야 하는 경우
	public bool IsNotAllowEscKey()
	{
		return	_isSceneLoading ||
				_sceneTypeFrom == E_TYPE.SR_Title;
	}
	
	public void RequestFloatingMenu()
	{
	}
	
	public void HideFloatingMenu()
	{
	}
	
	public void OnFloatingSuccess()
	{
	}
	#endregion Public Function

	#region SubClass
	
	public enum E_TYPE
	{
		None = 0,
		EmptyScene,
		SR_Init,
		SR_Start,
		SR_Title,
		SR_Login,
		SR_Prologue,
		SR_SummonerSelect,
		SR_Lobby,
		SR_Loading,
		SR_Game
	}

	#endregion SubClass
}
