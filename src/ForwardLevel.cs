/*
 * Steps a tunnel segment toward the camera by about one unit per tap. A tap records the rounded z
 * as CurrPos and sets Running. Each frame then slides the segment down z at GameSpeed until it is
 * at or below CurrPos - 1. In mode 1, taps only count once Level_GUI.GameTime is 60 or below, and
 * a well-timed second tap adds one extra unit. When a tap reaches a segment at the near end, that
 * segment is destroyed and, unless StartBlock is set, a copy of LevelGeneration.GenObject is
 * spawned at the far end.
 */
using System;
using UnityEngine;

[Serializable]
public class ForwardLevel : UnityEngine.MonoBehaviour
{
	public bool Running;

	public int CurrPos;

	public float Speed;

	public float GameSpeed;

	public bool StartBlock;

	public float DoubleJumpTime;

	public ForwardLevel()
	{
		Speed = 1f;
		DoubleJumpTime = 2f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// GameSpeed is rebuilt from Speed every frame, so the doubling below only lasts for the
		// frame in which the second tap lands.
		GameSpeed = Speed;
		if (!Level_GUI.Startscreen)
		{
			if (Level_GUI.mode == 1)
			{
				if (!(Level_GUI.GameTime > 60f))
				{
					if (Input.GetKeyDown(KeyCode.Mouse0) && !Running)
					{
						CurrPos = (int)Mathf.Round(base.gameObject.transform.position.z);
						Running = true;
						DoubleJumpTime = 2f;
						// A segment at z = -10 or less is destroyed, and a new one is spawned
						// maxObjects further on (40 by default, 39 for one a double jump took to
						// -11), which keeps the tunnel length constant.
						if (!(base.gameObject.transform.position.z > -10))
						{
							if (!StartBlock)
							{
								UnityEngine.Object.Instantiate(LevelGeneration.GenObject, new Vector3(0, 0, LevelGeneration.maxObjects + CurrPos), Quaternion.identity);
							}
							UnityEngine.Object.Destroy(base.gameObject);
						}
					}
					if (Running)
					{
						// DoubleJumpTime is reset to 2 on each first tap, so a second tap counts
						// only while the timer is between 0 and 1.9. The 1.9 bound means the same
						// click that started the step, seen again in that frame, is not taken as a
						// second tap.
						DoubleJumpTime -= Time.deltaTime;
						if (!(DoubleJumpTime < 0f))
						{
							if (Input.GetKeyDown(KeyCode.Mouse0))
							{
								if (!(DoubleJumpTime > 1.9f))
								{
									// Example: a segment tapped at z = 3 gets CurrPos 3 and would
									// stop once z reaches 2. A valid second tap lowers CurrPos to
									// 2, so it stops once z reaches 1 instead.
									CurrPos--;
									GameSpeed *= 2f;
								}
							}
						}
						Vector3 position = base.gameObject.transform.position;
						position.z -= Time.deltaTime * GameSpeed;
						base.gameObject.transform.position = position;
						if (!(base.gameObject.transform.position.z > CurrPos - 1))
						{
							Running = false;
						}
					}
				}
			}
			else
			{
				// Arcade mode takes the same first-tap and movement path, but with no time gate
				// and no double jump.
				if (Input.GetKeyDown(KeyCode.Mouse0) && !Running)
				{
					CurrPos = (int)Mathf.Round(base.gameObject.transform.position.z);
					Running = true;
					if (!(base.gameObject.transform.position.z > -10))
					{
						if (!StartBlock)
						{
							UnityEngine.Object.Instantiate(LevelGeneration.GenObject, new Vector3(0, 0, LevelGeneration.maxObjects + CurrPos), Quaternion.identity);
						}
						UnityEngine.Object.Destroy(base.gameObject);
					}
				}
				if (Running)
				{
					Vector3 position = base.gameObject.transform.position;
					position.z -= Time.deltaTime * GameSpeed;
					base.gameObject.transform.position = position;
					if (!(base.gameObject.transform.position.z > CurrPos - 1))
					{
						Running = false;
					}
				}
			}
		}
	}
}
