/*
 * Runs one level scene from intro to result. Start sets up the first-run help, per-level time
 * tables, sounds, a game timer and the OnGUI pause, restart and exit dialogs, then tweens an intro
 * label whose completion callbacks f1 and f2 resume play and start the timer. Update raycasts
 * mouse clicks from hcamera onto 3D button colliders and routes them to the same handlers the
 * OnGUI dialogs fire. SetGameOverWithCrash ends the level as a crash (1), completion (2) or
 * time-up (3), scores it from elapsed seconds, and writes cash, stars, coin boxes and best times
 * to PlayerPrefs keys suffixed with the scene index minus 4. The static flags are shared with
 * other scripts and, being static, keep their values across scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayScript : MonoBehaviour
{
    public GameObject pauseButton;
    public GameGUI gameGUI;
    GameTimer gameTimer;
    GameObject coin;

    GameObject prefab_timer;
    GameObject prefab_game_timer;
    
    /// <summary>
    /// Set only by the time-up ending (val 3) in SetGameOverWithCrash.
    /// </summary>
    public static bool tired;
    GUISkin skin_font;

    /// <summary>
    /// Chooses the lifeboost bonus on completion from the sixth level on; nothing in this class
    /// resets or decrements it.
    /// </summary>
    public static int life = 5;
    
    /// <summary>
    /// isGameOver decides whether Restart and Main Menu act at once or ask for confirmation first.
    /// </summary>
    public static bool isGameOver;
    public static bool isGamePaused;
    public static bool isCrashed;

    GameObject selectedCar;
    ArrayList cars_array;

    int totalcash;
    int totalcoins;
    int highscore;
    int level;
    public static bool isGameStarted;

    GamePauseDialog pauseDialog;
    GameOverDialog gameOverDialog;
    
    ConfirmationExitDialog exitDialog;
    ConfirmationRestartDialog restartDialog;

    /// <summary>
    /// Set by PauseGame and ResumeGame, while isGamePaused tracks the pause dialog and gates the
    /// pause button.
    /// </summary>
    public static bool GamePaused;

    Texture2D bg_transparent;
    public GameObject joystick, joystick1;
    public GameObject GameOverDialogue;
    public Sprite timeup,crashed,Completed;
    /// <summary>
    /// Scene objects: Update compares raycast hits against these, or their text is filled in at
    /// game over.
    /// </summary>
    public GameObject Cashshow,Timeshow,Mainmenu,Restart,Next;
    public Camera hcamera;
    RaycastHit hit;
    [HideInInspector]
    public static bool StopSteer;
    public GameObject leaderBoard,submitScore;
    public static bool sound;
    bool stopSound;
    public GameObject helpDialog,OkHelp;
    public static bool startgame;
    private GameObject label;
    bool showHintDialog;

    /// <summary>
    /// Clears the per-run flags and resumes the timer, so it needs gameTimer to exist already;
    /// Start calls it only after CreateGameTimer.
    /// </summary>
    private void ResetGame()
    {
        isGameOver = false;
        isGamePaused = false;
        isCrashed = false;
        // Start first reads "score" into totalcash, but this call, made later in Start, replaces
        // it with "cash".
        totalcash = PlayerPrefs.GetInt("cash", 0);
        totalcoins = 0;          
        gameTimer.Resume();
		isGameStarted = false;
		
    }
	/// <summary>
	/// Stays true for the first run only, so the second check in Start skips enabling the controls
	/// while the help dialog is up.
	/// </summary>
	bool itsFirst;
	int showUnlockDialog;
    void Start()
    {
		// On the first run the controls and pause button stay hidden until the help dialog's OK
		// collider is clicked in Update.
		if(PlayerPrefs.GetInt("first")==0)
		{
			if(!itsFirst)
			{	
				PlayerPrefs.SetInt("first",1);
				itsFirst = true;
			}
			helpDialog.SetActive(true);
			joystick.SetActive(false);
			joystick1.SetActive(false);
			pauseButton.SetActive(false);
		}
		if(PlayerPrefs.GetInt("first")==1 && !itsFirst)
		{
			joystick.SetActive(true);
			joystick1.SetActive(true);
			startgame = true;
			pauseButton.SetActive(true);
		}
		stopSound =false;
		tired = false;
		sound = true;
		GamePaused = false;
        level = Application.loadedLevel;
		label = GameObject.Find("Label");
		// Indexed by scene index minus 4, so the 20 entries cover scenes 4 to 23.
		Level_BestTime = new  int[]{15,18,20,23,18,18,25,20,26,19,34,42,30,42,42,32,23,28,44,34};
        Level_WorstTime = new  int[] { 30, 30, 30, 120, 60, 30, 50, 50, 55, 35, 50, 50, 60, 120, 120, 120, 60, 60, 120, 120 };
		CoinDelay_Array =new int[] {10, 10, 10, 10, 10, 17, 20, 17, 18, 15, 23, 21, 20, 21, 30, 35, 18, 20, 27, 27};
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		PlayerPrefs.SetFloat ("gametime", 2000);
        selectedCar = GameObject.FindGameObjectWithTag("Tractor");
		sound_ignition = (AudioClip)Resources.Load("Sounds/dinoRoar", typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));
		
		
		// Adds the AudioSource that the legacy audio shortcut uses for every PlayOneShot in this
		// class.
		transform.gameObject.AddComponent(typeof(AudioSource));
		transform.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
        cars_array = new ArrayList();

        totalcash = PlayerPrefs.GetInt("score", 0);
        totalcoins = 0;
        PlayerPrefs.SetInt("car1", 1);

        // Builds template objects in code and gives each its component by type name; the timer
        // clone is made from this template below.
        prefab_timer = new GameObject("Timer");
        prefab_timer.AddComponent("Timer");

        prefab_game_timer = new GameObject("GameTimer");
        prefab_game_timer.AddComponent("GameTimer");

        // Instantiate copies the template's active state, so the game timer must be cloned before
        // the templates are deactivated on the next lines.
        gameTimer = CreateGameTimer(900000000);
        
        prefab_game_timer.SetActive(false);
        prefab_timer.SetActive(false);

        gameGUI = new GameGUI();

        pauseDialog = new GamePauseDialog();
        // The pause, exit and restart dialogs report their button clicks through these events,
        // which share handlers with the raycast clicks in Update.
        pauseDialog.Button_Restart_OnClick += new GamePauseDialog.OnClickEvent(Button_Restart_OnClick);
        pauseDialog.Button_Resume_OnClick += new GamePauseDialog.OnClickEvent(Button_Resume_OnClick);
        pauseDialog.Button_MainMenu_OnClick += new GamePauseDialog.OnClickEvent(Button_MainMenu_OnClick);

        exitDialog = new ConfirmationExitDialog();
        exitDialog.Exit_Button_Yes_OnClick += new ConfirmationExitDialog.OnClickEvent(Exit_Button_Yes_OnClick);
        exitDialog.Exit_Button_No_OnClick += new ConfirmationExitDialog.OnClickEvent(Exit_Button_No_OnClick);

        restartDialog = new ConfirmationRestartDialog();
        restartDialog.Restart_Button_Yes_OnClick += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_Yes_OnClick);
        restartDialog.Restart_Button_No_OnClick += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_No_OnClick);
		

        bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
        skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
	
        ResetGame();
        transform.tag = "GamePlay";

		// The label slides in, and on completion iTween calls f1 on this GameObject, which in turn
		// chains to f2.
		iTween.MoveTo(label,iTween.Hash("x",Utils.getX(0.2f),"easetype","easeInOutBack","loopType","none","oncomplete","f1","oncompletetarget",gameObject));
		 
		 skin_font.label.fontSize = (int)Utils.getY(20);
    }
    /// <summary>
    /// Runs when the intro slide ends: it resumes play and slides the label off after 2 s, and that
    /// tween's completion calls f2.
    /// </summary>
    public void f1()
    {
		iTween.MoveTo(label,iTween.Hash("x",Utils.getX(2),"easetype","easeInOutBack","delay",2f,"oncomplete","f2","oncompletetarget",gameObject));
          Rotation.stopsteer =true;
		  ResumeGame();
    }
    /// <summary>
    /// Only here does isGameStarted become true, which lets the pause button work.
    /// </summary>
    void f2()
    {

        gameTimer.StartTime();
        
        isGameStarted = true;
    }
    /// <summary>
    /// totalcoins gates the coin-box rewards on completion; a count of zero gives no box.
    /// </summary>
    void Coin_Tick(int coins) {
        totalcoins = coins;
    }

	void Audio_Star()
	{
		audio.PlayOneShot (sound_star);
	}
    void Button_Next_OnClick()
    {
		joystick.SetActive (true);
		joystick1.SetActive (true);
		AudioListener.pause =false;
		
		Play_ButtonClickSound();
		Application.LoadLevel(Application.loadedLevel + 1);
    }

    /// <summary>
    /// After game over it reloads the scene at once; during play it swaps the pause dialog for the
    /// restart confirmation.
    /// </summary>
    void Button_Restart_OnClick()
    {
         
        Play_ButtonClickSound();

        if (GamePlayScript.isGameOver)
        {
			gameTimer.Pause();
        	Application.LoadLevel(Application.loadedLevel);	
        }
        else
        {
            restartDialog.Show();
            
            pauseDialog.Hide();
        }
        
        
    }
    void Restart_Button_Yes_OnClick()
    {
		
		AudioListener.pause =false;
		joystick.SetActive (true);
		joystick1.SetActive (true);
		Rotation.stopsteer = true;
        
		Play_ButtonClickSound();
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Going back from the confirmation shows the pause dialog again, so the game stays paused.
    /// </summary>
    void Restart_Button_No_OnClick()
    {
        Play_ButtonClickSound();
        restartDialog.Hide();
        
        pauseDialog.Show();
    }

    /// <summary>
    /// After game over it bumps the "rateus" counter unless that counter holds -1, sets "ad_flag"
    /// to 2 and loads scene 0; otherwise it asks first through exitDialog.
    /// </summary>
    void Button_MainMenu_OnClick()
    {
		
		AudioListener.pause =false;
        
        Play_ButtonClickSound();

        if (GamePlayScript.isGameOver)
        {
			if(PlayerPrefs.GetInt("rateus",0)!=-1)
            {
				PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus",0)+1);
            }
			PlayerPrefs.SetInt("ad_flag",2);
			PlayerPrefs.Save();
            Application.LoadLevel(0);
            
        }
        else
        {
            exitDialog.Show();
            
            pauseDialog.Hide();
        }
        
        
    }

    void Button_Resume_OnClick()
    {
		joystick.SetActive (true);
		joystick1.SetActive (true);
        
		AudioListener.pause =false;

        Play_ButtonClickSound();
		Rotation.stopsteer =true;
        pauseDialog.Hide();
        isGamePaused = false;
        ResumeGame();
    }
    /// <summary>
    /// Does nothing before f2 has run or while already paused, so repeated clicks cannot stack
    /// pauses.
    /// </summary>
    void MainMenu_Button_Pause_OnClick()
    {
        if (isGameStarted && !isGamePaused)
		{
			joystick.SetActive (false);
			joystick1.SetActive (false);
			AudioListener.pause = true;
			Rotation.stopsteer = false;
			
			Play_ButtonClickSound();
			pauseDialog.Show();
			isGamePaused = true;
			PauseGame();
			AudioListener.pause = true;
			// The alert is shown only on an Android device, not in the editor.
			if (Application.platform== RuntimePlatform.Android && !Application.isEditor)
			{
				LeadBoltWrapper.LoadAlert();
			}
		}
    }

    void Exit_Button_Yes_OnClick()
    {
        Play_ButtonClickSound();

        if (PlayerPrefs.GetInt("rateus",0)!=-1)
		{
			PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus",0)+1);
		}
		PlayerPrefs.SetInt("ad_flag",2);
		PlayerPrefs.Save();
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Returns to the pause dialog and keeps the audio paused, as the pause handler left it.
    /// </summary>
    void Exit_Button_No_OnClick()
    {
        Play_ButtonClickSound();
        exitDialog.Hide();
        pauseDialog.Show();
		AudioListener.pause = true;

    }

    void PauseGame()
    {
        gameTimer.Pause();
        GamePaused = true;
        StopGameObjects(true);
    }

    void ResumeGame()
    {
        gameTimer.Resume();
        GamePaused = false;
       StopGameObjects(false);
    }

    void StopGameObjects(bool stop)
    {



    }

    void RateUs_Button_Sure_OnClick()
    {
        Play_ButtonClickSound();
		
    }
	
	void Button_Continue_OnClick()
    {
        Play_ButtonClickSound();		
    }
/// <summary>
/// The crash result panel appears 0.2 s after the crash, showing the crashed sprite and the level
/// score.
/// </summary>
IEnumerator wait(){
		joystick.SetActive (false);
		joystick1.SetActive (false);
		sound = false;

		yield return new WaitForSeconds(0.2f);
		Cashshow.SetActive(true);
		 		
		GameOverDialogue.transform.GetChild (0).gameObject.SetActive (true);
		GameOverDialogue.transform.GetChild (2).gameObject.SetActive (true);
		GameOverDialogue.transform.GetChild (2).transform.localPosition =new Vector3 (1.100f, -0.7694632f, -0.01385f);
		GameOverDialogue.GetComponent<SpriteRenderer>().sprite = crashed;
		
	Cashshow.GetComponent<TextMesh>().text =collisionEntered.currentLevelScore.ToString();

		}
/// <summary>
/// Completes the level after 3 s unless gameOver is already set; nothing in this class sets
/// gameOver beforehand.
/// </summary>
IEnumerator waitForGameover(){
	yield return new  WaitForSeconds (3);
	if(!gameOver)
		{
 			SetGameOverWithCrash(2);
			gameOver = true;
		}
}


    /// <summary>
    /// val selects the ending: 1 crash, 2 completion, 3 time-up; any other value only records the
    /// time, computes formula and saves.
    /// </summary>
    public void SetGameOverWithCrash(int val)
    {
		AudioListener.pause = false;
		 
		
		joystick.SetActive (false);
		 joystick1.SetActive(false);
	
		sound = false;
		Rotation.stopsteer = false;
		GameOverDialogue.SetActive(true);	
		// Elapsed seconds are also stored split into minutes and seconds, e.g. 75 gives "mm" 1 and
		// "ss" 15.
		int seconds = gameTimer.GetElapsedTime();
		PlayerPrefs.SetString ("time",seconds+" sec");
		PlayerPrefs.SetInt("mm",seconds/60);
		PlayerPrefs.SetInt("ss",seconds % 60);
		Handheld.Vibrate ();
		// Example for scene 4 (table index 0, worst time 30), finishing in 20 s: boost = 100 and
		// timeboost = 10/60*100 ≈ 16.7, cut to 16 by the cast.
		int boost = (Application.loadedLevel-3)*100;
		// Goes negative once seconds passes the level's worst time, which lowers the total.
		float timeboost = (Level_WorstTime[Application.loadedLevel-4]-seconds)/60f*100f;
		int carboost = PlayerPrefs.GetInt("carscore");
		// Picked by life - 1, so life 5 adds 100 and life 1 adds 25; life 0 or below falls back to
		// the first entry.
		int[] lifeboost = new  int[]{25,50,100,100,100,100};
		// Table indices 0 to 4, the first five levels, get no life bonus.
		if(Application.loadedLevel-4<=4)
		{
		formula = boost + (int) timeboost + carboost;
		}
		else
		{
			if(life >0)
			{
 				formula = boost + (int)timeboost + lifeboost[life-1] + carboost;
			}
			else
			{
				formula = boost +(int) timeboost + lifeboost[0] + carboost; 
			}
		}
		bool adsshow = false;
		if(val==1)
		{		
			audio.PlayOneShot(sound_crash);	
			StopGameObjects (true);
			iTween.ShakeRotation(gameObject, iTween.Hash("x",1.0f,"y",1.0f, "time",1.0f));	
			iTween.ShakePosition(gameObject,iTween.Hash("x",0.1f,"y",0.1f,"time",0.5f));
			StartCoroutine("wait");
			
			isCrashed = true;
			isGameOver = true;
			audio.PlayOneShot(sound_fail);
			// A crash wipes the level's stored cash result.
			PlayerPrefs.SetInt("cash_level"+(Application.loadedLevel-4),0);
			PlayerPrefs.Save();
			adsshow =true;
			
		}
		else if( val== 2 )//If game is completed
		{
			
			AudioListener.pause =true;
			StopGameObjects(true);		
			joystick.SetActive (false);
			joystick1.SetActive (false);
			sound =false;
		GameOverDialogue.GetComponent<SpriteRenderer>().sprite = Completed;

			GameOverDialogue.transform.GetChild (0).gameObject.SetActive (true);
			GameOverDialogue.transform.GetChild (2).gameObject.SetActive (true);
            // Scene 23 is the last level in the tables, so there child 1 stays hidden and child 2
            // is moved instead.
            if (Application.loadedLevel < 23) 
			{
 				GameOverDialogue.transform.GetChild (1).gameObject.SetActive (true);
            }
			else
			{
				GameOverDialogue.transform.GetChild (2).transform.localPosition =new Vector3 (0.3846976f, -0.7614859f, -0.3548065f);
				
			}
			
			// Cash and the stored level result are formula times 10, e.g. 100 + 16 + carscore,
			// times 10.
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+(formula*10));
			// Unlocks the next level: on scene 4 a stored "levels" of 1 becomes 2; higher stored
			// values are left alone.
			if(PlayerPrefs.GetInt("levels",1) <= (Application.loadedLevel-3))
            {
				PlayerPrefs.SetInt("levels",(Application.loadedLevel-3)+1);
            }
			PlayerPrefs.SetInt("cash_level"+(Application.loadedLevel-4),(formula*10));
			PlayerPrefs.Save();
        isGameOver = true;
        isCrashed = false;
		// The star thresholds are four times the table values, e.g. index 0 gives 60 s for three
		// stars and 120 s as the worst.
		int time = 4 * Level_BestTime[level-4];
		int worsttime = 4 *Level_WorstTime[level-4];
		// A missing record reads as -1 and is first filled with this run's time; the next check
		// then keeps only a smaller value.
		if(PlayerPrefs.GetInt("time_level"+(Application.loadedLevel-4),-1) ==-1)
		{
			PlayerPrefs.SetInt("time_level"+(Application.loadedLevel-4),seconds);
			PlayerPrefs.Save();
		}
		if(seconds <PlayerPrefs.GetInt("time_level"+(Application.loadedLevel-4),0))
			{
				
				PlayerPrefs.SetInt("time_level"+(Application.loadedLevel-4),seconds);
				PlayerPrefs.Save();
				
			}
		// With index 0: up to 60 s gives 3 stars, up to 60 + (120-60)/2 = 90 s gives 2, and above
		// that gives 1. Stars are only ever raised.
		if(seconds <= time)
		{
			
			Cashshow.SetActive(true);		
			Cashshow.GetComponent<TextMesh>().text =collisionEntered.currentLevelScore.ToString();			
			// Coin boxes exist from table index 13 on; each tier raises the stored box count and
			// adds 100 coins per box to the "coins" total.
			if(level - 4 >=13)
			{
				if((PlayerPrefs.GetInt("box_level"+(Application.loadedLevel-4),0) <3) && totalcoins >=1)
				{
 					PlayerPrefs.SetInt("box_level"+(Application.loadedLevel-4),3);
 					PlayerPrefs.SetInt("coins_level"+(Application.loadedLevel-4),300);
					PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+300);
					
				}
			}
			if(PlayerPrefs.GetInt("level_star"+(Application.loadedLevel-4),0) <3)
			{
 				PlayerPrefs.SetInt("level_star"+(Application.loadedLevel-4),3);
			}
		}
		else if (seconds <= time+ (worsttime-time)/2)
		{
			Cashshow.SetActive(true);
			Cashshow.GetComponent<TextMesh>().text =collisionEntered.currentLevelScore.ToString();
			if(level - 4 >=13)
			{
 				if((PlayerPrefs.GetInt("box_level"+(Application.loadedLevel-4),0) <2) && totalcoins >=1)
				{
 					PlayerPrefs.SetInt("box_level"+(Application.loadedLevel-4),2);
 					PlayerPrefs.SetInt("coins_level"+(Application.loadedLevel-4),200);
					PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+200);
				}
			}
			if(PlayerPrefs.GetInt("level_star"+(Application.loadedLevel-4),0) <2)
			{
 				PlayerPrefs.SetInt("level_star"+(Application.loadedLevel-4),2);
			}
		}
		else if (seconds > time + (worsttime-time)/2)
		{
			Cashshow.SetActive(true);
			Cashshow.GetComponent<TextMesh>().text =collisionEntered.currentLevelScore.ToString();
			if(level - 4 >=13)
			{
 				if((PlayerPrefs.GetInt("box_level"+(Application.loadedLevel-4),0) <1) && totalcoins >=1)
				{
 					PlayerPrefs.SetInt("box_level"+(Application.loadedLevel-4),1);
 					PlayerPrefs.SetInt("coins_level"+(Application.loadedLevel-4),100);
					PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+100);
				}
			}
			if(PlayerPrefs.GetInt("level_star"+(Application.loadedLevel-4),0) <2)
			{
 				PlayerPrefs.SetInt("level_star"+(Application.loadedLevel-4),1);
			}
		}
		PlayerPrefs.Save();
		adsshow =true;
 		}
		else if(val ==3)
		{
			// The time-up result panel is shown by showTired after 2 s; stopSound keeps sound
			// false from then on in Update.
			tired =true;
			StartCoroutine("showTired");
			StopGameObjects (true);			
			joystick.SetActive (false);
			joystick1.SetActive (false);
			stopSound = true;
			PlayerPrefs.SetInt("cash_level"+(Application.loadedLevel-4),0);
			isGameOver = true;
			PlayerPrefs.Save();
			adsshow =true;
		
		}
		// An ending of any of the three kinds requests a Chartboost interstitial on Android.
		if(adsshow  && Application.platform== RuntimePlatform.Android)
		{
			ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		

		PlayerPrefs.Save();
		
    }
	
	
    void Update()
    {
		
		// While the game-over dialog is up, all audio stays paused. The clicks on that screen
		// therefore rely on Button_Restart_OnClick and the others to unpause it. While the game is
		// paused the listener is left as the pause and its dialogs set it.
		if(!GameOverDialogue.activeSelf && !isGamePaused)
			AudioListener.pause = false;
		else if(GameOverDialogue.activeSelf)
		{
			
			AudioListener.pause = true;
		}
        // Buttons are world-space colliders, so clicks are found by casting a ray from hcamera
        // through the mouse position.
        Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
			
            if (Input.GetMouseButtonDown(0))
            {
				if(hit.collider.gameObject==Restart)
				{
					Button_Restart_OnClick();	
					AudioListener.pause = false;
				}
                // The OK hit only counts while the help dialog is visible, and it enables the
                // controls that Start hid on the first run.
                if (hit.collider.gameObject ==OkHelp && helpDialog.activeSelf)
                {
					Play_ButtonClickSound();
					helpDialog.SetActive(false);
					joystick.SetActive(true);
					joystick1.SetActive(true);
					startgame = true;
					pauseButton.SetActive(true);
					
				}
				if(hit.collider.gameObject ==Mainmenu)
					Button_MainMenu_OnClick();
				if(hit.collider.gameObject==Next)
					Button_Next_OnClick();
                if (hit.collider.gameObject == leaderBoard)
                {
                    Play_ButtonClickSound();
					button_Leaderboard();
                }
				
				// Ignored while the result panel is up, so the game cannot be paused after it
				// ends.
				if(hit.collider.gameObject == pauseButton && !GameOverDialogue.activeSelf)
				{
						
						MainMenu_Button_Pause_OnClick();
				}		
				
				 
            }
          
        }
		if(stopSound)
		{
			sound = false;
		}
        
    }
	void button_Leaderboard()
	{
	}

    /// <summary>
    /// Clones the deactivated "Timer" template, so the clone starts inactive.
    /// </summary>
    Timer CreateTimer(int delay_)
    {
        GameObject timer = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        Timer comp = (Timer)timer.GetComponent("Timer");
        comp.SetTimeDuration(delay_);
        return comp;
    }

    GameTimer CreateGameTimer(int delay_success)
    {
        GameObject game_timer = (GameObject)Instantiate(prefab_game_timer, Vector3.zero, Quaternion.identity);
        GameTimer comp = (GameTimer)game_timer.GetComponent("GameTimer");
        comp.SetTimeDuration(delay_success);
        
        return comp;

    }


    /// <summary>
    /// Immediate-mode drawing: the score label is drawn every frame, then each open dialog over a
    /// full-screen translucent backdrop.
    /// </summary>
    void OnGUI()
    {

        gameGUI.OnGUI();
        GUI.skin = skin_font;
        skin_font.label.normal.textColor = Color.white;
        
        // The font size is set again each frame, which overrides the size Start sets after the
        // intro tween.
        skin_font.label.fontSize = (int)Utils.getX(18);
        GUI.Label(new Rect( Utils.getX(101),Utils.getY(68),200,100), string.Empty + collisionEntered.currentLevelScore.ToString());

        GUI.depth = 1;
        if (pauseDialog.isShown)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            pauseDialog.OnGUI();
			
        }

        if (exitDialog.isShown)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            exitDialog.OnGUI();
        }
        if (restartDialog.isShown)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            restartDialog.OnGUI();
			
        }
        
    }
	AudioClip sound_touch;
    void Play_ButtonClickSound()
    {
        audio.PlayOneShot(sound_touch);
    }

     
	
    int[] Level_BestTime;
	int[] Level_WorstTime;
	int[] CoinDelay_Array;
	bool gameOver;
	int formula;
	AudioClip sound_ignition;
	AudioClip sound_win;
	AudioClip sound_fail;
	AudioClip sound_star;
	
	AudioClip sound_crash;
	AudioClip sound_coinMixer;
    void labelComplete()
    {
        Debug.Log("Now its ready");
    }
	/// <summary>
	/// Time-up panel: after 2 s it switches to the timeup sprite and moves the score and both
	/// buttons to fit it.
	/// </summary>
	IEnumerator showTired()
	{
		yield return new WaitForSeconds(2);
		GameOverDialogue.GetComponent<SpriteRenderer>().sprite = timeup;
		GameOverDialogue.transform.GetChild (0).gameObject.SetActive (true);
		GameOverDialogue.transform.GetChild (2).gameObject.SetActive (true);
		GameOverDialogue.transform.GetChild (2).transform.localPosition =new Vector3 (1.071855f, -0.7822307f, -0.3200848f);
		GameOverDialogue.transform.GetChild (0).transform.localPosition =new Vector3 (-1.051339f, -0.7822307f, -0.3200848f);
		Cashshow.SetActive(true);
		Cashshow.transform.localPosition = new Vector3(-0.1969992f, 0.2564505f, -0.8514812f);
		Cashshow.GetComponent<TextMesh>().text =collisionEntered.currentLevelScore.ToString();
		
	}
}
