/*
 * Plain serializable data shapes for app lists and spawn transforms, constant leaderboard ID
 * strings, and the game state enum, with no behavior of their own.
 */
using AlneZo;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Serializable with public fields, so Unity's serializer can fill these structs by matching field
/// names.
/// </summary>
[Serializable]
public struct Apps
{
    public string App;
}
[Serializable]
public struct Apps1
{
    public string App;
    public string Date;
}
[Serializable]
public struct MarketingRootObject
{
    public List<Apps> Apps;
}
[Serializable]
public struct MarketDownloadRootObject
{
    /// <summary>
    /// An array here, while MarketingRootObject holds a List.
    /// </summary>
    public Apps1[] Apps;
}
public static class GPGSIds
{
    public const string leaderboard_classic = "YOUR_LEADERBOARD_CLASSIC_ID";
    public const string leaderboard_expansion = "YOUR_LEADERBOARD_EXPANSION_ID";
    public const string leaderboard_go_round = "YOUR_LEADERBOARD_GO_ROUND_ID";
    public const string leaderboard_termination = "YOUR_LEADERBOARD_TERMINATION_ID";
}
[Serializable]
public struct SpawnPosInfo
{
    public Transform LeftTransform;
    public Transform RightTransform;
}
public enum GameState
{
    Prepare,
    Playing,
    Paused,
    Revive,
    GameOver
}
