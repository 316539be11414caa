/*
 * Signs in to the Google Play Games platform instance when constructed and logs whether it
 * succeeded. It reports scores and achievement steps, and opens the leaderboard and achievement
 * screens. The results of reports go to empty callbacks and are discarded.
 */
using GooglePlayGames;
using UnityEngine;

namespace GPGSCloudSample
{
    public class GPlayManager
    {
        public GPlayManager()
        {
            PlayGamesPlatform.Instance.Authenticate(success => Debug.Log("Google Play Games 로그인: " + success));
        }

        public void _AddLeaderboardData(string _Id, long _Score)
        {
            PlayGamesPlatform.Instance.ReportScore(_Score, _Id, success => { });
        }

        public void _ScoreLeaderboard()
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }

        public void _ShowAchievements()
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }

        public void _AddAchievements(string _Id, int _Steps)
        {
            PlayGamesPlatform.Instance.IncrementAchievement(_Id, _Steps, success => { });
        }
    }
}
