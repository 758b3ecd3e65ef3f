using UnityEngine;
using UnityEngine.SocialPlatforms;
using IXROREL.SocialPlatforms;


/** 
	* @file     GPGAndGameCenterManager.cs
	* @ingroup  Rush1_PC
	* @brief    구글 플레이 게임 서비스(GPG),애플 게임 센터 연결.
	* @date     2017-04-18
	*/
public class GPGAndGameCenterManager : MonoSingleton<GPGAndGameCenterManager> 
{
	public SocialPlatformBase SPBase;
	public AchievementID_Manager achievementID_Manager;

    protected override void Awake()
    {
        base.Awake();

		// The editor platform is always used here, whatever the build.
		SPBase = new SPUnityEditor();
		achievementID_Manager = new AchievementID_Manager();

        DontDestroyOnLoad(this);
    }

	protected override void OnDestroy()
	{
		base.OnDestroy();

		SPBase = null;
		achievementID_Manager = null;
	}

	/// <summary>
	/// 구글 플레이 게임 서비스(GPG),애플 게임 센터 연결.
	/// 로컬 캐릭터가 생성(기존 유저,신규 유저) 되어 있는 경우에만.
	/// 단, CBT 유저는 연결 X.
	/// </summary>
	public void Authenticate()
	{
		// Without a last-login account the player has no local character, so no connection is
		// made.
		if(MonoSingleton<AccountManager>.instance.ExistLastLoginAccount() == false)
		{
			return;
		}

		// CBT users never authenticate.
		if(MonoSingleton<Info_Manager>.instance.User.bIsCBT == false)
		{
			SPBase.SPAuthenticate();
		}

	}


	/// <summary>
	/// 도전과제 클리어.
	/// </summary>
	public void AchievementComplete(int completePID)
	{
		// PIDs with no mapped ID are ignored.
		if(achievementID_Manager.dicAchievementID.ContainsKey(completePID) == true)
		{
			string completeID = string.Empty;
			completeID = achievementID_Manager.dicAchievementID[completePID]; 

			// 100 reports the achievement as fully complete.
			SPBase.AchievementUpdate(completeID, 100.0f);
		}
	}


	/// <summary>
	/// 리더보드 - PVP 아레나 최고점 갱신.
	/// </summary>
	/// <param name="PVPArenaBestPoint">PVP 아레나 최고점.</param>
	public void LeaderBoardPVPArenaBestPointUpdate(long PVPArenaBestPoint)
	{
		if(SPBase.Authenticated() == false)
		{
			return;
		}

		// Negative scores are clamped to 0 before posting.
		if(PVPArenaBestPoint < 0)
		{
			PVPArenaBestPoint = 0;
		}

		SPBase.LeaderBoardUpdate("LEADERBOARD_ID_PLACEHOLDER", PVPArenaBestPoint);
	}
}
