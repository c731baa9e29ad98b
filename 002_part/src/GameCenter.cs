/*
 * Signs the local user in to the social platform at Start. On success it loads the achievements;
 * when they arrive, it logs their count and reports Achievement01 at 100 percent. Each step runs
 * in a callback, so the order comes from the service rather than from Start. Nothing in this class
 * calls loadMyAchievements or success.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class GameCenter : MonoBehaviour
{
	public GameCenter()
	{
	}

	public virtual void Awake()
	{
	}

	public virtual void success(bool @bool)
	{
		Debug.Log(RuntimeServices.op_Addition("game center success ", @bool));
	}

	public virtual void Start()
	{
		Social.localUser.Authenticate(new Action<bool>(ProcessAuthentication));
	}

	public virtual void loadMyAchievements()
	{
		Social.LoadAchievements(new Action<IAchievement[]>(onAchievementsLoaded));
	}

	public virtual void ProcessAuthentication(bool success)
	{
		if (success)
		{
			Debug.Log("Authenticated, checking achievements");
			Social.LoadAchievements(new Action<IAchievement[]>(ProcessLoadedAchievements));
		}
		else
		{
			Debug.Log("Failed to authenticate");
		}
	}

	public virtual void ProcessLoadedAchievements(IAchievement[] achievements)
	{
		if (achievements.Length == 0)
		{
			Debug.Log("Error: no achievements found");
		}
		else
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Got ", achievements.Length), " achievements"));
		}
		// Progress is reported even when no achievements were found, and the result is only
		// written to the log.
		Social.ReportProgress("Achievement01", ((double)100f), delegate(bool result)
			{
				if (result)
				{
					Debug.Log("Successfully reported achievement progress");
				}
				else
				{
					Debug.Log("Failed to report achievement");
				}
			});
	}

	public virtual void Main()
	{
	}

	internal void onAchievementsLoaded(IAchievement[] cache)
	{
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Got ", cache.Length), " achievements"));
	}
}
