/*
 * Drives a slide-out icon box in the top bar that snaps closed, with its arrow unflipped, each
 * time it is enabled. ForceOpen and OnClickBtn use DOTween to move it between _ClosePos and
 * _OpenPos. Open state is read back from the current local position. Pressing the init-time info
 * fills a panel with localized lines and starts a repeating countdown in localTimeWork, under a
 * single key, that shows the time left until the server reset. Releasing it hides the panel and
 * stops the repeat.
 */
using UnityEngine;
using DG.Tweening;

public class UI_Top_IconBox : CachingMonoBehaviour 
{
	const string strServerInitTime = "ServerInitTime";

	[SerializeField]
	private Vector3 _ClosePos;

	[SerializeField]
	private Vector3 _OpenPos;

	[SerializeField]
	private float _Duration;

	[SerializeField]
	private Transform _ArrowTR;

	[SerializeField]
	private UILabel Label_remainTimeToInit;

	[SerializeField]
	private UILabel Label_InitTimeInfo;
	
	[SerializeField]
	private GameObject goInitTimeInfo;

	[SerializeField]
	private GameObject goNaverCafePlugin;

	LocalRefeatingTimeWork localTimeWork;

	string[] strInitDes = new string[]{  "Mission2",
		                                 "Chest7+Chest1",
		                                 "Guild24",
		                                 "DailyDungeon1",
		                                 "Mission_Name16+TestTower6",
		                                 "Arena1+TestTower6",
		                                 "SummonTraining1+TestTower10",
		                                 "TestTower1+TestTower6",
		                                 "Item_Name7+Cash9",
		                                 "Unit8+Cash9",
		                                 "Attenance2+TestTower10",
		                                 "Friend23",
		                                 "Mail31",
		                                 "Raid_Aka1",
		                                 "Raid_Aka1+Ranking1",
		                                 "Guild_Dungeon1+TestTower6" };

	TimeWork initTime;

	/// <summary>
	/// This is true only while the box sits at _OpenPos. During any tween it is false, so
	/// OnClickBtn then calls PlayOpen.
	/// </summary>
	public bool IsOpen
	{
		get { return cachingTR.localPosition == _OpenPos; }
	}

	void Awake()
	{
		this.localTimeWork = new LocalRefeatingTimeWork(this);
	}

	protected override void OnDestroy()
	{
		_ArrowTR = null;
		Label_remainTimeToInit = null;
		Label_InitTimeInfo = null;
		goInitTimeInfo = null;
		this.localTimeWork.ClearAllWork();
		this.localTimeWork = null;
		this.initTime = null;
        base.OnDestroy();
	}

	void OnEnable()
	{
		Init();
	}

	void Init()
	{
		cachingTR.localPosition = _ClosePos;
		_ArrowTR.localScale = Vector3.one;

		goInitTimeInfo.SetActive(false);
		NaverCafePluginEnable(false);
	}

	public void ForceOpen()
	{
		if( IsOpen == false ) PlayOpen();
	}

	/// <summary>
	/// Total open time is _Duration/2 + _Duration/3 + _Duration/2, about 1.33 × _Duration; for
	/// example, 0.6 s gives 0.3 + 0.2 + 0.3 = 0.8 s. The box reaches _OpenPos, pulls 10 units left,
	/// then settles back. The true argument snaps positions to whole values. The arrow flips to -1
	/// x-scale over _Duration alone.
	/// </summary>
	void PlayOpen()
	{
		var sequence = DOTween.Sequence();
		sequence.Append(cachingTR.DOLocalMove(_OpenPos, _Duration / 2f, true));
		sequence.Append(cachingTR.DOLocalMove(new Vector3(_OpenPos.x - 10f, _OpenPos.y), _Duration / 3f, true));
		sequence.Append(cachingTR.DOLocalMove(_OpenPos, _Duration / 2f, true));
		_ArrowTR.DOScaleX(-1f, _Duration);
	}

	void PlayClose()
	{
		cachingTR.DOLocalMove(_ClosePos, _Duration, true);
		_ArrowTR.DOScaleX(1f, _Duration);
    }

	public void OnClickBtn()
	{
		if( IsOpen )
		{
			PlayClose();
		}
		else
		{
			PlayOpen();
		}
	}

	public override void SetActive (bool bActive)
	{
		base.SetActive (bActive);
	}

	public void NaverCafePluginEnable(bool IsCurrLanguageKorean)
	{
		goNaverCafePlugin.SetActive(false);
	}

	void SetServerInitTime(TimeWork work)
	{
		if(work.IsEnd())
		{
			this.initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainTimeToInit(), null);
		}
		// This is called on each tick from localTimeWork and writes the remaining time as
		// HH:MM:SS.
		Label_remainTimeToInit.text = work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS);
	}

	public void OnClickAttendance()
	{
		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ATTENDANCE, false);
	}

	public void OnPressInitTimeInfo()
	{
		// A fresh countdown is taken from TimeManager on every press and stored under the
		// strServerInitTime key.
		this.initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainTimeToInit() , null);
		this.localTimeWork.InsertWork(strServerInitTime, SetServerInitTime, this.initTime);

		System.Text.StringBuilder st = new System.Text.StringBuilder();
		// Each key is looked up in Info_Manager's string table and written on its own line, in
		// array order.
		for(int i=0; i<strInitDes.Length; i++)
			st.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString(strInitDes[i]));

		Label_InitTimeInfo.text = st.ToString();

		goInitTimeInfo.SetActive(true);

		// Coroutines on this component are stopped, then repeating is switched off and on again,
		// so a repeated press restarts the tick loop.
		StopAllCoroutines();
		this.localTimeWork.OffRefeating();
		this.localTimeWork.OnRefeating();
	}

	public void ReleaseInitTimeInfo()
	{
		goInitTimeInfo.SetActive(false);
		localTimeWork.OffRefeating();
	}

	public void OnClickNaverCafePlugin()
	{
		NaverCafePlugin.ExecuteHome();
	}

}
