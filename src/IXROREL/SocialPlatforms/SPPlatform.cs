/*
 * Defines the social platform contract, plus an implementation with no platform behind it.
 * SPUnityEditor reports the user as never signed in, yet returns true from AccountInterlock, so
 * account linking counts as done while every other action does nothing.
 */
using UnityEngine;

namespace IXROREL.SocialPlatforms
{
    public abstract class SocialPlatformBase
    {
        public abstract bool Authenticated();
        public abstract bool AccountInterlock();

        public abstract void SPAuthenticate();

        public abstract void ShowAchievementsUI();
        public abstract void ShowLeaderboardUI();

        public abstract void AchievementUpdate(string achievementID, double progress);
        public abstract void LeaderBoardUpdate(string leaderBoardID, long value);

        /// <summary>
        /// Neither subclass in this code overrides this, so it returns false for both.
        /// </summary>
        public virtual bool GetIsAuthentication( )
        {
            return false;
        }
    }

    public class SPUnityEditor : SocialPlatformBase
    {
        public override bool Authenticated()
        {
            return false;
        }

        public override bool AccountInterlock()
        {
            return true;
        }

        public override void SPAuthenticate()
        {
        
        }

        public override void ShowAchievementsUI()
        {
            
        }

        public override void ShowLeaderboardUI()
        {
            
        }

        public override void AchievementUpdate(string achievementID, double progress)
        {
        }

        public override void LeaderBoardUpdate(string leaderBoardID, long value)
        {
        }
    }
}
