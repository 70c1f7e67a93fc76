/*
 * Runs one driving level: it counts down a time limit, watches the parking flags to finish the
 * level, and reacts to crash, out-of-time and cargo-lost calls by freezing the car and camera and
 * scheduling a scene load. The end-state methods only set flags (setTimer plus restartLevel or
 * nextLevel), and Update turns them into RestartLevel or LoadNewLevel once timerDelay seconds have
 * passed. OnGUI draws every screen on a fixed 2048x1536 canvas scaled to the real screen: the
 * in-game HUD, the pause menu, help, stage selection, the failure screen and a settings panel.
 * Choices persist through the PlayerPrefs keys "sound", "UnlockStages" and "displayads". Awake
 * must find the car before any end-state method runs, because each of them writes to it.
 */
using UnityEngine;

public class game : MonoBehaviour 
{		
	/// <summary>
	/// Picked by Update when the delay runs out; it is tested before nextLevel, so if both are set
	/// the level reloads.
	/// </summary>
	private bool restartLevel;
	private bool nextLevel;
	/// <summary>
	/// Turns on the delay countdown in Update; each end-state method sets it together with
	/// restartLevel or nextLevel.
	/// </summary>
	private bool setTimer;
	/// <summary>
	/// Seconds gathered since setTimer was raised; it climbs to timerDelay and then goes back to 0.
	/// </summary>
	private float timer;
	/// <summary>
	/// Starts true, so the countdown runs from the first frame; OutOfTime, CargoLost, Crashed and
	/// NextLevel each clear it, which stops the clock.
	/// </summary>
	private bool runTimer = true;
	/// <summary>
	/// Wait in seconds between an end state and the reload or next scene; with 3, a crash reloads
	/// about 3 seconds later unless a button loads a scene first.
	/// </summary>
	public float timerDelay;

	/// <summary>
	/// Seconds left in the level, set in the inspector; Update lowers it by Time.deltaTime and
	/// calls OutOfTime when it reaches 0.
	/// </summary>
	public float timeLeft;
	/// <summary>
	/// Minutes and seconds split from timeLeft by Update and turned into the HUD clock text by
	/// FormatTime.
	/// </summary>
	private int min;
	private int sec;

	public GUISkin skin; 

	/// <summary>
	/// With crashed, this makes OnGUI draw the try-again screen.
	/// </summary>
	private bool outOfTime;
	private bool crashed;
	private bool cargoLost;
	private GameObject trailerObject;
	private GameObject carObject;
	
	/// <summary>
	/// Update finishes the level once these are true; this class only reads them.
	/// </summary>
	[HideInInspector]
	public bool carParked;	
	[HideInInspector]
	public bool trailerParked;

	/// <summary>
	/// Car in the scene, found in Awake by the "car" tag; the end-state methods set its gameover
	/// flag and call OutOfTime or Clear on it.
	/// </summary>
	private Car jeep;
	private bool isTrailer;
	
	[HideInInspector]
	private bool help = false;
	
	/// <summary>
	/// Once true, OnGUI stops drawing the HUD and pause menu; OutOfTime, CargoLost and Crashed set
	/// it, NextLevel does not.
	/// </summary>
	public bool gameover;
	public MouseOrbit camscript;
	public AudioSource buttonclicksound;
	
	/// <summary>
	/// Start resets this to false; the end-state methods call showAds only while it is false and
	/// then set it, so at most one of them asks for ads per scene load.
	/// </summary>
	public bool showads;
	/// <summary>
	/// Sensitivity value 1.0 + 0.2 × sensivitycounter, written only while the pause menu draws; a
	/// counter of 3 gives 1.6.
	/// </summary>
	public float sensitivitycontrol;
	
	/// <summary>
	/// Index of the loaded scene, taken in Start and shown in the HUD as the mission number.
	/// </summary>
	public int levelcount ;
	/// <summary>
	/// Size of the reference canvas; every rect in OnGUI is in these units and is scaled to the
	/// screen, often written as an offset from the right or bottom edge.
	/// </summary>
	public float originalWid = 2048.0f;
	public float originalHeig = 1536.0f;
	
