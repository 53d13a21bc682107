/*
 * Destroys the player with an explosion and sets Lost after a one-second start delay, once 0.35
 * seconds pass with no collider staying in this trigger.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	public static bool Lost;
	public GameObject Player;
	public GameObject Explosion;

	public float StartTime = 1;

	void Start () {
		}
	
	// Update is called once per frame
	public static float currTime = 0.35f;

	void Update () {
		if (StartTime >= 0) {
			StartTime -= Time.deltaTime;
				}
		else {
				currTime -= Time.deltaTime;
				if (currTime <= 0 && Player != null) {
						Debug.Log("Verloren");
						Instantiate(Explosion, new Vector3(Player.transform.position.x, Player.transform.position.y, Player.transform.position.z), Quaternion.identity);
						Destroy(Player);
						Lost = true;
				}
		}
	
	}
	
	 void OnTriggerStay(Collider obj){
		currTime = 0.35f;
		
	}
	public static void end(){
		currTime = -1;
	}
}
