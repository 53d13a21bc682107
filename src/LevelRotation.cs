/*
 * Spins a segment about z at a random speed that grows with the current score, in a direction
 * chosen once at start. Rotation stops for good once the segment's z drops below -6.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelRotation : UnityEngine.MonoBehaviour
{
	public float RotSpeed;

	public int direction;

	public LevelRotation()
	{
		RotSpeed = 5f;
	}

	public virtual void Start()
	{
		// Example: with 10 points the speed is drawn from 20 to 90 degrees per second. The integer
		// Range excludes 2, so direction is 0 or 1.
		RotSpeed = UnityEngine.Random.Range(10f + Level_GUI.Points, 80f + Level_GUI.Points);
		direction = UnityEngine.Random.Range(0, 2);
	}

	public virtual void Update()
	{
		if (!(base.gameObject.transform.position.z < -6))
		{
			if (direction < 1)
			{
				Vector3 eulerAngles = base.gameObject.transform.eulerAngles;
				eulerAngles.z += Time.deltaTime * RotSpeed;
				base.gameObject.transform.eulerAngles = eulerAngles;
			}
			else
			{
				Vector3 eulerAngles = base.gameObject.transform.eulerAngles;
				eulerAngles.z -= Time.deltaTime * RotSpeed;
				base.gameObject.transform.eulerAngles = eulerAngles;
			}
		}
	}
}
