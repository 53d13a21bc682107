/*
 * On start, places between 5 and 11 copies of Part as children of this segment, each rotated about
 * z into its own one of 16 slots. Places records which slots are taken and must hold at least 16
 * entries.
 */
using System;
using UnityEngine;

[Serializable]
public class GenerateLevelPart : UnityEngine.MonoBehaviour
{
	public GameObject Part;

	public bool[] Places;

	public GenerateLevelPart()
	{
	}

	public virtual void Start()
	{
		int i = 0;
		while (i < 16)
		{
			Places[i] = false;
			i++;
		}
		int count = UnityEngine.Random.Range(5, 12);
		for (int j = 0; j < count; j++)
		{
			bool placed = false;
			while (!placed)
			{
				// Truncating a value from 0 to 15.99 gives a slot from 0 to 15; slot 15 is rotated
				// 22 * 15 = 330 degrees. The retry loop always ends, because at most 11 of the 16
				// slots are ever taken.
				int slot = (int)UnityEngine.Random.Range(0f, 15.99f);
				if (!Places[slot])
				{
					Places[slot] = true;
					placed = true;
					GameObject newPart = UnityEngine.Object.Instantiate(Part, new Vector3(0, 0, gameObject.transform.position.z), Quaternion.identity, gameObject.transform);
					Vector3 eulerAngles = newPart.transform.eulerAngles;
					eulerAngles.z = 22 * slot;
					newPart.transform.eulerAngles = eulerAngles;
				}
			}
		}
	}

	public virtual void Update()
	{
	}
}
