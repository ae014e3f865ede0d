// Stand-in for the Google Play Games plugin: a player who signs in at once, with achievements
// and leaderboard scores kept in memory for the run; its screens are logged.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        bool _signedIn;
        readonly List<string> _achievements = new List<string>();
        readonly Dictionary<string, long> _scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public ILocalUser localUser { get { return this; } }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            _signedIn = true;
            Debug.Log("[games] signed in");
            callback(true);
        }

        public void SignOut()
        {
            _signedIn = false;
            Debug.Log("[games] signed out");
        }

        public bool IsAuthenticated()
        {
            return _signedIn;
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (_signedIn && progress >= 100 && !_achievements.Contains(achievementID))
            {
                _achievements.Add(achievementID);
                Debug.Log("[games] achievement unlocked: " + achievementID);
            }
            callback(_signedIn);
        }

        /// <summary>
        /// The leaderboard keeps the player's best score.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (_signedIn && (!_scores.ContainsKey(board) || score > _scores[board]))
                _scores[board] = score;
            callback(_signedIn);
        }

        public void ShowAchievementsUI()
        {
            Show("achievements: " + (_achievements.Count == 0 ? "none" : string.Join(", ", _achievements)));
        }

        public void ShowLeaderboardUI()
        {
            Show("leaderboards: " + string.Join(", ", _scores.Select(s => s.Key + " " + s.Value)));
        }

        public void ShowLeaderboardUI(string leaderboardID)
        {
            Show("leaderboard " + leaderboardID + ": " + (_scores.ContainsKey(leaderboardID) ? _scores[leaderboardID].ToString() : "no score"));
        }

        public void LoadScores(string leaderboardID, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            long score;
            _scores.TryGetValue(leaderboardID, out score);
            callback(new LeaderboardScoreData { PlayerScore = new Score { formattedValue = score.ToString() } });
        }

        void Show(string screen)
        {
            Debug.Log("[games] " + (_signedIn ? screen : "not signed in"));
        }

        class Score : IScore
        {
            public string formattedValue { get; set; }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart
    {
        TopScores,
        PlayerCentered
    }

    public enum LeaderboardCollection
    {
        Public,
        Social
    }

    public enum LeaderboardTimeSpan
    {
        Daily,
        Weekly,
        AllTime
    }

    public class LeaderboardScoreData
    {
        public IScore PlayerScore { get; internal set; }
    }
}
