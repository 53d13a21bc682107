/*
 * Signs the local user in to the platform's social service when the scene starts and records the
 * outcome in Level_GUI.failedGC, which decides whether the interface shows the highscore warning.
 */
using System;
using UnityEngine;

[Serializable]
public class GameCenter_Auth : UnityEngine.MonoBehaviour
{
	public GameCenter_Auth()
	{
	}

	public virtual void Start()
	{
		Social.localUser.Authenticate(ProcessAuthentication);
	}

	public virtual void Update()
	{
	}

	public virtual void ProcessAuthentication(bool success)
	{
		if (success)
		{
			Level_GUI.failedGC = false;
			Debug.Log("Authenticated");
		}
		else
		{
			Level_GUI.failedGC = true;
			Debug.Log("Failed to authenticate");
		}
	}
}
