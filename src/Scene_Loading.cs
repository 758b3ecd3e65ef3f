/*
 * Drives the loading screen. Start fills the summoner image, background, text, bar colour and name
 * from one loading-text entry, then branches on the target scene. For the game scene it clears hit
 * effects, waits a frame and builds a queue of load steps from SpawnObjectManager, followed by a
 * manager step that calls ChangeToTargetScene; co_InGameLoading runs the steps one at a time and
 * moves the bar. Any other target starts the lobby bar animation and changes scene at once. The
 * profile started in Awake is ended in ChangeToTargetScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ValueDefine;

public class Scene_Loading : MonoBehaviour {
	[SerializeField] UITexture Tex_Summoner = null;		// 등장 소환사.
	[SerializeField] UITexture Tex_Background = null;	// 배경.
	[SerializeField] UILabel Label_Desc = null;			// 전투 준비 문구.
	[SerializeField] UILabel Label_CharName = null;		// 등장 소환사 명.
	[SerializeField] UISprite Sprite_Bar = null;		// 바의 색상 지정.
	[SerializeField] UISlider LoadingBar = null;		// 로딩바.

	/// <summary>
	/// Stays null until Start takes the game branch, which is how ResumeLoading tells whether
	/// in-game loading has begun.
	/// </summary>
	private Queue<SpawnObjectManager.InGameLoadInfo> _queInGameLoadInfo = null;
	private SpawnObjectManager.InGameLoadInfo _currInGameLoadInfo = null;
	private int _totalInGameLoadCount = 0;
	private int _currInGameLoadCount = 0;

	void Awake()
	{
		GameManager.StartProfile();
	}

	void OnDestroy()
	{
		Tex_Summoner = null;
		Tex_Background = null;
		Label_Desc = null;
		Label_CharName = null;
		Sprite_Bar = null;
		LoadingBar = null;
		_queInGameLoadInfo = null;
		_currInGameLoadInfo = null;
	}

	void OnEnable()
	{
		ResumeLoading();
	}

	IEnumerator Start()
	{
		LoadingBar.value = 0.0f;

		SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "SetGauageStep():: 0 / 0, 0\n");

		// 정보 불러오기.
		Info_LoadingText.SLoadingText sInfo = Info_Manager.instance.LoadingText.GetLoadingText();

		// 이미지 파일.
		Tex_Summoner.mainTexture = sInfo.GetCharImage();
		Tex_Background.mainTexture = sInfo.GetBackgroundImage();

		// 텍스트.
		Label_Desc.text = sInfo.GetText();

		// 바 색상.
		Sprite_Bar.color = sInfo.GetBackgroundColor();

		// 캐릭터 명.
		Label_CharName.text = sInfo.GetCharNameText();

		if (SR_SceneManager.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game)
		{
			ObvaTro.MemoryScope.BeginScope(SR_SceneManager.instance.SceneTypeTo.ToString());

			GameManager.instance.InGameInit();

			// 적 미리 로딩
			EffectManager.instance.ClearSkillHitEffectList();
			_queInGameLoadInfo = new Queue<SpawnObjectManager.InGameLoadInfo>();
			_currInGameLoadInfo = null;
			yield return null;

			StartInGameSpawnObject();
		}
		else
		{
			StartLobbyLoad();
			ObvaTro.MemoryScope.EndScope();
			ChangeToTargetScene();
		}
	}

	/// <summary>
	/// OnEnable runs before Start, so on first activation the queue is still null and this returns.
	/// Coroutines stop when the GameObject is deactivated, so after a re-enable this either
	/// rebuilds the queue when no step is current or restarts the coroutine on the current step,
	/// calling its DoLoad again.
	/// </summary>
	void ResumeLoading()
	{
		if (_queInGameLoadInfo == null)
			return;

		if (_currInGameLoadInfo == null)
			StartInGameSpawnObject();
		else
			StartCoroutine(co_InGameLoading());
	}

	void StartInGameSpawnObject()
	{
		_currInGameLoadCount = 0;
		// The total comes from SpawnObjectManager; the manager step is enqueued after those steps,
		// so it runs last.
		_totalInGameLoadCount = SpawnObjectManager.instance.PushSpawnObjectTo(ref _queInGameLoadInfo);
		// GameMgr는 작업 종료시 다시 대기상태로 돌아감.
		_queInGameLoadInfo.Enqueue(new SpawnObjectManager.InGameMgrLoadInfo(ChangeToTargetScene));
		_currInGameLoadInfo = _queInGameLoadInfo.Dequeue();
		StartCoroutine(co_InGameLoading());
	}

	IEnumerator co_InGameLoading()
	{
		LoadingBar.value = 0.0f;
		while (_currInGameLoadInfo != null)
		{
			yield return _currInGameLoadInfo.DoLoad();
			_currInGameLoadCount += _currInGameLoadInfo.Count;
			// The bar shows summed step Counts over the total: with a total of 40 and steps of 10
			// and 30 it reads 0.25, then 1.0.
			LoadingBar.value = (float)_currInGameLoadCount / (float)_totalInGameLoadCount;

			if (0 < _queInGameLoadInfo.Count)
				_currInGameLoadInfo = _queInGameLoadInfo.Dequeue();
			else
				_currInGameLoadInfo = null;
		}

		Debug.Log("------------------------------------------- InGameLoading Done!!");
	}

	void StartLobbyLoad()
	{
		StartCoroutine(co_LobbyLoading());
	}

	IEnumerator co_LobbyLoading()
	{
		while (LoadingBar.value <= 1.0f)
		{
			// Adds 0.33 each frame, so about three frames fill the bar.
			LoadingBar.value = LoadingBar.value + 0.33f;

			yield return null;
		}
	}

	void ChangeToTargetScene()
	{
		GameManager.EndProfile();

		SR_SceneManager.instance.ChangeToTargetScene();
	}
}
