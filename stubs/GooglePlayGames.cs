// Stand-in for the Google Play Games plug-in (a sign-in and leaderboard service that can't be reached
// here): only what GPlayManager calls. Sign-in succeeds; the best score per leaderboard and the steps
// per achievement are kept in memory, and the two screens print them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        Dictionary<string, long> m_Scores = new Dictionary<string, long>();
        Dictionary<string, int> m_Steps = new Dictionary<string, int>();

        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!m_Scores.TryGetValue(board, out best) || score > best) m_Scores[board] = score;
            callback(true);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            int done;
            m_Steps.TryGetValue(achievementID, out done);
            m_Steps[achievementID] = done + steps;
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards: " + string.Join(", ", m_Scores.Select(board => board.Key + "=" + board.Value)));
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Achievements: " + string.Join(", ", m_Steps.Select(steps => steps.Key + "=" + steps.Value)));
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata { }
}
