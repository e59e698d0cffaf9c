using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Signs the player in on a Game Center build and keeps the achievement descriptions.
/// </summary>
public class GameCenter : MonoBehaviour
{
	public static IAchievementDescription[] achievementDescriptions;
	
	void Start()
	{
		if(GamePlay.androidversion == AndroidVersion.GAMECENTER)
		{
			Social.localUser.Authenticate((bool success) =>
			{
				if(success)
				{
					Social.LoadAchievementDescriptions((IAchievementDescription[] descriptions) =>
					{
						achievementDescriptions = descriptions;
					});
				}
			});
		}
	}
	
	/// <summary>
	/// Null for an ID with no description.
	/// </summary>
	public static IAchievementDescription GetAchievementInfo(int achievementID)
	{
		if(achievementDescriptions == null || achievementID < 0 || achievementID >= achievementDescriptions.Length)
		{
			return null;
		}
		return achievementDescriptions[achievementID];
	}
}