	public GUIStyle pausebutton;	
	public GUIStyle playagainbutton;
	public GUIStyle homebutton;
	public GUIStyle moregamesbutton;
	public GUIStyle timestyle;	
	public GUIStyle Timestyle2;
	public GUIStyle levelstylebutton;	
	public GUIStyle continuestylebutton;
	public GUIStyle retrystylebutton;	
	public GUIStyle homestylebutton;	
	public GUIStyle level2stylebutton;
	public GUIStyle tiltstylebutton;	
	public GUIStyle tiltstylebuttonselected;
	public GUIStyle buttonstylebutton;	
	public GUIStyle buttonstylebuttonselected;	
	public GUIStyle handleftstylebutton;
	public GUIStyle handleftstylebuttonselected;	
	public GUIStyle handrightstylebutton;	
	public GUIStyle handrightstylebuttonselected;	
	public GUIStyle soundstylebuttonunselescted;	
	public GUIStyle soundstylebuttonselescted;	
	public GUIStyle sensitivtydecreasebutton;	
	public GUIStyle sensitivtyincreasebutton;	
	public GUIStyle pause2button;
	
	public GUIStyle rankbutton;
	
	
	public Texture2D sensitivitytexture;
	/// <summary>
	/// Set and cleared together with camscript.ispaused, floatingeffectscript.allowfloating and
	/// Time.timeScale by the pause, close and continue buttons.
	/// </summary>
	public bool ispaused;
	/// <summary>
	/// usetilt and usebutton are always swapped together by the control buttons, so only one of
	/// them is true.
	/// </summary>
	public bool usetilt;
	public bool usebutton;	
	public bool usesound;	
	
	public bool userightside= false;
	/// <summary>
	/// Handedness choice, true at start; the two hand buttons switch it.
	/// </summary>
	public bool useleftside = true;
	
	public bool showhelp;
	
	/// <summary>
	/// While true, the stage grid is drawn on top and the controls under it are greyed out through
	/// GUI.enabled.
	/// </summary>
	public bool stageselection;
	/// <summary>
	/// Offset of the number label on each unlocked stage button in the in-game grid; x2 and y2 do
	/// the same for locked buttons.
	/// </summary>
	public int x1;
	public int y1;
	
	public int x2;
	public int y2;
	
	public int x3;
	public int y3;
	
	public int x4;
	public int y4;
	
	public int x5;
	public int y5;
	
	public int x6;
	public int y6;
	
	public int x7;
	public int y7;
	
	public int x8;
	public int y8;
	
	public int x9;
	public int y9;
	
	public int x10;
	public int y10;
	
	public int x11;
	public int y11;
	
	public int x12;
	public int y12;

	public int x13;
	public int y13;
	
	public int x14;
	public int y14;	
	
	public int x15;
	public int y15;
	
	public int x16;
	public int y16;
	
	public int x17;
	public int y17;
	
	public int x18;
	public int y18;
	
	public int x19;
	public int y19;
	
	public int x20;
	public int y20;
	
	/// <summary>
	/// While true, OnGUI draws the settings panel, whether or not the game is over.
	/// </summary>
	public bool showsetting;
	public Texture2D sensivitytextureon;
	public Texture2D sensivitytextureoff;
	public Texture2D tryagaintexture;
	public Texture2D crashedtexture;
	public GUIStyle textstyle;
	/// <summary>
	/// Position on the eight-segment sensitivity bar, kept between 0 and 8 by the minus and plus
	/// buttons.
	/// </summary>
	public int sensivitycounter;
	public Texture2D pausetexture;
	
	/// <summary>
	/// Screen size divided by canvas size, worked out again each OnGUI call.
	/// </summary>
	private Vector3 scale;
	public Texture2D missiontexture;
	public Texture2D MissionCounttexture;
	public Texture2D helptexture;
	
	/// <summary>
	/// Count of unlocked stages read from "UnlockStages" in Start; the grids draw stages 1 to this
	/// count as playable and the rest as locked.
	/// </summary>
	public int Unloackstages;
	/// <summary>
	/// Each index i holds stage i+1's button offset from the canvas right and bottom edges (x =
	/// originalWid - xvalues[i]); both arrays need at least totalstages entries, and more if
	/// Unloackstages is larger.
	/// </summary>
	public int[] xvalues;
	public int[] yvalues;
	public GUIStyle Unlockbuttonstyle;	
	public GUIStyle lockbuttonstyle;	
	public GUIStyle settingstyle;
	/// <summary>
	/// Number of buttons in the stage grid; the grid loops stop at this index.
	/// </summary>
	int totalstages = 12;
	
	/// <summary>
	/// Its allowfloating flag is turned off while paused and back on when play resumes.
	/// </summary>
	public NewBehaviourScript floatingeffectscript;
	
	/// <summary>
	/// Looked up in Awake so jeep is set before any end-state call; FindGameObjectWithTag returns
	/// null when nothing has the tag, and GetComponent on null throws.
	/// </summary>
	void Awake () {		
		jeep = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}
	
