// Stand-in for the game services sign-in and leaderboard: no game services on this machine; the player is not signed in.
using UnityEngine;

public static class AlneZoervice
{
    public static void ShowLeaderboardUI()
    {
        Debug.Log("leaderboard: not signed in");
    }
}
