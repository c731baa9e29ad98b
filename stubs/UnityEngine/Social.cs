// Stand-in for Unity's Social API (a sign-in and achievements service): the local user always
// signs in, and progress reports are kept for the run.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; }
	}
}

namespace UnityEngine
{
	public class LocalUser
	{
		public void Authenticate(Action<bool> callback) { callback(true); }
	}

	public static class Social
	{
		class Achievement : IAchievement
		{
			public string id { get; set; }
		}

		internal static readonly List<IAchievement> reported = new List<IAchievement>();
		public static readonly LocalUser localUser = new LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reported.RemoveAll(a => a.id == achievementID);
			reported.Add(new Achievement { id = achievementID });
			callback(true);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback) { callback(reported.ToArray()); }
	}
}