	/// <summary>
	/// Resets the per-scene state each time a scene loads, because scene loads make a new instance
	/// and inspector values are otherwise kept.
	/// </summary>
	void Start () {		
		sensitivitycontrol = 1f;
		ispaused = false;
		gameover = false;
		showads = false;		
		usetilt = false;
		usebutton = true;
		showsetting = false;		
		showhelp = false;		
		stageselection = false;
		useleftside = true;		
		// Stage scenes use their build index as the mission number, so stage 5 is scene 5.
		levelcount= Application.loadedLevel;
		
		//if it is true sound is on
		if (PlayerPrefs.HasKey("sound")){
			if(PlayerPrefs.GetInt("sound") == 1){
				
				usesound = true;	
			}else{
				
				usesound = false;	
			}
			
		}
		// GetInt returns 0 when the key is missing, so on a first run every stage is drawn locked
		// until a level is cleared.
		Unloackstages = PlayerPrefs.GetInt("UnlockStages");
		
	}
		
	/// <summary>
	/// Does nothing while paused, so the countdown, the delay and the parking check all stop; the
	/// pause button also sets Time.timeScale to 0, which makes deltaTime zero as well.
	/// </summary>
	void Update () {
		
		//When the game is not paused run the code below	
		if(!ispaused) {
		// Calculate time elapsed from timeLeft
		min = (int) (timeLeft / 60);
		// Integer casts drop the fraction: timeLeft 125.7 gives min 2 and sec 5, shown as "02:05".
		sec = (int) (timeLeft % 60);
		
		// Run time countdown
		if(runTimer) {
			// The last step can push timeLeft below 0, so it is clamped to 0 before OutOfTime
			// runs; OutOfTime clears runTimer, so this branch fires once.
			if(timeLeft > 0) {
				timeLeft -= 1 * Time.deltaTime ;
			}
			
			else {
				timeLeft = 0;
				OutOfTime();
			}
		}
		
		// After an end state, the delay runs to timerDelay and then reloads or loads the next
		// scene; the flags are not cleared, as the scene load replaces this object.
		if(setTimer) {
			if(timer < timerDelay) {
				timer += 1 * Time.deltaTime ;
			}
			
			else {
				timer = 0;
				
				// restartLevel is tested first, so a failure that comes after a finish still
				// reloads the current stage.
				if(restartLevel) {
					RestartLevel();
				}
				else if(nextLevel) {
					LoadNewLevel();					
				}
		  }
		}

			// With isTrailer true, both the car and the trailer must be parked; otherwise the car
			// alone is enough.
			if(isTrailer){
				if(carParked == true && trailerParked == true){
				// Runs every frame that the parking condition holds, so NextLevel and jeep.Clear
				// repeat until the scene changes; the flag writes are the same each time.
				NextLevel();				
				}
			}
			else if(carParked == true){
				NextLevel();				
			}
		}
	}
	
	/// <summary>
	/// Ends the run when time is up: shows the try-again screen, stops the clock, freezes car and
	/// camera, and reloads the scene after timerDelay unless a button loads a scene first.
	/// </summary>
	public void OutOfTime() {
		
		// A scene load builds a new instance whose Start resets showads, so ads are asked for once
		// per scene load.
		if(!showads) {				  
		   showAds();
		   showads = true;
		}	
		outOfTime = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
		// The car's gameover flag is set before jeep.OutOfTime is called, so the car is already in
		// its game-over state during that call.
		jeep.gameover = true;
		camscript.gameover = true;
		gameover = true;
		jeep.OutOfTime();		
	}
	
	/// <summary>
	/// Same freeze and delayed reload as OutOfTime, but it sets neither outOfTime nor crashed, so
	/// OnGUI shows no try-again screen, only the HUD disappearing.
	/// </summary>
	public void CargoLost() {
		
		if(!showads) {				  
		   showAds();
		   showads = true;
		}
		jeep.gameover = true;
		camscript.gameover = true;	
		gameover = true;
		cargoLost = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;		
	}
	
	/// <summary>
	/// Same freeze and delayed reload, plus the crash sound and the crashed label and texture in
	/// OnGUI.
	/// </summary>
	public void Crashed(){		
		
		// Reads the saved "sound" preference, not usesound; audio is this object's AudioSource.
		if(PlayerPrefs.GetInt("sound") == 1){
		audio.Play ();
		}
		
		if(!showads) {				  
		   showAds();
		   showads = true;
		}
		crashed = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
		jeep.gameover = true;
		camscript.gameover = true;
		gameover = true;
	}
	
