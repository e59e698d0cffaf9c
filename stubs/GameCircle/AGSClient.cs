// Stand-in for Amazon's achievements service (GameCircle): Init makes the service ready, the overlay
// only prints, and achievement progress is recorded per id and printed. Nothing is sent anywhere.
using System;
using System.Collections.Generic;

public static class AGSClient
{
	public static bool ready;
	public static int overlaysShown;

	public static void Init(bool supportsLeaderboards, bool supportsAchievements, bool supportsWhispersync)
	{
		ready = true;
	}

	public static bool IsServiceReady()
	{
		return ready;
	}

	public static void ShowGameCircleOverlay()
	{
		overlaysShown++;
		Console.WriteLine("Achievements overlay shown");
	}
}

public static class AGSAchievementsClient
{
	public static readonly Dictionary<string, float> progress = new Dictionary<string, float>();

	public static void UpdateAchievementProgress(string achievementId, float progress, int requestID)
	{
		AGSAchievementsClient.progress[achievementId] = progress;
		Console.WriteLine("Achievement " + achievementId + " progress " + progress);
	}
}
