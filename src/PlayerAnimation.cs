/*
 * Makes the object hop once per left mouse click once the start screen is gone. It rises at Speed
 * units per second to one unit above its parent, then falls back and lands at the parent's height.
 * While Level_GUI.GameTime is at most 10, its material colour also pulses between colorStart and
 * colorEnd.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {

	public bool Running;

	public float Speed = 1f;
	public bool updown = true;
	public int Index;

	public Color colorStart = Color.white;
	public Color colorEnd = Color.red; 
	public float duration = 1f;
	public Renderer rend;

	void Start()
	{
		rend = GetComponent<Renderer>();
		
	}

	void Update () {
		if (Level_GUI.Startscreen == false) {
			// A click during a hop is ignored until landing clears Running.
			if (Input.GetKeyDown (KeyCode.Mouse0) && Running == false) {
				Running = true;
			}

			if (Running == true) {
				if (updown) {
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + (Time.deltaTime * Speed), gameObject.transform.position.z);
					if (gameObject.transform.position.y >= gameObject.transform.parent.position.y + 1) {
						updown = false;
					}
				} else {
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - (Time.deltaTime * Speed), gameObject.transform.position.z);
					if (gameObject.transform.position.y <= gameObject.transform.parent.position.y) {
						updown = true;
						Running = false;
						// Snapping removes the overshoot of the last frame's step.
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.parent.position.y, gameObject.transform.position.z);
					}
				}
			}
		
		if (!(Level_GUI.GameTime > 10)){

				// PingPong runs 0 to duration and back, so with duration 1 at Time.time 1.5, t is
				// 0.5.
				float t = Mathf.PingPong(Time.time, duration) / duration;
				rend.material.color = Color.Lerp(colorStart, colorEnd, t);
		}
			
		}
	
	}
}