	/// <summary>
	/// Finishes the level: shows the "clear" label and loads the next scene after timerDelay.
	/// gameover stays false, so the HUD keeps drawing during the wait.
	/// </summary>
	public void NextLevel() {
		nextLevel = true;
		setTimer = true;
		runTimer = false;		
		if(!showads) {				  
		   showAds();
		   showads = true;
		}
		// Called on every frame that Update finds the car parked.
		jeep.Clear();		
	}
	
	public void RestartLevel() {		
		// Reloads the current scene by index, which resets every object in it, this one included.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// The last scene index is levelCount - 1. With 13 scenes (home plus 12 stages), finishing
	/// scene 5 loads scene 6 and raises the stored count to 6 if it was lower, and finishing
	/// scene 12 goes back to scene 0 and leaves the stored count as it was.
	/// </summary>
	public void LoadNewLevel() {		
		int lev;
		int nextlev;
		lev = Application.levelCount;
		nextlev = Application.loadedLevel;
		// levelCount is the number of scenes in the build, so the highest valid index is one less.
		--lev;	
		
		if(nextlev < lev) {
			// Raises the stored count to this scene's index plus one; replaying an earlier stage
			// keeps it. Stage selection reads it as the number of unlocked stages.
			if(nextlev+1 > PlayerPrefs.GetInt("UnlockStages")) {
				PlayerPrefs.SetInt("UnlockStages", nextlev+1);
			}
			Application.LoadLevel(nextlev+1);
		}
		else {
			Application.LoadLevel(0);
		}
	}
	
	void OnGUI () {
		
		// Integer screen size over the float canvas size; at 1024x768 the scale is 0.5, so a rect
		// at canvas x 17 lands at screen x 8.5.
		scale.x = Screen.width / originalWid;
		scale.y = Screen.height / originalHeig;
		scale.z = 1;
		// The previous matrix is saved here and put back at the end, so other OnGUI code is not
		// drawn with this scale.
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);				
		GUI.skin = skin;			
		// Built from min and sec as last set by Update, so it stays fixed while paused.
		var formatedTimer = FormatTime(); 	
		
		// HUD, pause menu, help and in-game stage grid exist only while playing; the overlays
		// after this block are drawn in every state.
		if(!gameover){
			// this part is gui in the game while playing ---------------------
			if(showhelp == true){
				GUI.enabled = false;}
			
			if(stageselection == true){
				GUI.enabled = false;}
				
				GUI.DrawTexture (new Rect (originalWid - 1947f, originalHeig - 1507f, 624f, 212f),missiontexture);
				GUI.DrawTexture (new Rect (originalWid - 1839f, originalHeig - 1357f, 273f, 50f),MissionCounttexture);	
				GUI.Label (new Rect (originalWid - 1489, originalHeig - 1367, 100, 100), levelcount.ToString(), Timestyle2);	
				GUI.Label (new Rect (originalWid - 1862, originalHeig - 1483, 100, 100), formatedTimer, timestyle);
				
				// Toggles pause. Time.timeScale 0 freezes physics and deltaTime, and the camera
				// and floating effect are told directly through their own flags.
				if(GUI.Button(new Rect (originalWid - 2031, originalHeig - 1512, 149, 162),string.Empty,pausebutton)){
							if( ispaused == true){
								ispaused = false;
								camscript.ispaused = false;
								floatingeffectscript.allowfloating = true;
								Time.timeScale = 1;
							}
							else{
								ispaused = true;
								camscript.ispaused = true;
								floatingeffectscript.allowfloating = false;
								Time.timeScale = 0;
							}	
				}
				
				GUI.depth=0;
				if(ispaused==true){					
					
					GUI.DrawTexture(new Rect((originalWid - 1895f),(originalHeig - 1471f),(1743f),(1291f)),pausetexture);
					GUI.DrawTexture(new Rect((originalWid - 1161f),(originalHeig - 865f),(822f),(103f)),sensitivitytexture);					
					// Each counter value sets the sensitivity to 1.0 + 0.2 per step and lights
					// that many of the eight segments from the left; a counter of 2 lights two and
					// sets 1.4.
					var slabx1 = sensivitycounter;
					
					
					if (slabx1 == 0) {
						sensitivitycontrol = 1.0f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
					}
					else if (slabx1 == 1) {
						sensitivitycontrol = 1.2f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
					}
					else if (slabx1 == 2) {
						sensitivitycontrol = 1.4f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
					}
					else if (slabx1 == 3) {
						sensitivitycontrol = 1.6f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
					}
					else if (slabx1 == 4) {
						sensitivitycontrol = 1.8f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
					}
					else if (slabx1 == 5) {
						sensitivitycontrol = 2.0f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
					}
					else if (slabx1 == 6) {
						sensitivitycontrol = 2.2f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
					}
					else if (slabx1 == 7) {
						sensitivitycontrol = 2.4f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
					}
					else if (slabx1 == 8) {
						sensitivitycontrol = 2.6f;
						GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
						GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
					}
					
					// The close button and Continue both undo exactly what the pause toggle set.
					if(GUI.Button(new Rect (originalWid - 299, originalHeig - 1504, 172, 180),string.Empty,pause2button))	
					{
						ispaused = false;
						camscript.ispaused = false;
						floatingeffectscript.allowfloating = true;
						Time.timeScale = 1;
					}
					if(GUI.Button(new Rect (originalWid - 1804, originalHeig - 1359, 480, 160),string.Empty,continuestylebutton))
					{
						ispaused = false;
						camscript.ispaused = false;
						floatingeffectscript.allowfloating = true;
						Time.timeScale = 1;
					}
					if(GUI.Button(new Rect (originalWid - 1804, originalHeig - 1175, 480, 160),string.Empty,retrystylebutton))
					{
						// Time.timeScale is global and is not reset by a scene load, so it is put
						// back to 1 before leaving a paused scene.
						Time.timeScale = 1;
						Application.LoadLevel (Application.loadedLevel);
					}
					if(GUI.Button(new Rect (originalWid - 1803, originalHeig - 990, 480, 160),string.Empty,homestylebutton))
					{
						Time.timeScale = 1;
						Application.LoadLevel(0);
					}
					if(GUI.Button(new Rect (originalWid - 1802, originalHeig - 809, 480, 160),string.Empty,levelstylebutton))
					{
						// Opens the stage grid over the pause menu; the game stays paused until a
						// stage is loaded.
						stageselection = true;
					}
					
					// The active mode is drawn with its selected style and that button does
					// nothing; pressing the other mode swaps usebutton and usetilt.
					if(usebutton == true){
						if(GUI.Button(new Rect (originalWid - 1209, originalHeig - 1334, 480, 160),string.Empty,tiltstylebutton))
						{
							usebutton = false;
							usetilt = true;
						}
						if(GUI.Button(new Rect (originalWid - 1209, originalHeig - 1127, 480, 160),string.Empty,buttonstylebuttonselected))
						{
						}
					}
					if(usebutton == false){
						if(GUI.Button(new Rect (originalWid - 1209, originalHeig - 1127, 480, 160),string.Empty,buttonstylebutton))
						{
							usebutton = true;
							usetilt = false;
						}
						if(GUI.Button(new Rect (originalWid - 1209, originalHeig - 1334, 480, 160),string.Empty,tiltstylebuttonselected))
						{
						}
					}
					
					// Same pattern for handedness: the selected side is drawn highlighted, and
					// only the other side's button changes useleftside.
					if(useleftside == false){
						if(GUI.Button(new Rect (originalWid - 610, originalHeig - 1377, 308, 196),string.Empty,handleftstylebutton))
						{
							
							useleftside = true;
						}
						if(GUI.Button(new Rect (originalWid - 610, originalHeig - 1135, 308, 196),string.Empty,handrightstylebuttonselected))
						{
						}
						
					}
					
					if(useleftside == true){
						if(GUI.Button(new Rect (originalWid - 610, originalHeig - 1135, 308, 196),string.Empty,handrightstylebutton))
						{
							useleftside = false;
						}
						if(GUI.Button(new Rect (originalWid - 610, originalHeig - 1377, 308, 196),string.Empty,handleftstylebuttonselected))
						{
						}
						
					}
					
					
					
					// Writes the "sound" preference as soon as it is pressed; Crashed and the
					// failure-screen buttons read that preference, not usesound.
					if(usesound == false ){
						if(GUI.Button(new Rect (originalWid - 1232, originalHeig - 464, 953, 201),string.Empty,soundstylebuttonunselescted))
						{
							usesound = true;
							PlayerPrefs.SetInt("sound",1);
						}
						
					}
					else{
						if(GUI.Button(new Rect (originalWid - 1232, originalHeig - 464, 953, 201),string.Empty,soundstylebuttonselescted))
						{
							usesound = false;
							PlayerPrefs.SetInt("sound",0);
						}						
					}
					
					// position of switching btween 8 counter
					if(GUI.Button (new Rect (originalWid - 1305, originalHeig - 674, 227, 210),string.Empty,sensitivtydecreasebutton)) {
						// Minus stops at 0 and plus stops at 8, the nine cases drawn above.
						if ((sensivitycounter - 1) >= 0){
							sensivitycounter -= 1;
						}
						
					}
					if(GUI.Button (new Rect (originalWid - 464, originalHeig - 673, 227, 210),string.Empty,sensitivtyincreasebutton)) {
						if ((sensivitycounter + 1) <= 8){
							sensivitycounter += 1;
						}
						
					}
					
					
					
				
				}
		
				// Turns GUI back on so the help panel's close button can be clicked over the
				// greyed-out HUD.
				if(showhelp == true){
					GUI.enabled = true;
				}
				//---------------------------help session  --------------------
				if(showhelp == true){					
					GUI.DrawTexture(new Rect((originalWid - 1871f),(originalHeig - 1455f),(1711f),(1257f)),helptexture);
					
				if(GUI.Button(new Rect (originalWid - 299, originalHeig - 1504, 172, 180),string.Empty,pause2button))	
					{
						showhelp = false;
					}
					
				}
				
				//-------------------------stageselction -------------------
				
				if(stageselection == true){
					// Re-enables GUI for the grid only. Stage n is loaded as scene n, so button
					// index y loads scene y+1, and locked buttons have no action.
					GUI.enabled = true;
					GUI.DrawTexture(new Rect((originalWid - 2042f),(originalHeig - 1461f),(2041f),(1382f)),pausetexture);
					if(GUI.Button(new Rect (originalWid - 209, originalHeig - 1447, 188, 173),string.Empty,pause2button))
					{
						stageselection = false;
					}
					
					// Unlocked stages come first: with Unloackstages 4, indexes 0–3 are playable
					// and 4–11 are drawn locked by the next loop.
					for (var y = 0; y < Unloackstages; y++) {
						var slabx1 = xvalues[y];
						
						var slabx2 = yvalues[y];
						if(GUI.Button(new Rect (originalWid - slabx1, originalHeig - slabx2, 372, 292),string.Empty,Unlockbuttonstyle))
						{
							
							Time.timeScale = 1;
							Application.LoadLevel(y+1);
						}
						GUI.Label (new Rect (originalWid - slabx1+x1, originalHeig - slabx2 +y1, 100, 100), (y+1).ToString(), textstyle);
					}
					
					for (var x = Unloackstages; x < totalstages; x++) {
						var slabx1 = xvalues[x];
						
						var slabx2 = yvalues[x];
						
						
						if(GUI.Button(new Rect (originalWid - slabx1, originalHeig - slabx2, 372, 292),string.Empty,lockbuttonstyle))
						{
							
						}
						GUI.Label (new Rect (originalWid - slabx1+x2, originalHeig - slabx2 +y2, 100, 100), (x+1).ToString(), textstyle);
					}	
					
				}
		}
		
		//-------------------------crashed on display ------------------
		
		if(crashed == true){
			// "crashed" and "clear" are style names looked up in the current GUI.skin, set above
			// from skin.
			GUI.Label (new Rect (originalWid - 1367f, originalHeig - 1265f, 675f, 201f), string.Empty, "crashed");
		}
		
		// --------------------------next level on display ------------------
		
		if(nextLevel == true){
			GUI.Label(new Rect(originalWid - 1332f,originalHeig - 1211f ,538f ,142f),string.Empty, "clear");
		}
		
		
		//------- try again if level is crashed or outoftime -----------------
		
		if(crashed == true || outOfTime == true)	
		{
			// Greys out the try-again screen while the settings panel or stage grid is open; both
			// of those turn GUI.enabled back on.
			if(showsetting == true || stageselection == true){
				GUI.enabled = false;
			}
			
			// Drawn for crash and timeout only; CargoLost sets neither flag, so it gets no
			// try-again screen.
			GUI.DrawTexture(new Rect((originalWid - 2081f),(originalHeig - 1566f),(2116f),(1602f)),pausetexture);
		
			// ---------------crashed tectured -----------------
			
			if(crashed == true){
				GUI.DrawTexture(new Rect(originalWid - 1915f, originalHeig - 1110f, 521f, 72f),crashedtexture);
			}
			
			GUI.DrawTexture(new Rect(originalWid - 1589f, originalHeig - 1323f, 1087f, 104f),tryagaintexture);
			
				
			// Opens the stage grid; it is drawn by the stage selection block further down, since
			// the in-game grid is skipped once gameover is true.
			if(GUI.Button(new Rect(originalWid - 912f, originalHeig - 472f, 168f, 181f),string.Empty,level2stylebutton)) {
				stageselection = true;
				
			}
			
			
			//rank button-----------------------------
			
			if (GUI.Button(new Rect(originalWid - 1841f, originalHeig - 239f, 168f, 181f),string.Empty,rankbutton)) {
			}
			
			
			// Calls showAds on every press, with no showads check.
			if (GUI.Button(new Rect(originalWid - 365, originalHeig - 244, 184, 196),string.Empty,moregamesbutton)) {
				if(PlayerPrefs.GetInt("sound") == 1){
					buttonclicksound.Play ();}
				showAds ();
			}
			
			// Reloads the stage straight away, before the timerDelay reload in Update would.
			if(GUI.Button(new Rect(originalWid - 706, originalHeig - 472, 168, 181),string.Empty,playagainbutton)) {
				if(PlayerPrefs.GetInt("sound") == 1){
				buttonclicksound.Play ();}
				Application.LoadLevel (Application.loadedLevel);
				
			}
			
			if(GUI.Button(new Rect(originalWid - 499, originalHeig - 472, 168 ,181),string.Empty,homebutton)) {
				
				if(PlayerPrefs.GetInt("sound") == 1){
					buttonclicksound.Play ();
				}
				Application.LoadLevel(0);
				
			}
		}
		
		// --------------- setting session -----------------
		if(showsetting == true){
			// Same controls as the pause menu. This block does not set sensitivitycontrol, and
			// only its close button clears showsetting.
			GUI.enabled = true;
			GUI.DrawTexture(new Rect((originalWid - 1895f),(originalHeig - 1471f),(1743f),(1291f)),pausetexture);
			GUI.DrawTexture(new Rect((originalWid - 1161f),(originalHeig - 865f),(822f),(103f)),sensitivitytexture);
			
			// Same segment lighting as the pause menu: counter n lights the first n of eight
			// segments.
			var slabx = sensivitycounter;
			
			
			if (slabx == 0) {
				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
			}
			else if (slabx == 1) {				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
			}
			else if (slabx == 2) {				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
			}
			else if (slabx == 3) {				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
			}
			else if (slabx == 4) {				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
			}
			else if (slabx == 5) {				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
			}
			else if (slabx == 6) {				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
			}
			else if (slabx == 7) {				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureoff);
			}
			else if (slabx == 8) {				
				GUI.DrawTexture(new Rect((originalWid - 1043f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 977f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 908f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 839f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 772f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 704f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 636f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
				GUI.DrawTexture(new Rect((originalWid - 567f),(originalHeig - 672f),(69f),(180f)),sensivitytextureon);
			}
			
			// Unpauses and closes the panel; Continue below unpauses without clearing showsetting.
			if(GUI.Button(new Rect (originalWid - 299, originalHeig - 1504, 172, 180),string.Empty,pause2button))	
			{
				ispaused = false;
				camscript.ispaused = false;
				Time.timeScale = 1;
				floatingeffectscript.allowfloating = true;
				showsetting = false;
			}
			if(GUI.Button(new Rect (originalWid - 1804, originalHeig - 1359, 480, 160),string.Empty,continuestylebutton))
			{
				ispaused = false;
				camscript.ispaused = false;
				Time.timeScale = 1;
				floatingeffectscript.allowfloating = true;
			}
			if(GUI.Button(new Rect (originalWid - 1804, originalHeig - 1175, 480, 160),string.Empty,retrystylebutton))
			{
				Time.timeScale = 1;
				Application.LoadLevel (Application.loadedLevel);
			}
			if(GUI.Button(new Rect (originalWid - 1803, originalHeig - 990, 480, 160),string.Empty,homestylebutton))
			{
				Time.timeScale = 1;
				Application.LoadLevel(0);
			}
			if(GUI.Button(new Rect (originalWid - 1802, originalHeig - 809, 480, 160),string.Empty,levelstylebutton))
			{
				stageselection = true;
			}
			
			// Mode, hand and sound buttons work as in the pause menu, at the same canvas
			// positions.
			if(usebutton == true){
				if(GUI.Button(new Rect (originalWid - 1209, originalHeig - 1334, 480, 160),string.Empty,tiltstylebutton))
				{
					usebutton = false;
					usetilt = true;
				}
				if(GUI.Button(new Rect (originalWid - 1209, originalHeig - 1127, 480, 160),string.Empty,buttonstylebuttonselected))
				{
				}
			}
			if(usebutton == false){
				if(GUI.Button(new Rect (originalWid - 1209, originalHeig - 1127, 480, 160),string.Empty,buttonstylebutton))
				{
					usebutton = true;
					usetilt = false;
				}
				if(GUI.Button(new Rect (originalWid - 1209, originalHeig - 1334, 480, 160),string.Empty,tiltstylebuttonselected))
				{
				}
			}
			
			if(useleftside == false){
				if(GUI.Button(new Rect (originalWid - 610, originalHeig - 1377, 308, 196),string.Empty,handleftstylebutton))
				{
					
					useleftside = true;
				}
				if(GUI.Button(new Rect (originalWid - 610, originalHeig - 1135, 308, 196),string.Empty,handrightstylebuttonselected))
				{
				}
				
			}
			
			if(useleftside == true){
				if(GUI.Button(new Rect (originalWid - 610, originalHeig - 1135, 308, 196),string.Empty,handrightstylebutton))
				{
					useleftside = false;
				}
				if(GUI.Button(new Rect (originalWid - 610, originalHeig - 1377, 308, 196),string.Empty,handleftstylebuttonselected))
				{
				}
				
			}
			
			
			
			if(usesound == false ){
				if(GUI.Button(new Rect (originalWid - 1232, originalHeig - 464, 953, 201),string.Empty,soundstylebuttonunselescted))
				{
					usesound = true;
					PlayerPrefs.SetInt("sound",1);
				}
				
			}
			else{
				if(GUI.Button(new Rect (originalWid - 1232, originalHeig - 464, 953, 201),string.Empty,soundstylebuttonselescted))
				{
					usesound = false;
					PlayerPrefs.SetInt("sound",0);
				}
				
				
			}
			
			// position of switching btween 8 counter
			if(GUI.Button (new Rect (originalWid - 1305, originalHeig - 674, 227, 210),string.Empty,sensitivtydecreasebutton)) {
				// Same 0 to 8 limits as the pause menu's minus and plus buttons.
				if ((sensivitycounter - 1) >= 0){
					sensivitycounter -= 1;
				}
				
			}
			if(GUI.Button (new Rect (originalWid - 464, originalHeig - 673, 227, 210),string.Empty,sensitivtyincreasebutton)) {
				if ((sensivitycounter + 1) <= 8){
					sensivitycounter += 1;
				}
				
			}
			
			
			
		}
		
		// ----------------stage selection session -------------------------
		if(stageselection == true){
			// Stage grid usable in any state, including after a crash, where it is opened from the
			// failure screen.
			GUI.enabled = true;
			GUI.DrawTexture(new Rect((originalWid - 2042f),(originalHeig - 1461f),(2041f),(1382f)),pausetexture);
			if(GUI.Button(new Rect (originalWid - 209, originalHeig - 1447, 188, 173),string.Empty,pause2button))
			{
				stageselection = false;
			}
			
			// Same unlocked and locked split as the in-game grid, but both loops place the number
			// label at a fixed 196, 49 offset instead of x1/y1 and x2/y2.
			for (var y = 0; y < Unloackstages; y++) {
				var slabx1 = xvalues[y];
				
				var slabx2 = yvalues[y];
				if(GUI.Button(new Rect (originalWid - slabx1, originalHeig - slabx2, 372, 292),string.Empty,Unlockbuttonstyle))
				{
					
					Time.timeScale = 1;
					Application.LoadLevel(y+1);
				}
				// Label rect starts 196 units right and 49 units down from the button's top-left
				// corner.
				GUI.Label (new Rect (originalWid - slabx1+196, originalHeig - slabx2 +49, 100, 100), (y+1).ToString(), textstyle);
			}
			
			for (var x = Unloackstages; x < totalstages; x++) {
				var slabx1 = xvalues[x];
				
				var slabx2 = yvalues[x];
				
				
				if(GUI.Button(new Rect (originalWid - slabx1, originalHeig - slabx2, 372, 292),string.Empty,lockbuttonstyle))
				{
					
				}
				GUI.Label (new Rect (originalWid - slabx1+196, originalHeig - slabx2 +49, 100, 100), (x+1).ToString(), textstyle);
			}	
			
		}
		// Puts back the matrix saved at the start of OnGUI.
		GUI.matrix = svMat;
	}
	
	/// <summary>
	/// Pads minutes and seconds to two digits: 9 min 5 s gives "09:05", and minutes above 99 print
	/// in full, so 125 min 0 s gives "125:00".
	/// </summary>
	public virtual string FormatTime() {
		string formatedTimer = null;
		
		if(min < 10){
			formatedTimer = "0"+min + ":";	
		}
		else {
			formatedTimer = min + ":";
		}
		
		if(sec < 10){
			formatedTimer = formatedTimer + "0" + sec;
		}
		else {
			formatedTimer = formatedTimer + sec;
		}
		
		return formatedTimer;	
	}
	
	public void showAds(){				
			// Only writes the request flag to PlayerPrefs; nothing in this class clears it.
			PlayerPrefs.SetInt("displayads",1);		
	}
}
