// Stand-in for the Unity engine's Social API: a local sign-in with no server. The local user signs
// in unless the host set the platform to refuse; progress is recorded per achievement and printed;
// the achievement descriptions are the ones the host gave the platform.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface IAchievementDescription
	{
		Texture2D image { get; }
		string title { get; }
	}
}

namespace UnityEngine
{
	public class LocalSocialPlatform
	{
		public bool refuseSignIn;
		public IAchievementDescription[] descriptions = new IAchievementDescription[0];
		public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
		public int achievementsUIShown;
		public readonly LocalUser localUser;

		public LocalSocialPlatform()
		{
			localUser = new LocalUser(this);
		}
	}

	public class LocalUser : ILocalUser
	{
		readonly LocalSocialPlatform platform;

		internal LocalUser(LocalSocialPlatform platform)
		{
			this.platform = platform;
		}

		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = !platform.refuseSignIn;
			callback(authenticated);
		}
	}

	public class AchievementDescription : IAchievementDescription
	{
		public Texture2D image { get; set; }
		public string title { get; set; }
	}

	public static class Social
	{
		public static LocalSocialPlatform Active = new LocalSocialPlatform();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ShowAchievementsUI()
		{
			Active.achievementsUIShown++;
			Console.WriteLine("Achievements view shown");
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.progress[achievementID] = progress;
			Console.WriteLine("Achievement " + achievementID + " progress " + progress);
			callback(true);
		}

		public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			callback(Active.descriptions);
		}
	}
}
