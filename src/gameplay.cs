/*
 * Runs one level of a two-phase game on a train. The level name in MadLevel.arguments decides
 * which of eight animal, camera and joystick slots are shown, and in what order. Animal triggers
 * move count through the first phase. An EndOfGame trigger sets Endcontrol and starts the second
 * phase, where each Animal trigger also raises Drop; Update turns each Drop into a count1 step and
 * one less in count2. When count2 reaches zero, successwind freezes the timer, plays the win sound
 * and shows the success canvas, while a timer at 1 or below shows the fail canvas and stops time.
 * UI buttons call pause, Resume, Restart, nextlevel and mainmenu, and nextlevel uses the completed
 * flag to pick the next scene.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MadLevelManager;

/// <summary>
/// Start finds a TrainController and an allAds in the scene. Update and the sound methods call into
/// trainObj, so the scene needs a TrainController, and it needs an allAds whenever ads are on.
/// </summary>
public class gameplay : MonoBehaviour
{
		// Win and fail actions
		public Canvas success;
		public Canvas failed;
		public Canvas paused;
		/// <summary>
		/// Set only by MarkLevelCompleted. WaitForAnimation reads it to choose between moving on to
		/// another level and going back to the level select screen.
		/// </summary>
		public bool completed;
		/// <summary>
		/// Start, Update, Controlswitch and Resume index each array from 0 to 7, so each needs at
		/// least eight elements. The plain arrays drive the first phase and the arrays ending in 1
		/// drive the second phase.
		/// </summary>
		public GameObject[] cameras, Joystick, Animal, cameras1, Joystick1, Animal1;
		public bool pick, pick1;
		public bool trainControls;
		/// <summary>
		/// ParkingCollide jumps to these positions as stages advance, and each level uses them in
		/// its own order.
		/// </summary>
		public Transform moveTo, moveTo1, moveTo2;
		public GameObject ParkingCollide;

	/// <summary>
	/// Checked every frame. When true, the fail sound plays and the fail canvas shows, but unlike
	/// the timer failure this path leaves Time.timeScale unchanged.
	/// </summary>
	public bool gamefailed;
	public bool gamewin, gamefail;
		[HideInInspector]
		public int count;
		/// <summary>
		/// count1 is the second-phase stage number: it starts at 1 and rises by 1 per Drop. count2
		/// is the number of drops left before success; each level block in Update assigns it again
		/// every frame.
		/// </summary>
		public int count1, count2;
		private TrainController trainObj;
		// Scores
		public UnityEngine.UI.Text totalScore;
		int TotalScr;
		public UnityEngine.UI.Text succesScore;
		/// <summary>
		/// Remaining time in seconds, counted down by Update. The fuel bar shows myTimer / 200, so
		/// a value of 200 or more fills the bar.
		/// </summary>
		public float myTimer;
		public UnityEngine.UI.Scrollbar fuel;
		/// <summary>
		/// Becomes true on the EndOfGame trigger and stays true. It switches Update to the
		/// second-phase stages and makes Animal triggers count as drops.
		/// </summary>
		public bool Endcontrol;
		gameOver gameOverObj;
		/// <summary>
		/// Set by OnTriggerEnter during the second phase. The next Update consumes it and clears
		/// it, so each trigger counts once.
		/// </summary>
		public bool Drop;
		/// <summary>
		/// Set by successwind so the countdown stops once the level is won.
		/// </summary>
		public bool timeStop;
		/// <summary>
		/// While true, neither sound method starts a new clip. waitSeconds holds it true for five
		/// seconds.
		/// </summary>
		private bool soundPlayed;
		public bool adsOff;
		public GameObject btn1;
		public GameObject btn2;
		public allAds alladsObj;
		/// <summary>
		/// Makes the success ad show at most once for each load of the scene, even if successwind
		/// runs again.
		/// </summary>
		public bool successTrig;

		/* Start is called once before the first execution of Update after the MonoBehaviour is created */
		void Start () {
				
		// When the boost purchase is stored, the two buttons are hidden and no ad calls are made
		// from this class.
		adsOff = GameDataExample.IsBoostPurchased;
				if(adsOff){
				btn1.SetActive(false);
				btn2.SetActive(false);
				}

				alladsObj = FindObjectOfType(typeof (allAds)) as allAds;

					if (!adsOff) {
							alladsObj.showAllAds ("laoding");
					}

							Screen.orientation = ScreenOrientation.LandscapeLeft;
						
						gamefail = false;
						gamewin = false;
						soundPlayed = false;
						// Only the starting value. The first Update replaces it with myTimer /
						// 200.
						fuel.size = myTimer;
						trainObj		= FindObjectOfType (typeof(TrainController)) as TrainController;
						gameOverObj = FindObjectOfType (typeof(gameOver)) as gameOver;
						// Time.timeScale is static and survives a scene load, so it is reset here
						// after a pause or fail set it to 0 and Restart reloaded the scene.
						Time.timeScale = 1;
						count = 1;
						count1 = 1;
						// Every slot starts hidden. Update then shows only the first stage's slot
						// for the current level.
						for (int i = 0; i <= 7; i++) {
								Animal [i].SetActive (false);
								cameras [i].SetActive (false);
								Joystick [i].SetActive (false);
						}

						for (int i = 0; i <= 7; i++) {
								Animal1 [i].SetActive (false);
								cameras1 [i].SetActive (false);
								Joystick1 [i].SetActive (false);
						}
						// The canvases are switched with enabled rather than SetActive, so their
						// GameObjects stay active and only their drawing is turned on and off.
						success = success.GetComponent<Canvas> ();
						success.enabled = false;
						paused = paused.GetComponent<Canvas> ();
						paused.enabled = false;
						failed = failed.GetComponent<Canvas> ();
						failed.enabled = false;

						if (MadLevelManager.MadLevel.arguments == "L1") {

						}

						if (MadLevelManager.MadLevel.arguments == "L2") {
			
						}

						if (MadLevelManager.MadLevel.arguments == "L3") {

						}

						if (MadLevelManager.MadLevel.arguments == "L4") {
				
						}
						
						if (MadLevelManager.MadLevel.arguments == "L5") {

						}

						if (MadLevelManager.MadLevel.arguments == "L6") {
				
						}

						if (MadLevelManager.MadLevel.arguments == "L7") {

						}
						
						if (MadLevelManager.MadLevel.arguments == "L8") {

						}
						
						if (MadLevelManager.MadLevel.arguments == "L9") {

						}

						if (MadLevelManager.MadLevel.arguments == "L10") {

						}
		}

		#region TRAIN COLLISIONS -- SOUND

	/// <summary>
	/// Swaps the train's audio clip to the fail sound, played once without looping, and blocks both
	/// sounds for five seconds. The fail paths in Update call this every frame, so the soundPlayed
	/// guard is what stops the clip from restarting each frame.
	/// </summary>
	private void Play_FailSound()
	{
		if(!soundPlayed)
		{
			// Stopping first makes isPlaying false, so in the normal case the check below passes
			// and the new clip starts at once.
			trainObj.audio.Stop();
			
			if(!trainObj.audio.isPlaying)
			{
				trainObj.audio.clip   = trainObj.failSound;
				trainObj.audio.volume = 1;
				trainObj.audio.loop   = false;
				trainObj.audio.Play();
				// Started by name. Inside waitSeconds, soundPlayed turns true right away, before
				// this frame's next Update.
				StartCoroutine("waitSeconds");
			}
		}

	}

	/// <summary>
	/// Shares soundPlayed with Play_FailSound. A win sound asked for within five seconds of a fail
	/// sound is skipped, and so is the reverse.
	/// </summary>
	private void Play_WinSound()
	{
		if(!soundPlayed)
		{
			trainObj.audio.Stop();
			
			if(!trainObj.audio.isPlaying)
			{
				trainObj.audio.clip   = trainObj.winSound;
				trainObj.audio.volume = 1;
				trainObj.audio.loop   = false;
				trainObj.audio.Play();
				StartCoroutine("waitSeconds");
			}
		}
		
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time. After the timer failure sets Time.timeScale to 0, the
	/// wait does not advance, soundPlayed stays true and the fail sound is not started again.
	/// </summary>
	IEnumerator waitSeconds()
	{
		soundPlayed = true;
		yield return new WaitForSeconds (5);
		soundPlayed = false;
	}
	#endregion
		/* Update is called once per frame */
		void Update () {

		// GetKey is true on every frame the key is held. Each such frame shows the pause canvas
		// and hides all eight first-phase joysticks; Resume brings them back only for shown
		// cameras.
		if (Input.GetKey(KeyCode.Escape))
		{
			paused.enabled = true;
			for (int i = 0; i <= 7; i++) {
				Joystick [i].SetActive (false);
				trainControls = false;
			}
			Time.timeScale = 0;
		}
		// The stored total is read every frame, so the 1000 points added by an EndOfGame trigger
		// show up on the next frame.
		TotalScr = PlayerPrefs.GetInt ("Totalscore");
		totalScore.text = TotalScr.ToString ();

		// Above 1 the timer counts down unless timeStop is set. At 1 or below, each frame shows
		// the fail canvas and sets timeScale to 0, even if timeStop is true.
		if (myTimer > 1) {
						if (!timeStop) {
								myTimer -= Time.deltaTime;
						}
				}else {
					failed.enabled = true;
					Play_FailSound();
					Time.timeScale = 0;
				}

		// For example, myTimer 150 gives a bar size of 0.75, and myTimer 50 gives 0.25.
		fuel.size = (myTimer / 200);
		// Runs before the level block below assigns count2 again, so the value decremented here is
		// the one from the previous frame. For example, in L1 count2 is 1 every frame, so the
		// first drop makes it 0 and starts successwind.
		if (Drop) {
					count2 = count2 - 1;
					pick1 = true;
					if (count2 == 0) {
				   StartCoroutine("successwind");
						}
					Drop = false;
					count1 = count1 + 1;	
		}

				if (gamefailed) {
			Play_FailSound();
					failed.enabled = true;
					
			}
				// Each level block follows one pattern. In the first phase, each value of count
				// shows one slot's animal, camera and joystick, hides the previous camera and
				// joystick, and may move ParkingCollide. The last value of count starts
				// Controlswitch. The Endcontrol part repeats this with the arrays ending in 1,
				// keyed by count1.
				if (MadLevelManager.MadLevel.arguments == "L1") {
						count2 = 1;
						if (count == 1) {
								Animal [0].SetActive (true);
								cameras [0].SetActive (true);
								Joystick [0].SetActive (true);
						}
						// This branch runs on every frame while count stays 2, so a new
						// Controlswitch starts each frame.
						if (count == 2) {
								StartCoroutine ("Controlswitch");
								Joystick [0].SetActive (false);
						}

						// L1 is the only level that starts WaitForNext here, and it does so every
						// frame. trainObj.levelFinish is also set on every frame of the second
						// phase, in every level.
						if (Endcontrol == true) {
				  StartCoroutine ("WaitForNext");
				trainObj.levelFinish = true;
								if (count1 == 1) {
										Animal1 [0].SetActive (true);
										cameras1 [0].SetActive (true);
										Joystick1 [0].SetActive (true);
								}

								if (count1 == 2) {
										StartCoroutine ("Controlswitch");
										Joystick1 [0].SetActive (false);
								}

						}

				}
		
				// Trace for L2: the first drop turns count2 from 2 to 1 and count1 to 2. That
				// frame resets count2 to 2, and the count1 == 2 branch then sets it to 1. The
				// second drop takes it to 0 and wins.
				if (MadLevelManager.MadLevel.arguments == "L2") {
						count2 = 2;
						if (count == 1) {
								Animal [3].SetActive (true);
								cameras [3].SetActive (true);
								Joystick [3].SetActive (true);
								
						}
						if (count == 2) {
								// ParkingCollide follows the stages, so the collider for the next
								// stage sits at moveTo.
								ParkingCollide.transform.position = moveTo.transform.position;
								cameras [3].SetActive (false);
								Joystick [3].SetActive (false);
								Animal [2].SetActive (true);
								cameras [2].SetActive (true);
								Joystick [2].SetActive (true);
						}
						if (count == 3) {
								StartCoroutine ("Controlswitch");
								Joystick [2].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;

								if (count1 == 1) {
										Animal1 [3].SetActive (true);
										cameras1 [3].SetActive (true);
										Joystick1 [3].SetActive (true);
								}
								if (count1 == 2) {
						ParkingCollide.transform.position = moveTo.transform.position;
										// The previous stage's animal stays shown, and only its
										// camera and joystick go off.
										Animal1 [3].SetActive (true);
										cameras1 [3].SetActive (false);
										Joystick1 [3].SetActive (false);
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (true);
										Joystick1 [2].SetActive (true);
						// Runs after count2 = 2 earlier in this frame. On the last stage, count2
						// is therefore 1 each frame, and one more drop brings it to 0.
						count2 = 1;
								}
								if (count1 == 3) {
										StartCoroutine ("Controlswitch");
										Joystick1 [2].SetActive (false);
								}

						}

				}
				// Same flow as L2, using slot 5 and then slot 4.
				if (MadLevelManager.MadLevel.arguments == "L3") {
						count2 = 2;
						if (count == 1) {
								Animal [5].SetActive (true);
								cameras [5].SetActive (true);
								Joystick [5].SetActive (true);
						}
						if (count == 2) {
								ParkingCollide.transform.position = moveTo.transform.position;
								cameras [5].SetActive (false);
								Joystick [5].SetActive (false);
								Animal [4].SetActive (true);
								cameras [4].SetActive (true);
								Joystick [4].SetActive (true);
						}
						if (count == 3) {
								StartCoroutine ("Controlswitch");
								Joystick [4].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;
								if (count1 == 1) {
										Animal1 [5].SetActive (true);
										cameras1 [5].SetActive (true);
										Joystick1 [5].SetActive (true);
								}
								if (count1 == 2) {
										Animal1 [5].SetActive (true);
										cameras1 [5].SetActive (false);
										Joystick1 [5].SetActive (false);
										Animal1 [4].SetActive (true);
										cameras1 [4].SetActive (true);
										Joystick1 [4].SetActive (true);
						count2 = 1;
								}
								if (count1 == 3) {
										StartCoroutine ("Controlswitch");
										Joystick1 [4].SetActive (false);
								}
						}

				}
				// Same flow as L2, using slot 6 and then slot 7.
				if (MadLevelManager.MadLevel.arguments == "L4") {
						count2 = 2;
						if (count == 1) {
								Animal [6].SetActive (true);
								cameras [6].SetActive (true);
								Joystick [6].SetActive (true);
						}
						if (count == 2) {
								ParkingCollide.transform.position = moveTo.transform.position;
								cameras [6].SetActive (false);
								Joystick [6].SetActive (false);
								Animal [7].SetActive (true);
								cameras [7].SetActive (true);
								Joystick [7].SetActive (true);
						}
						if (count == 3) {
								StartCoroutine ("Controlswitch");
								Joystick [7].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;
								if (count1 == 1) {
										Animal1 [6].SetActive (true);
										cameras1 [6].SetActive (true);
										Joystick1 [6].SetActive (true);
								}
								if (count1 == 2) {
										Animal1 [6].SetActive (true);
										cameras1 [6].SetActive (false);
										Joystick1 [6].SetActive (false);
										Animal1 [7].SetActive (true);
										cameras1 [7].SetActive (true);
										Joystick1 [7].SetActive (true);
						count2 = 1;
								}
								if (count1 == 3) {
										StartCoroutine ("Controlswitch");
										Joystick1 [7].SetActive (false);
								}
						}

				}
				// L5 has three stages. Each drop in the first two second-phase stages leaves
				// count2 at 2 before the next frame sets it back to 3. Only once count1 is 3 does
				// count2 become 1, so the third drop wins.
				if (MadLevelManager.MadLevel.arguments == "L5") {
						count2 = 3;
						if (count == 1) {
								Animal [2].SetActive (true);
								cameras [2].SetActive (true);
								Joystick [2].SetActive (true);
						}
						if (count == 2) {
								ParkingCollide.transform.position = moveTo.transform.position;
								cameras [2].SetActive (false);
								Joystick [2].SetActive (false);
								Animal [0].SetActive (true);
								cameras [0].SetActive (true);
								Joystick [0].SetActive (true);
						}
						if (count == 3) {
								// The third stage moves ParkingCollide to moveTo1, after the
								// second stage used moveTo.
								ParkingCollide.transform.position = moveTo1.transform.position;
								cameras [0].SetActive (false);
								Joystick [0].SetActive (false);
								Animal [7].SetActive (true);
								cameras [7].SetActive (true);
								Joystick [7].SetActive (true);
						}
						if (count == 4) {
								StartCoroutine ("Controlswitch");
								Joystick [7].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;
								if (count1 == 1) {
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (true);
										Joystick1 [2].SetActive (true);
								}
								if (count1 == 2) {
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (false);
										Joystick1 [2].SetActive (false);
										Animal1 [0].SetActive (true);
										cameras1 [0].SetActive (true);
										Joystick1 [0].SetActive (true);
								}
								if (count1 == 3) {
										Animal1 [0].SetActive (true);
										cameras1 [0].SetActive (false);
										Joystick1 [0].SetActive (false);
										Animal1 [7].SetActive (true);
										cameras1 [7].SetActive (true);
										Joystick1 [7].SetActive (true);
						// Only the last stage lowers count2 to 1. Earlier stages keep the 3 set
						// above, so the drops made there cannot reach 0.
						count2 = 1;
								}
								if (count1 == 4) {
										StartCoroutine ("Controlswitch");
										Joystick1 [7].SetActive (false);
								}
						}

				}
				// L6 has four stages, and ParkingCollide visits moveTo1, moveTo2 and then moveTo.
				// In the second phase ParkingCollide is not moved.
				if (MadLevelManager.MadLevel.arguments == "L6") {
						count2 = 4;
						if (count == 1) {
								Animal [5].SetActive (true);
								cameras [5].SetActive (true);
								Joystick [5].SetActive (true);
						}
						if (count == 2) {
								ParkingCollide.transform.position = moveTo1.transform.position;
								cameras [5].SetActive (false);
								Joystick [5].SetActive (false);
								Animal [3].SetActive (true);
								cameras [3].SetActive (true);
								Joystick [3].SetActive (true);
						}

						if (count == 3) {
								cameras [3].SetActive (false);
								Joystick [3].SetActive (false);
								ParkingCollide.transform.position = moveTo2.transform.position;
								Animal [4].SetActive (true);
								cameras [4].SetActive (true);
								Joystick [4].SetActive (true);
						}
						if (count == 4) {
								cameras [4].SetActive (false);
								Joystick [4].SetActive (false);
								ParkingCollide.transform.position = moveTo.transform.position;
								Animal [6].SetActive (true);
								cameras [6].SetActive (true);
								Joystick [6].SetActive (true);
						}
						if (count == 5) {
								StartCoroutine ("Controlswitch");
								Joystick [6].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;
								if (count1 == 1) {
										Animal1 [5].SetActive (true);
										cameras1 [5].SetActive (true);
										Joystick1 [5].SetActive (true);
								}
								if (count1 == 2) {
										Animal1 [5].SetActive (true);
										cameras1 [5].SetActive (false);
										Joystick1 [5].SetActive (false);
										Animal1 [3].SetActive (true);
										cameras1 [3].SetActive (true);
										Joystick1 [3].SetActive (true);
								}
								if (count1 == 3) {
										Animal1 [3].SetActive (true);
										cameras1 [3].SetActive (false);
										Joystick1 [3].SetActive (false);
										Animal1 [4].SetActive (true);
										cameras1 [4].SetActive (true);
										Joystick1 [4].SetActive (true);
								}
								if (count1 == 4) {
										Animal1 [4].SetActive (true);
										cameras1 [4].SetActive (false);
										Joystick1 [4].SetActive (false);
										Animal1 [6].SetActive (true);
										cameras1 [6].SetActive (true);
										Joystick1 [6].SetActive (true);
						// The fourth second-phase stage is the one where the next drop brings
						// count2 to 0.
						count2 = 1;
								}
								if (count1 == 5) {
										StartCoroutine ("Controlswitch");
										Joystick1 [6].SetActive (false);
								}
						}

				}
				// L7 has four stages in slots 0, 1, 2 and 7, with ParkingCollide visiting moveTo,
				// moveTo1 and moveTo2 in that order.
				if (MadLevelManager.MadLevel.arguments == "L7") {
						count2 = 4;
						if (count == 1) {
								Animal [0].SetActive (true);
								cameras [0].SetActive (true);
								Joystick [0].SetActive (true);
						}
						if (count == 2) {
								ParkingCollide.transform.position = moveTo.transform.position;
								cameras [0].SetActive (false);
								Joystick [0].SetActive (false);
								Animal [1].SetActive (true);
								cameras [1].SetActive (true);
								Joystick [1].SetActive (true);
						}
						
						if (count == 3) {
								cameras [1].SetActive (false);
								Joystick [1].SetActive (false);
								ParkingCollide.transform.position = moveTo1.transform.position;
								Animal [2].SetActive (true);
								cameras [2].SetActive (true);
								Joystick [2].SetActive (true);
						}
						if (count == 4) {
								cameras [2].SetActive (false);
								Joystick [2].SetActive (false);
								ParkingCollide.transform.position = moveTo2.transform.position;
								Animal [7].SetActive (true);
								cameras [7].SetActive (true);
								Joystick [7].SetActive (true);
						}
						if (count == 5) {
								StartCoroutine ("Controlswitch");
								Joystick [7].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;

								if (count1 == 1) {
										Animal1 [0].SetActive (true);
										cameras1 [0].SetActive (true);
										Joystick1 [0].SetActive (true);
								}
								if (count1 == 2) {
										Animal1 [0].SetActive (true);
										cameras1 [0].SetActive (false);
										Joystick1 [0].SetActive (false);
										Animal1 [1].SetActive (true);
										cameras1 [1].SetActive (true);
										Joystick1 [1].SetActive (true);
								}
								if (count1 == 3) {
										Animal1 [1].SetActive (true);
										cameras1 [1].SetActive (false);
										Joystick1 [1].SetActive (false);
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (true);
										Joystick1 [2].SetActive (true);
								}
								if (count1 == 4) {
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (false);
										Joystick1 [2].SetActive (false);
										Animal1 [7].SetActive (true);
										cameras1 [7].SetActive (true);
										Joystick1 [7].SetActive (true);
						// Lets the drop at the fourth second-phase stage finish the level.
						count2 = 1;
								}
								if (count1 == 5) {
										StartCoroutine ("Controlswitch");
										Joystick1 [7].SetActive (false);
								}
						}

				}
				// L8 uses slots 6, 1, 3 and 7, with the same moveTo order as L7.
				if (MadLevelManager.MadLevel.arguments == "L8") {
						count2 = 4;
						if (count == 1) {
								Animal [6].SetActive (true);
								cameras [6].SetActive (true);
								Joystick [6].SetActive (true);
						}
						if (count == 2) {
								ParkingCollide.transform.position = moveTo.transform.position;
								cameras [6].SetActive (false);
								Joystick [6].SetActive (false);
								Animal [1].SetActive (true);
								cameras [1].SetActive (true);
								Joystick [1].SetActive (true);
						}
						
						if (count == 3) {
								cameras [1].SetActive (false);
								Joystick [1].SetActive (false);
								ParkingCollide.transform.position = moveTo1.transform.position;
								Animal [3].SetActive (true);
								cameras [3].SetActive (true);
								Joystick [3].SetActive (true);
						}
						if (count == 4) {
								cameras [3].SetActive (false);
								Joystick [3].SetActive (false);
								ParkingCollide.transform.position = moveTo2.transform.position;
								Animal [7].SetActive (true);
								cameras [7].SetActive (true);
								Joystick [7].SetActive (true);
						}
						if (count == 5) {
								StartCoroutine ("Controlswitch");
								Joystick [7].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;
								if (count1 == 1) {
										Animal1 [6].SetActive (true);
										cameras1 [6].SetActive (true);
										Joystick1 [6].SetActive (true);
								}
								if (count1 == 2) {
										Animal1 [6].SetActive (true);
										cameras1 [6].SetActive (false);
										Joystick1 [6].SetActive (false);
										Animal1 [1].SetActive (true);
										cameras1 [1].SetActive (true);
										Joystick1 [1].SetActive (true);
								}
								if (count1 == 3) {
										Animal1 [1].SetActive (true);
										cameras1 [1].SetActive (false);
										Joystick1 [1].SetActive (false);
										Animal1 [3].SetActive (true);
										cameras1 [3].SetActive (true);
										Joystick1 [3].SetActive (true);
								}
								if (count1 == 4) {
										Animal1 [3].SetActive (true);
										cameras1 [3].SetActive (false);
										Joystick1 [3].SetActive (false);
										Animal1 [7].SetActive (true);
										cameras1 [7].SetActive (true);
										Joystick1 [7].SetActive (true);
						count2 = 1;
								}
								if (count1 == 5) {
										StartCoroutine ("Controlswitch");
										Joystick1 [7].SetActive (false);
								}
						}

				}
				// L9 uses slots 0, 4, 2 and 5 in the first phase. The second phase goes 0, 2, 4,
				// 5, so slot 4 comes before slot 2 there.
				if (MadLevelManager.MadLevel.arguments == "L9") {
						count2 = 4;
						if (count == 1) {
								Animal [0].SetActive (true);
								cameras [0].SetActive (true);
								Joystick [0].SetActive (true);
						}
						if (count == 2) {
								ParkingCollide.transform.position = moveTo.transform.position;
								cameras [0].SetActive (false);
								Joystick [0].SetActive (false);
								Animal [4].SetActive (true);
								cameras [4].SetActive (true);
								Joystick [4].SetActive (true);
						}
						if (count == 3) {
								ParkingCollide.transform.position = moveTo1.transform.position;
								cameras [4].SetActive (false);
								Joystick [4].SetActive (false);
								Animal [2].SetActive (true);
								cameras [2].SetActive (true);
								Joystick [2].SetActive (true);
						}
						if (count == 4) {
								ParkingCollide.transform.position = moveTo2.transform.position;
								cameras [2].SetActive (false);
								Joystick [2].SetActive (false);
								Animal [5].SetActive (true);
								cameras [5].SetActive (true);
								Joystick [5].SetActive (true);
						}
						if (count == 5) {
								StartCoroutine ("Controlswitch");
								Joystick [5].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;
								if (count1 == 1) {
										Animal1 [0].SetActive (true);
										cameras1 [0].SetActive (true);
										Joystick1 [0].SetActive (true);
								}
								if (count1 == 2) {
										Animal1 [0].SetActive (true);
										cameras1 [0].SetActive (false);
										Joystick1 [0].SetActive (false);
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (true);
										Joystick1 [2].SetActive (true);
								}
								if (count1 == 3) {
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (false);
										Joystick1 [2].SetActive (false);
										Animal1 [4].SetActive (true);
										cameras1 [4].SetActive (true);
										Joystick1 [4].SetActive (true);
								}
								if (count1 == 4) {
										Animal1 [4].SetActive (true);
										cameras1 [4].SetActive (false);
										Joystick1 [4].SetActive (false);
										Animal1 [5].SetActive (true);
										cameras1 [5].SetActive (true);
										Joystick1 [5].SetActive (true);
						count2 = 1;
								}
								if (count1 == 5) {
										StartCoroutine ("Controlswitch");
										Joystick1 [5].SetActive (false);
								}
						}

				}
				// L10 uses slots 6, 7, 2 and 3 in the first phase. The second phase goes 6, 3, 2,
				// 7.
				if (MadLevelManager.MadLevel.arguments == "L10") {
						count2 = 4;
						if (count == 1) {
								Animal [6].SetActive (true);
								cameras [6].SetActive (true);
								Joystick [6].SetActive (true);
						}
						if (count == 2) {
								ParkingCollide.transform.position = moveTo.transform.position;
								cameras [6].SetActive (false);
								Joystick [6].SetActive (false);
								Animal [7].SetActive (true);
								cameras [7].SetActive (true);
								Joystick [7].SetActive (true);
						}
						if (count == 3) {
								ParkingCollide.transform.position = moveTo1.transform.position;
								cameras [7].SetActive (false);
								Joystick [7].SetActive (false);
								Animal [2].SetActive (true);
								cameras [2].SetActive (true);
								Joystick [2].SetActive (true);
						}
						if (count == 4) {
								ParkingCollide.transform.position = moveTo2.transform.position;
								cameras [2].SetActive (false);
								Joystick [2].SetActive (false);
								Animal [3].SetActive (true);
								cameras [3].SetActive (true);
								Joystick [3].SetActive (true);
						}
						if (count == 5) {
								StartCoroutine ("Controlswitch");
								Joystick [3].SetActive (false);
						}
			
						if (Endcontrol == true) {
				trainObj.levelFinish = true;
								if (count1 == 1) {
										Animal1 [6].SetActive (true);
										cameras1 [6].SetActive (true);
										Joystick1 [6].SetActive (true);
								}
								if (count1 == 2) {
										Animal1 [6].SetActive (true);
										cameras1 [6].SetActive (false);
										Joystick1 [6].SetActive (false);
										Animal1 [3].SetActive (true);
										cameras1 [3].SetActive (true);
										Joystick1 [3].SetActive (true);
								}
								if (count1 == 3) {
										Animal1 [3].SetActive (true);
										cameras1 [3].SetActive (false);
										Joystick1 [3].SetActive (false);
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (true);
										Joystick1 [2].SetActive (true);
								}
								if (count1 == 4) {
										Animal1 [2].SetActive (true);
										cameras1 [2].SetActive (false);
										Joystick1 [2].SetActive (false);
										Animal1 [7].SetActive (true);
										cameras1 [7].SetActive (true);
										Joystick1 [7].SetActive (true);
						count2 = 1;
								}
								// Both count1 == 5 checks below run on the same frame. The first
								// hides camera and joystick 7. The second starts Controlswitch.
								if (count1 == 5) {
										Animal1 [7].SetActive (true);
										cameras1 [7].SetActive (false);
										Joystick1 [7].SetActive (false);
								}
								if (count1 == 5) {
										StartCoroutine ("Controlswitch");
										Joystick1 [7].SetActive (false);
								}
						}
			
				}

	}
		/// <summary>
		/// An "Animal" trigger moves the first phase to its next stage, and in the second phase it is
		/// also a drop. "EndOfGame" starts the
		/// second phase and adds 1000 to the stored total score on each entry.
		/// </summary>
		void OnTriggerEnter (Collider col)
		{
				// Matches on tag alone, and in both phases every entry counts, including repeated
				// entries by the same object.
				if (col.gameObject.tag == "Animal") {
						count++;
			Debug.Log("count");
			pick = true;
			Debug.Log("pick");
			if (Endcontrol) { Drop = true; }
			// Adds a component by its type name string each time the trigger is entered, so
			// repeated entries add more than one.
			col.gameObject.AddComponent("FalseControls");
			Debug.Log("Wahtsthisdo");
				}
				else if (col.gameObject.tag == "EndOfGame") {
						Endcontrol = true;
			Debug.Log("ewqa");
			// This is read back each frame by Update to refresh the totalScore text.
			int FinalScore = PlayerPrefs.GetInt("Totalscore");
			PlayerPrefs.SetInt ("Totalscore", FinalScore+1000);
				}
		}

		/// <summary>
		/// Waits three seconds of scaled time, so a pause stops the wait. It then hands control to
		/// the train by setting trainControls and hides every first-phase slot. The second-phase
		/// arrays are left as they are.
		/// </summary>
		IEnumerator Controlswitch ()
		{
				yield return new WaitForSeconds (3);
				trainControls = true;
				for (int i = 0; i <= 7; i++) {
						cameras [i].SetActive (false);
						Joystick [i].SetActive (false);
						Animal [i].SetActive (false);
				}
		}

		IEnumerator WaitForNext ()
		{
				
				yield return new WaitForSeconds (3);

				
		}
		
		/// <summary>
		/// The scene change waits two seconds in WaitForAnimation, but the success canvas is hidden
		/// at once.
		/// </summary>
		public void nextlevel(){
		StartCoroutine(WaitForAnimation());
		success.enabled = false;
		}
		public void Restart ()
		{
		// Reloads the current scene, so Start runs again and resets the counters and
		// Time.timeScale.
		Application.LoadLevel (Application.loadedLevel);
		}

		/// <summary>
		/// Each joystick that Escape hid comes back only where its stage's camera is shown, so
		/// joysticks of stages that are not active stay hidden.
		/// </summary>
		public void Resume ()
		{
				// Resumes scaled time, which also lets pending WaitForSeconds coroutines continue.
				Time.timeScale = 1;
				for (int i = 0; i <= 7; i++) {
						Joystick [i].SetActive (cameras [i].activeSelf);	
				}
				paused.enabled = false;
		}

		public void pause ()
		{
			// Unlike the Escape key, this leaves the joysticks and trainControls as they are.
			Time.timeScale = 0;
			paused.enabled = true;
		}

		public void mainmenu ()
		{
				Application.LoadLevel ("mainmenu");
		}

		public void rateus ()
		{
				// Builds a store link from the package name kept in allAds.
				Application.OpenURL ("market://details?id=" + allAds.PACKAGE_NAME);
		}

		IEnumerator successwind ()
		{
		 	
		// The ad is shown only the first time, and only when ads are on.
		if (!successTrig) {
			if(!adsOff){
			alladsObj.showAllAds("success");
			}
			successTrig = true;
		}

		// Stops the countdown so the fail branch in Update cannot fire while the win plays out, as
		// long as myTimer is still above 1.
		timeStop = true;
		Play_WinSound ();
		// The success canvas appears after three seconds of scaled time, once the win sound has
		// had time to play.
		yield return new WaitForSeconds (3);
	// Marking the level completed before the canvas shows makes sure completed is already true
	// when the player presses the next-level button.
	MarkLevelCompleted();
						success.enabled = true;

		}

	void MarkLevelCompleted()
	{
		// Saves completion for the current level name in the MadLevel profile. The flag below
		// holds the same fact for this scene only.
		MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
		completed = true;
	}

	IEnumerator WaitForAnimation()
	{
		// Runs on scaled time, so if Time.timeScale is 0 the scene change waits until time
		// resumes.
		yield return new WaitForSeconds( 2 );
		
		// When we've completed the level we continue to the next level
		if( completed )
		{
			// Order of preference: the MadLevel extension's continue, then the next level in the
			// current group, then the level select screen.
			if (MadLevel.hasExtension && MadLevel.CanContinue()) {
				MadLevel.Continue();
			} else if (MadLevel.HasNextInGroup(MadLevel.Type.Level)) {
				MadLevel.LoadNextInGroup(MadLevel.Type.Level);
			} else {
				LoadLevelSelectScreen();
			}
		}
		else
		{
			// otherwise just go back to the level select screen
			LoadLevelSelectScreen();
		}
	}

	/// <summary>
	/// Loads the main level back.
	/// Requires a level name "MainLevel" to be present.
	/// </summary>
	public void LoadLevelSelectScreen()
	{
		// use a magic level name to get back to the main level
		// note: use `MadLevel.LoadLevel(0)` to get back to the first level
		if (MadLevel.activeConfiguration.FindLevelByName("MainLevel") != null)
		{
			MadLevel.LoadLevelByName("MainLevel");
		}
		else
		{
			// find any level to go back to
			string groupName = MadLevel.currentGroupName;
			// Without a level named MainLevel, this looks in the current level's group for levels
			// of type Other, sorted by their order value.
			MadLevelConfiguration.Group groupRef = MadLevel.activeConfiguration.FindGroupByName(groupName);
			var others = MadLevel.activeConfiguration.levels.Where(level => level.groupId == groupRef.id && level.type == MadLevel.Type.Other).OrderBy(level => level.order);
			
			MadLevelConfiguration.Level otherRef = others.FirstOrDefault();
			// The first such level is loaded. If the group has none, an error is logged and no
			// scene is loaded.
			if (otherRef != null) {
				MadLevel.LoadLevelByName(otherRef.name);
			} else {
				UnityEngine.Debug.LogError("Cannot found level to get back to :-(");
			}
		}
	}

}
