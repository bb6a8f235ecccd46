using UnityEngine;

/// <summary>
/// The statistics and achievements component that SteamManager fetches from its own object.
/// </summary>
public class SteamStatsAndAchievements : MonoBehaviour {
}
