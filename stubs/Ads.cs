// Stand-in for the ad service, a component on Level_GUI's AdTrigger object: when Level_GUI moves
// AdTrigger to x = 1 for an ad, it says that an ad would show and moves it back to x = 0.
using UnityEngine;

public class Ads : MonoBehaviour
{
	void Update()
	{
		if (transform.position.x == 1f)
		{
			Debug.Log("An ad would show here");
			transform.position = new Vector3(0f, transform.position.y, transform.position.z);
		}
	}
}
