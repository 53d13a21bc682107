/*
 * At start, stores LevelPart in GenObject for ForwardLevel's respawning and lays out maxObjects +
 * 1 segments, one per unit, from z = -5 to z = maxObjects - 5 (51 segments, up to z = 45, with the
 * default 50).
 */
using System;
using UnityEngine;

[Serializable]
public class LevelGeneration : UnityEngine.MonoBehaviour
{
	public GameObject LevelPart;

	[NonSerialized]
	public static GameObject GenObject;

	public LevelGeneration()
	{
	}

	[NonSerialized]
	public static int maxObjects = 50;

	public virtual void Start()
	{
		GenObject = LevelPart;
		int i = 0;
		while (i <= maxObjects)
		{
			UnityEngine.Object.Instantiate(LevelPart, new Vector3(0, 0, i - 5), Quaternion.identity);
			i++;
		}
	}

	public virtual void Update()
	{
	}
}
