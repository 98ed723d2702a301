// Stand-in for the Google Play games service: leaderboards kept in memory.
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayManager
{
    public static GooglePlayManager instance = new();
    Dictionary<string, int> best = new();

    public void submitScore(string leaderboardName, int score)
    {
        if (score > best.GetValueOrDefault(leaderboardName))
            Debug.Log(leaderboardName + ": new best " + (best[leaderboardName] = score));
    }

    public void submitScoreById(string leaderboardId, int score) => submitScore(leaderboardId, score);
    public void showLeaderBoardById(string leaderboardId) => Debug.Log(leaderboardId + ": best " + best.GetValueOrDefault(leaderboardId));
}
