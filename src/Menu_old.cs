/*
 * Draws a full-screen title menu on every GUI pass, sizing fonts and buttons from the current
 * screen dimensions. The play button sets Trigger.Lost to false before loading the "Main" scene,
 * and the leaderboard button opens the platform leaderboard.
 */
using UnityEngine;

[System.Serializable]


public class Menu_old : MonoBehaviour {

	public GUIStyle Interface_Background;
	public GUIStyle Interface_Text;
	public GUIStyle Interface_Text2;
	public GUIStyle Play;
	public GUIStyle Leaderboard;
	[System.NonSerialized]
	static public float ScreenHeight = Screen.height;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {
		
		// Sizes are recomputed each pass; a 1080-wide screen gives 270 and 72.
		Interface_Text.fontSize = Screen.width/4;
		Interface_Text2.fontSize = Screen.width/15;
		GUI.Label(new Rect(0,0,Screen.width,Screen.height),string.Empty, Interface_Background);
		GUI.Label(new Rect(0, Screen.height/4, Screen.width, Screen.height/4), "Gears", Interface_Text);
		// Square button, side Screen.height/8; at 1080x1920 it sits at (165, 1600), side 240.
		if(GUI.Button(new Rect(Screen.width/2-Screen.height/8-Screen.width/8, Screen.height/2+Screen.height/3,Screen.height/8,Screen.height/8), string.Empty, Play)){

			Trigger.Lost = false;
			Application.LoadLevel("Main");

		}
		if(GUI.Button(new Rect(Screen.width/2+Screen.width/8, Screen.height/2+Screen.height/3,Screen.height/8,Screen.height/8), string.Empty, Leaderboard)){
		
			Social.ShowLeaderboardUI();
		
		}



	}
}
