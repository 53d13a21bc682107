/*
 * Counts time down by the frame delta each Update and destroys its GameObject once it reaches
 * zero, five seconds by default.
 */
using System;
using UnityEngine;

[Serializable]
public class SelfDestructTimer : UnityEngine.MonoBehaviour
{
	public float time;

	public SelfDestructTimer()
	{
		time = 5f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		time -= Time.deltaTime;
		if (!(time > 0f))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
