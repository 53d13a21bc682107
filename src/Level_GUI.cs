/*
 * Runs the immediate-mode interface and scoring: the start screen, the in-game points bar on a
 * sliding panel, the lost screen, and the one-minute clock. Static fields are the state shared
 * with ForwardLevel, LevelRotation, GameCenter_Auth and Trigger, chiefly Startscreen, mode,
 * Points, GameTime and failedGC. Update adds a point per tap during play and reports it through
 * writeScore. OnGUI animates PanelOffset and SlideOffset, draws the screen for the current state,
 * and ends one-minute rounds through Trigger.end. The x positions of AdTrigger and
 * LeaderboardTrigger act as flags: this class sets x to 1 and treats x of exactly 0 as a signal.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class Level_GUI : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static float SlideOffset;

	public GUIStyle Interface_Background;

	public GUIStyle Interface_Text;

	public GUIStyle Interface_Text2;

	public GUIStyle Repeat;

	public GUIStyle Leaderboard;

	public GUIStyle Play;

	public GUIStyle Information;

	public GUIStyle Interface_Countdown;

	public GUIStyle AudioOn;

	public GUIStyle AudioOff;

	[NonSerialized]
	public static int mode;

	public GUIStyle ModeArcade;

	public GUIStyle ModeOneMinute;

	public GUIStyle Alert_Background;

	public GUIStyle Alert_Text;

	public GUIStyle Alert_Text2;

	public GUIStyle Stroke;

	[NonSerialized]
	public static int Points;

	public GameObject AdTrigger;

	public GameObject LeaderboardTrigger;

	/// <summary>
	/// Set by the repeat button; Update then reloads the scene once AdTrigger's x reads 0.
	/// </summary>
	public bool reload;

	public float WaitTime;

	[NonSerialized]
	public static int prev;

	public bool ShowInformation;

	public bool ModeSwitch;

	[NonSerialized]
	public static bool Countdown;

	public Level_GUI()
	{
		WaitTime = 0.5f;
	}

	[NonSerialized]
	public static float PanelOffset = (float)Screen.height;

	[NonSerialized]
	public static bool Startscreen = true;

	/// <summary>
	/// Starts true, so warnings and the Stroke overlay show until authentication succeeds or
	/// LeaderboardTrigger's x reads 0.
	/// </summary>
	[NonSerialized]
	public static bool failedGC = true;

	[NonSerialized]
	public static float GameTime = 70f;

	[NonSerialized]
	public static bool Audio = true;

	public virtual void Start()
	{
		// Setting x to 1 here lets Update notice when it is later found at 0.
		Vector3 position = LeaderboardTrigger.transform.position;
		position.x = 1;
		LeaderboardTrigger.transform.position = position;
	}

	public virtual void Update()
	{
		// An x of exactly 0 clears failedGC, which turns on the highscore display even without a
		// successful authentication callback.
		if (LeaderboardTrigger.transform.position.x == 0f)
		{
			failedGC = false;
		}
		if (!Startscreen)
		{
			if (!Trigger.Lost)
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					if (mode == 1)
					{
						// GameTime above 60 is the countdown lead-in, so taps there neither score
						// nor move segments.
						if (!(GameTime > 60f))
						{
							Points++;
							writeScore();
						}
					}
					else
					{
						Points++;
						writeScore();
					}
				}
			}
			// The reload waits on AdTrigger's x reading 0. If the repeat button did not move it to
			// 1 and it already reads 0, the reload happens on the next Update.
			if (reload)
			{
				if (AdTrigger.transform.position.x == 0f)
				{
					Trigger.Lost = false;
					Points = 0;
					// Static fields survive LoadLevel, so Startscreen stays false, and prev = 2
					// makes the new scene open by sliding the lost screen away.
					Application.LoadLevel("Main");
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		// Font sizes are recomputed from screen width on every call, so text scales with
		// resolution.
		Interface_Text.fontSize = Screen.width / 4;
		Interface_Text2.fontSize = Screen.width / 15;
		Alert_Text2.fontSize = Screen.width / 5;
		Alert_Text.fontSize = Screen.width / 18;
		Interface_Countdown.fontSize = Screen.width / 4;
		if (!Startscreen)
		{
			if (Trigger.Lost)
			{
				// While lost, each repaint grows the panel by the frame time times the remaining
				// gap plus one. Example: at 60 fps with height 1000 and offset 400 it grows by
				// about 601 / 60 ≈ 10. It stops once it passes Screen.height.
				if (!(PanelOffset > (float)Screen.height) && Event.current.type == EventType.Repaint)
				{
					PanelOffset += Time.deltaTime * ((float)Screen.height - PanelOffset + 1f);
				}
				// The background reaches a sixteenth of the screen below PanelOffset, so the
				// points bar drawn at PanelOffset stays on it.
				GUI.Label(new Rect((float)0, (float)0, (float)Screen.width, PanelOffset + (float)(Screen.height / 16)), string.Empty, Interface_Background);
				GUI.Label(new Rect((float)0, -((float)Screen.height) + PanelOffset, (float)Screen.width, (float)(Screen.height / 4)), "You Lost", Interface_Text);
				GUI.Label(new Rect((float)0, -((float)Screen.height) + PanelOffset + (float)(Screen.height / 4) + (float)(Screen.height / 8), (float)Screen.width, (float)(Screen.height / 8)), "You Reached " + Points + " Points", Interface_Text2);
				if (GUI.Button(new Rect((float)(Screen.width / 2 - Screen.height / 8 - Screen.width / 8), -((float)Screen.height) + PanelOffset + (float)(Screen.height / 2) + (float)(Screen.height / 4), (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Repeat))
				{
					// The float Range gives a value of 1 or less about one time in six; only then
					// is AdTrigger's x set to 1, which holds back the reload in Update.
					if (!(UnityEngine.Random.Range((float)0, (float)6) > 1f))
					{
						Vector3 position = AdTrigger.transform.position;
						position.x = 1;
						AdTrigger.transform.position = position;
					}
					prev = 2;
					reload = true;
					if (mode == 1)
					{
						Countdown = true;
						GameTime = 70f;
					}
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + Screen.width / 8), -((float)Screen.height) + PanelOffset + (float)(Screen.height / 2) + (float)(Screen.height / 4), (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Leaderboard))
				{
					ShowLeaderboardGlobal();
				}
				GUI.Label(new Rect((float)0, PanelOffset, (float)Screen.width, (float)(Screen.height / 16)), Points + " Points", Interface_Text2);
				// Drawn after the Leaderboard button in the same rectangle, so Stroke covers it
				// while highscores are unavailable.
				if (failedGC)
				{
					GUI.Button(new Rect((float)(Screen.width / 2 + Screen.width / 8), -((float)Screen.height) + PanelOffset + (float)(Screen.height / 2) + (float)(Screen.height / 4), (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Stroke);
				}
				if (mode == 1)
				{
					if (GUI.Button(new Rect((float)0, -((float)Screen.height) + PanelOffset + (float)Screen.height - (float)(Screen.height / 16), (float)Screen.width, (float)(Screen.height / 16)), "Switch to Arcade", Interface_Text2))
					{
						mode = 0;
					}
				}
				else
				{
					if (GUI.Button(new Rect((float)0, -((float)Screen.height) + PanelOffset + (float)Screen.height - (float)(Screen.height / 16), (float)Screen.width, (float)(Screen.height / 16)), "Switch to One Minute", Interface_Text2))
					{
						mode = 1;
					}
				}
			}
			else
			{
				// During play the panel shrinks by its own size times the frame time, an easing
				// that loses about 1.7% per repaint at 60 fps and stops once below 1.
				if (!(PanelOffset < (float)1) && Event.current.type == EventType.Repaint)
				{
					PanelOffset -= Time.deltaTime * PanelOffset;
				}
				GUI.Label(new Rect((float)0, (float)0, (float)Screen.width, PanelOffset + (float)(Screen.height / 16)), string.Empty, Interface_Background);
				GUI.Label(new Rect((float)0, PanelOffset, (float)Screen.width, (float)(Screen.height / 16)), Points + " Points", Interface_Text2);
				// The outgoing screen's buttons are redrawn without handling clicks, so they slide
				// off with the panel but do nothing.
				if (prev == 1)
				{
					GUI.Label(new Rect((float)0, (float)(Screen.height / 4) - (float)Screen.height + PanelOffset, (float)Screen.width, (float)(Screen.height / 4)), "Gears", Interface_Text);
					GUI.Button(new Rect(SlideOffset + (float)Screen.width, (float)(Screen.height / 2 + Screen.height / 8) - (float)Screen.height + PanelOffset, (float)(Screen.width / 2), (float)(Screen.width / 2)), string.Empty, ModeArcade);
					GUI.Button(new Rect(SlideOffset + (float)Screen.width + (float)(Screen.width / 2), (float)(Screen.height / 2 + Screen.height / 8) - (float)Screen.height + PanelOffset, (float)(Screen.width / 2), (float)(Screen.width / 2)), string.Empty, ModeOneMinute);
					GUI.Button(new Rect((float)(Screen.width - Screen.height / 14), (float)(Screen.height - Screen.height / 14) - (float)Screen.height + PanelOffset, (float)(Screen.height / 16), (float)(Screen.height / 16)), string.Empty, Information);
					if (failedGC)
					{
						GUI.Button(new Rect((float)(Screen.width / 2 + Screen.width / 8), (float)(Screen.height / 2 + Screen.height / 5) - (float)Screen.height + PanelOffset, (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Stroke);
					}
				}
				else
				{
					if (prev == 2)
					{
						GUI.Label(new Rect((float)0, -((float)Screen.height) + PanelOffset, (float)Screen.width, (float)(Screen.height / 4)), "You Lost", Interface_Text);
						GUI.Label(new Rect((float)0, -((float)Screen.height) + PanelOffset + (float)(Screen.height / 4) + (float)(Screen.height / 8), (float)Screen.width, (float)(Screen.height / 8)), "You Reached " + Points + " Points", Interface_Text2);
						GUI.Button(new Rect((float)(Screen.width / 2 - Screen.height / 8 - Screen.width / 8), -((float)Screen.height) + PanelOffset + (float)(Screen.height / 2) + (float)(Screen.height / 4), (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Repeat);
						GUI.Button(new Rect((float)(Screen.width / 2 + Screen.width / 8), -((float)Screen.height) + PanelOffset + (float)(Screen.height / 2) + (float)(Screen.height / 4), (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Leaderboard);
						if (mode == 1)
						{
							GUI.Button(new Rect((float)0, -((float)Screen.height) + PanelOffset + (float)Screen.height - (float)(Screen.height / 16), (float)Screen.width, (float)(Screen.height / 16)), "Switch to Arcade", Interface_Text2);
						}
						else
						{
							GUI.Button(new Rect((float)0, -((float)Screen.height) + PanelOffset + (float)Screen.height - (float)(Screen.height / 16), (float)Screen.width, (float)(Screen.height / 16)), "Switch to One Minute", Interface_Text2);
						}
						if (failedGC)
						{
							GUI.Button(new Rect((float)(Screen.width / 2 + Screen.width / 8), -((float)Screen.height) + PanelOffset + (float)(Screen.height / 2) + (float)(Screen.height / 4), (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Stroke);
						}
					}
				}
				if (mode == 1)
				{
					// The overlay shows while GameTime is above 60 and below 68. count = (GameTime
					// - 60) / 2 truncated, so 67.5 shows 3, 63 shows 1 and 61 shows Go.
					if (Countdown && !(GameTime >= (float)68) && !(GameTime <= (float)60))
					{
						int count = (int)((GameTime - 60) / 2f);
						if (count == 0)
						{
							GUI.Label(new Rect((float)0, (float)(Screen.height / 4), (float)Screen.width, (float)(Screen.height / 4)), "Go", Interface_Countdown);
						}
						else
						{
							GUI.Label(new Rect((float)0, (float)(Screen.height / 4), (float)Screen.width, (float)(Screen.height / 4)), count.ToString(), Interface_Countdown);
						}
						GUI.Label(new Rect((float)0, (float)(Screen.height / 4 + Screen.height / 4 + 20), (float)Screen.width, (float)(Screen.height / 8)), string.Empty, Alert_Background);
						GUI.Label(new Rect((float)10, (float)(Screen.height / 4 + Screen.height / 4 + 10 + 20), (float)(Screen.height / 8 - 20), (float)(Screen.height / 8 - 20)), "!", Alert_Text2);
						GUI.Label(new Rect((float)(Screen.height / 8), (float)(Screen.height / 4 + Screen.height / 4 + 20), (float)(Screen.width - Screen.height / 8), (float)(Screen.height / 8)), "Special ability:\nTap twice to perfrom\na double jump!", Alert_Text);
					}
					int seconds = (int)GameTime;
					// Example: GameTime 42.375 shows "42:37", because the hundredths are truncated
					// and padded to two digits.
					int hundredths = (int)((GameTime - seconds) * 100f);
					GUI.Label(new Rect((float)0, PanelOffset + (float)(Screen.height / 16), (float)Screen.width, (float)(Screen.height / 16)), seconds + ":" + hundredths.ToString("00"), Interface_Text2);
					// OnGUI runs for each GUI event, so the clock ticks only on the frame's Repaint.
					if (Event.current.type == EventType.Repaint)
					{
						GameTime -= Time.deltaTime;
					}
					// Once the clock reaches zero, the end of the round is handed to Trigger.end.
					if (!(GameTime > (float)0))
					{
						Trigger.end();
					}
				}
			}
		}
		else
		{
			GUI.Label(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty, Interface_Background);
			GUI.Label(new Rect((float)0, (float)(Screen.height / 4) - (float)Screen.height + PanelOffset, (float)Screen.width, (float)(Screen.height / 4)), "Gears", Interface_Text);
			// Play only starts the slide; the round itself begins from one of the mode buttons
			// that slide in.
			if (GUI.Button(new Rect(SlideOffset + (float)(Screen.width / 2) - (float)(Screen.height / 8) - (float)(Screen.width / 8), (float)(Screen.height / 2 + Screen.height / 5) - (float)Screen.height + PanelOffset, (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Play))
			{
				ModeSwitch = true;
			}
			if (GUI.Button(new Rect(SlideOffset + (float)(Screen.width / 2) + (float)(Screen.width / 8), (float)(Screen.height / 2 + Screen.height / 5) - (float)Screen.height + PanelOffset, (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Leaderboard))
			{
				ShowLeaderboardGlobal();
			}
			// Choosing a mode sets prev = 1, so the in-game branch keeps drawing the title and
			// mode buttons as they leave with the shrinking panel.
			if (GUI.Button(new Rect(SlideOffset + (float)Screen.width, (float)(Screen.height / 2 + Screen.height / 8) - (float)Screen.height + PanelOffset, (float)(Screen.width / 2), (float)(Screen.width / 2)), string.Empty, ModeArcade))
			{
				mode = 0;
				Trigger.Lost = false;
				prev = 1;
				ShowInformation = false;
				Startscreen = false;
			}
			if (GUI.Button(new Rect(SlideOffset + (float)Screen.width + (float)(Screen.width / 2), (float)(Screen.height / 2 + Screen.height / 8) - (float)Screen.height + PanelOffset, (float)(Screen.width / 2), (float)(Screen.width / 2)), string.Empty, ModeOneMinute))
			{
				mode = 1;
				Trigger.Lost = false;
				prev = 1;
				ShowInformation = false;
				Startscreen = false;
				Countdown = true;
				// GameTime is reset to 70 so the 10-second lead-in runs before scoring starts.
				GameTime = 70f;
			}
			if (failedGC)
			{
				GUI.Button(new Rect(SlideOffset + (float)(Screen.width / 2) + (float)(Screen.width / 8), (float)(Screen.height / 2 + Screen.height / 5) - (float)Screen.height + PanelOffset, (float)(Screen.height / 8), (float)(Screen.height / 8)), string.Empty, Stroke);
			}
			if (GUI.Button(new Rect((float)(Screen.width - Screen.height / 14), (float)(Screen.height - Screen.height / 14) - (float)Screen.height + PanelOffset, (float)(Screen.height / 16), (float)(Screen.height / 16)), string.Empty, Information))
			{
				ShowInformation = true;
			}
			if (Audio)
			{
				if (GUI.Button(new Rect((float)(Screen.height / 14 - Screen.height / 16), (float)(Screen.height - Screen.height / 14) - (float)Screen.height + PanelOffset, (float)(Screen.height / 16), (float)(Screen.height / 16)), string.Empty, AudioOn))
				{
					Audio = false;
					// AudioListener.pause stops all audio output. The static Audio flag keeps the
					// button in step with it across scene reloads.
					AudioListener.pause = true;
				}
			}
			else
			{
				if (GUI.Button(new Rect((float)(Screen.height / 14 - Screen.height / 16), (float)(Screen.height - Screen.height / 14) - (float)Screen.height + PanelOffset, (float)(Screen.height / 16), (float)(Screen.height / 16)), string.Empty, AudioOff))
				{
					Audio = true;
					AudioListener.pause = false;
				}
			}
			if (ModeSwitch)
			{
				// Example: on a 1080-pixel-wide screen the slide lasts about 1080 / 1500 = 0.72
				// seconds.
				if (!(SlideOffset < (float)(-Screen.width)) && Event.current.type == EventType.Repaint)
				{
					SlideOffset -= Time.deltaTime * (float)1500;
				}
			}
		}
		// The warning is positioned relative to PanelOffset - Screen.height, so it leaves the
		// screen with the panel.
		if (failedGC)
		{
			GUI.Label(new Rect((float)0, -((float)Screen.height) + PanelOffset + (float)(Screen.height / 4) + (float)(Screen.height / 4) + 20, (float)Screen.width, (float)(Screen.height / 8)), string.Empty, Alert_Background);
			GUI.Label(new Rect((float)10, -((float)Screen.height) + PanelOffset + (float)(Screen.height / 4) + (float)(Screen.height / 4) + 10 + 20, (float)(Screen.height / 8 - 20), (float)(Screen.height / 8 - 20)), "!", Alert_Text2);
			GUI.Label(new Rect((float)(Screen.height / 8), -((float)Screen.height) + PanelOffset + (float)(Screen.height / 4) + (float)(Screen.height / 4) + 20, (float)(Screen.width - Screen.height / 8), (float)(Screen.height / 8)), "Please connect to\nPlay Games to use\nthe highscore system!", Alert_Text);
		}
		if (ShowInformation)
		{
			// The panel grows by a third of itself per second, compounding, until it exceeds
			// Screen.height plus an eighth. The credit buttons placed just above its old edge
			// become visible as it does.
			if (!(PanelOffset > (float)(Screen.height + Screen.height / 8)) && Event.current.type == EventType.Repaint)
			{
				PanelOffset += Time.deltaTime * PanelOffset / 3f;
			}
			if (GUI.Button(new Rect((float)0, -((float)Screen.height) + PanelOffset - (float)(Screen.height / 8), (float)Screen.width, (float)(Screen.height / 16 - 10)), "game by Alex Sample", Interface_Text2))
			{
				Application.OpenURL("http://www.studio.example");
			}
			if (GUI.Button(new Rect((float)0, -((float)Screen.height) + PanelOffset - (float)(Screen.height / 16), (float)Screen.width, (float)(Screen.height / 16 - 10)), "music by Sample Artist", Interface_Text2))
			{
				Application.OpenURL("http://www.musician.example");
			}
		}
	}

	/// <summary>
	/// Loads the current mode's leaderboard to find the local user's best score, then reports
	/// Points if it is higher. The load callback writes into the shared context, but the comparison
	/// runs right after LoadScores. So it uses the loaded best only if the callback has already
	/// run; otherwise BestScore is still 0 and the score is reported.
	/// </summary>
	public virtual void writeScore()
	{
		Level_GUI.ScoreContext context = new Level_GUI.ScoreContext();
		context.BestScore = 0;
		context.Board = Social.CreateLeaderboard();
		if (mode == 1)
		{
			context.Board.id = "YOUR_ONE_MINUTE_LEADERBOARD_ID";
		}
		else
		{
			context.Board.id = "YOUR_ARCADE_LEADERBOARD_ID";
		}
		context.Board.LoadScores(new ScoreLoadCallback(context).Invoke);
		if (context.BestScore < Points)
		{
			if (mode == 1)
			{
				Social.ReportScore(Points, "YOUR_ONE_MINUTE_LEADERBOARD_ID", HighScoreCheck);
			}
			else
			{
				Social.ReportScore(Points, "YOUR_ARCADE_LEADERBOARD_ID", HighScoreCheck);
			}
		}
	}

	/// <summary>
	/// Completion callback for ReportScore; it only logs whether the submission went through.
	/// </summary>
	public static void HighScoreCheck(bool result)
	{
		if (result)
		{
			Debug.Log("score submission successful");
		}
		else
		{
			Debug.Log("score submission failed");
		}
	}

	public virtual void ShowLeaderboardGlobal()
	{
		Social.ShowLeaderboardUI();
	}

	/// <summary>
	/// Shared holder through which the load callback passes the best score back to writeScore.
	/// </summary>
	[Serializable]
	internal class ScoreContext
	{
		internal int BestScore;

		internal ILeaderboard Board;

		public ScoreContext()
		{
		}
	}

	[Serializable]
	internal class ScoreLoadCallback
	{
		internal Level_GUI.ScoreContext Context;

		public ScoreLoadCallback(Level_GUI.ScoreContext context)
		{
			this.Context = context;
		}

		/// <summary>
		/// Keeps the highest score whose userID matches the local user, casting the long value to
		/// int. The success flag is not read, and an empty score array only logs.
		/// </summary>
		public void Invoke(bool success)
		{
			if (Context.Board.scores.Length != 0)
			{
				for (int i = 0; i < Context.Board.scores.Length; i++)
				{
					if (Context.Board.scores[i].value > Context.BestScore && Social.localUser.id == Context.Board.scores[i].userID)
					{
						Context.BestScore = (int)Context.Board.scores[i].value;
					}
				}
			}
			else
			{
				Debug.Log("No scores loaded!");
			}
		}
	}
}
