/*
 * Connects the game to Google Play Games sign-in, achievements and leaderboards. Every action
 * first checks whether the local user is signed in. If not, the UI calls start a sign-in instead
 * of showing anything, and the update calls drop the report. The IsAuthentication flag stops a
 * second sign-in from starting while one is in flight, and it is cleared in the callback on
 * success or failure.
 */
using UnityEngine;
using GooglePlayGames;

namespace IXROREL.SocialPlatforms
{
    public class SPGooglePlay : SocialPlatformBase
    {
        /// <summary>
        /// True only between starting a sign-in and receiving its callback.
        /// </summary>
        bool IsAuthentication;

        public override bool Authenticated()
        {
            return GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated;
        }

        public override void SPAuthenticate()
        {
            if (IsAuthentication)
            {
                return;
            }

            // 로그인 시도
            IsAuthentication = true;

            GooglePlayGames.PlayGamesPlatform.Instance.Authenticate((success) =>
            {
                if (success)
                {
                    Debug.Log("SPAuthenticate success");
                }
                else
                {
                    Debug.Log("SPAuthenticate fail");
                }

                IsAuthentication = false;
            });
        }

        /// <summary>
        /// Returns true only when the user is already signed in; otherwise it starts a sign-in and
        /// returns false at once, since that result arrives later in the callback.
        /// </summary>
        public override bool AccountInterlock( )
        {
            bool bInterlock = false;
            if (Authenticated())
            {
                bInterlock = true;
            }
            else
            {
                SPAuthenticate();
            }

            return bInterlock;
        }

        public override void ShowAchievementsUI()
        {
            if (Authenticated())
            {
                GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
            }
            else
            {
                SPAuthenticate();
            }
        }

        public override void ShowLeaderboardUI()
        {
            if (Authenticated())
            {
                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();
            }
            else
            {
                SPAuthenticate();
            }
        }

        public override void AchievementUpdate(string achievementID, double progress)
        {
            if (!Authenticated())
                return;

            // An empty ID is skipped; the callback logs only on success, so failed reports leave
            // no log line.
            if (achievementID != string.Empty)
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achievementID, progress, (bool success) => 
				{
					if(success)
						Debug.Log("AchievementUpdate ID : " + achievementID + "  progress : " + progress);
				});
        }

        public override void LeaderBoardUpdate(string leaderBoardID, long value)
        {
            if (!Authenticated())
                return;

            if (leaderBoardID != string.Empty)
                GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(value, leaderBoardID, (bool success) => { });
        }
    }
}
