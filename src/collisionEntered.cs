/*
 * Runs the player's grab, score and health loop. Update switches the camera to a close pose while
 * an item is held. While the game runs unpaused, it drains the lifebar by shrinking its x scale
 * and shifting its position, and it reports game over when the bar empties or currentLevelScore
 * reaches 1500. OnCollisionStay reacts when the head collider touches tagged people or produce: it
 * shows a held item, plays sounds, scores, and starts keepInMouth to clear the item after 0.75
 * seconds. ScoreCalculator adds points to a PlayerPrefs total and to the static level score, then
 * shows a popup that iTween shrinks and ScaleBack hides.
 */
using UnityEngine;
using System.Collections;


public class collisionEntered : MonoBehaviour {
	
	AnimationState animstate;
	public static float health;
	public GameObject _scoreshow;
	
	public AudioClip sound_crash;
	private Vector3 poss;
	public GameObject leaves;
	public GameObject ragdoll;
	public GameObject horseRagdoll;
	
	private bool showLeaves;
	private bool levelCompleted;
	public GameObject mouthMan;
	private bool held;
	private Vector3 mouthManPoss;
	private Quaternion mouthManRot;
	private bool decreaseHealth;
	public GameObject lifebar;
	private Vector3 lifebarPosition;
	/// <summary>
	/// Static, so other classes read the same value; Start resets it to 0 for each level.
	/// </summary>
	public static int currentLevelScore;
	
	
	private AudioClip soundCrash;
	private AudioClip screamSound;
	private bool stopDecreasing;
	public GameObject apple, bag, wallet, pear, cabbage, mango, turnip;
	private GameObject mainCamera;
	private Vector3 mainCamPos;
	private Quaternion mainCamRot;
	private bool showMouth;
	private GameObject joanBag;
	private GameObject Miabag;
	private float timebit = 0.1f;
	
	// Use this for initialization
	void Start () {
		
		joanBag = GameObject.Find ("joanBag");
		Miabag = GameObject.Find ("Miabag"); 
		mainCamera = GameObject.Find("Main Camera");
		// Saves the camera's own local pose so Update can restore it once showMouth clears.
		mainCamPos = mainCamera.transform.localPosition;
		mainCamRot = mainCamera.transform.localRotation;
		// True means the steady drain runs; it turns false when the level is completed.
		stopDecreasing = true;
		soundCrash = Resources.Load("Sounds/crash", typeof(AudioClip)) as AudioClip;
		screamSound = Resources.Load("Sounds/SCREAM", typeof(AudioClip)) as AudioClip;
		
		currentLevelScore = 0;
		
		// Reached through GetComponent, so this object needs an Animation component with an
		// "atattack_02" clip.
		animstate = transform.GetComponent<Animation>().animation["atattack_02"];
		
		bar = GameObject.FindGameObjectWithTag("bars");
		
		lifebarPosition = lifebar.transform.position;
		
	}
	 
	private GameObject bar;
	// Update is called once per frame
	void Update () {
		
		// Applied every frame, so the close pose overrides any other change to the camera while an
		// item is held.
		if(showMouth){
			mainCamera.transform.localPosition = new Vector3(0.9559969f,0.5779441f,0.1304155f);
			mainCamera.transform.localRotation = Quaternion.Euler(5.562968f,641.2133f,0.9058221f);
		}else{
			mainCamera.transform.localPosition = mainCamPos;
			mainCamera.transform.localRotation = mainCamRot;
		}
		
		if(GamePlayScript.startgame){
			// A hit flagged by decreaseHealth takes one large drain step and is then cleared, so
			// it lasts a single frame. The level index decides the step: below 13 it is 1 per
			// second of scale, otherwise 0.75.
			if(lifebar.transform.localScale.x >= 0 && GamePlayScript.isGamePaused == false && decreaseHealth == true){ 
			
					
					if(Application.loadedLevel < 13){
						lifebar.transform.localScale -= Vector3.right * (1f) * Time.deltaTime;
						lifebar.transform.localPosition -= Vector3.right * (0.92f) * Time.deltaTime;
						decreaseHealth = false;
					}else{
						lifebar.transform.localScale -= Vector3.right * (0.75f) * Time.deltaTime;
						lifebar.transform.localPosition -= Vector3.right * (0.7f) * Time.deltaTime;
						decreaseHealth = false;
					}
			}
			else if(lifebar.transform.localScale.x >= 0 && GamePlayScript.isGamePaused == false){
				
				// Normal slow drain: levels below index 13 drain faster than later ones, and both
				// stop once the level is complete.
				if(Application.loadedLevel < 13 && decreaseHealth != true && stopDecreasing == true){
					// At 0.028 per second, an x scale of 1 would empty in about 36 seconds; the
					// later-level rate of 0.018 would take about 56 seconds.
					lifebar.transform.localScale -= Vector3.right * (0.028f) * Time.deltaTime;
					lifebar.transform.localPosition -= Vector3.right * (0.025f) * Time.deltaTime;
				}
				else if(stopDecreasing == true){
					lifebar.transform.localScale -= Vector3.right * (0.018f) * Time.deltaTime;
					lifebar.transform.localPosition -= Vector3.right * (0.015f) * Time.deltaTime;
				}
				
			}
			
			if(lifebar.transform.localScale.x <= 0 && GamePlayScript.isGameOver == false){
				// The argument 3 is sent when the bar runs out and 2 when the level is completed.
				GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 3);
			}
		}
			
		//show leaves
		if(timebit < 0 && showLeaves == true){
			Instantiate (leaves, transform.position, transform.rotation);
			
			leaves.SetActive(true);
			showLeaves = false;
		}
		
		timebit -= Time.deltaTime;
		
		// For example, five 300-point grabs reach 1500; levelCompleted makes this fire once, and
		// clearing stopDecreasing halts the drain.
		if(currentLevelScore >= 1500 && levelCompleted == false){
			GamePlayScript.isGameOver = true;
			GameObject.FindGameObjectWithTag("GamePlay").
				SendMessage("SetGameOverWithCrash", 2);
			levelCompleted = true;
			stopDecreasing = false;
		}
	}
	
	void OnCollisionStay(Collision coll)
    {
        // Once one branch sets showMouth, every later branch fails for the rest of this loop and
        // this call, so each contact pass grabs at most one item.
        foreach (ContactPoint contact in coll.contacts)
        {
			// Only the head collider grabs, and only one item at a time: showMouth blocks further
			// grabs until keepInMouth clears it.
			if(contact.otherCollider.tag == "man" && contact.thisCollider.tag == "head" && showMouth == false && GamePlayScript.isGameOver == false){
				showMouth = true;
				audio.PlayOneShot(soundCrash);
				audio.PlayOneShot(screamSound);
				Handheld.Vibrate();
				wallet.SetActive(true);
				ScoreCalculator(3);
				// Retagging the grabbed collider means later contacts with it match no branch, so
				// it can't be scored twice.
				contact.otherCollider.tag = "default";
				StartCoroutine("keepInMouth");
			}
			
			if(contact.otherCollider.tag == "lady" && contact.thisCollider.tag == "head" && showMouth == false && GamePlayScript.isGameOver == false){
				showMouth = true;
				audio.PlayOneShot(soundCrash);
				audio.PlayOneShot(screamSound);
				// The lady's carried bag is hidden by name, using the objects found in Start;
				// other names leave both bags as they are.
				if(contact.otherCollider.name == "joan"){
					joanBag.SetActive(false);
				}
				if(contact.otherCollider.name == "Mia"){
					Miabag.SetActive(false);
				}
				Handheld.Vibrate();
				bag.SetActive(true);
				ScoreCalculator(3);
				contact.otherCollider.tag = "default";
				StartCoroutine("keepInMouth");
			}
			
			
			if(contact.otherCollider.tag == "apple" && contact.thisCollider.tag == "head" && showMouth == false && GamePlayScript.isGameOver == false){
				showMouth = true;
				audio.PlayOneShot(soundCrash);
				apple.SetActive(true);
				ScoreCalculator(1);
				contact.otherCollider.tag = "default";
				StartCoroutine("keepInMouth");
			}
			
			if(contact.otherCollider.tag == "mango" && contact.thisCollider.tag == "head" && showMouth == false && GamePlayScript.isGameOver == false){
				showMouth = true;
				audio.PlayOneShot(soundCrash);
				mango.SetActive(true);
				ScoreCalculator(1);
				contact.otherCollider.tag = "default";
				StartCoroutine("keepInMouth");
			}
			
			if(contact.otherCollider.tag == "turnip" && contact.thisCollider.tag == "head" && showMouth == false && GamePlayScript.isGameOver == false){
				showMouth = true;
				audio.PlayOneShot(soundCrash);
				turnip.SetActive(true);
				ScoreCalculator(1);
				contact.otherCollider.tag = "default";
				StartCoroutine("keepInMouth");
			}
			
			
			if(contact.otherCollider.tag == "cabbage" && contact.thisCollider.tag == "head" && showMouth == false && GamePlayScript.isGameOver == false){
				showMouth = true;
				audio.PlayOneShot(soundCrash);
				cabbage.SetActive(true);
				ScoreCalculator(1);
				contact.otherCollider.tag = "default";
				StartCoroutine("keepInMouth");
			}
			
			if(contact.otherCollider.tag == "pear" && contact.thisCollider.tag == "head" && showMouth == false && GamePlayScript.isGameOver == false){
				showMouth = true;
				audio.PlayOneShot(soundCrash);
				pear.SetActive(true);
				ScoreCalculator(1);
				contact.otherCollider.tag = "default";
				StartCoroutine("keepInMouth");
			}
		}
	}
	
	 
	/// <summary>
	/// Hides every held-item object, not only the one shown, so it doesn't need to know which
	/// pickup started it.
	/// </summary>
	IEnumerator keepInMouth(){
		
	yield return new WaitForSeconds(0.75f);
		showMouth = false;
		
		wallet.SetActive(false);
		apple.SetActive(false);
		mango.SetActive(false);
		pear.SetActive(false);
		turnip.SetActive(false);
		bag.SetActive(false);
		cabbage.SetActive(false);
	}
	
	/// <summary>
	/// The ids map to points: 1 gives 100, 2 gives 200, 3 gives 300 and 4 gives 400, and any other
	/// id changes nothing. People score with 3 and produce with 1. The total is kept under the
	/// PlayerPrefs key "GameSore", and GetInt reads 0 while that key is unset.
	/// </summary>
	private void ScoreCalculator(int id){
		if(id ==1){
						PlayerPrefs.SetInt ("GameSore", PlayerPrefs.GetInt ("GameSore") + 100);
						int currentGamescore = 100;
						_scoreshow.SetActive(true);
						_scoreshow.GetComponent<TextMesh>().text = currentGamescore.ToString();
						Scaleitween();
						currentLevelScore += 100;
		}
		if(id ==2){
						PlayerPrefs.SetInt ("GameSore", PlayerPrefs.GetInt ("GameSore") + 200);
						int currentGamescore = 200;
						_scoreshow.SetActive(true);
						_scoreshow.GetComponent<TextMesh>().text = currentGamescore.ToString();
						Scaleitween();
			currentLevelScore += 200;
		}
		if(id ==3){
						PlayerPrefs.SetInt ("GameSore", PlayerPrefs.GetInt ("GameSore") + 300);
						int currentGamescore = 300;
						_scoreshow.SetActive(true);
						_scoreshow.GetComponent<TextMesh>().text = currentGamescore.ToString();
						Scaleitween();
			currentLevelScore += 300;			
		}
		if(id ==4){
						PlayerPrefs.SetInt ("GameSore", PlayerPrefs.GetInt ("GameSore") + 400);
						int currentGamescore = 400;
						_scoreshow.SetActive(true);
						_scoreshow.GetComponent<TextMesh>().text = currentGamescore.ToString();
						Scaleitween();
			currentLevelScore += 400;	
		}
	}
	
	private void Scaleitween() {
		// Shrinks the popup to 0.1 over half a second, then calls ScaleBack on this object.
		iTween.ScaleTo(_scoreshow.gameObject,iTween.Hash("scale",new Vector3(0.1f,0.1f,0.1f),"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","ScaleBack","oncompletetarget",transform.gameObject));
		
					}
	private void ScaleBack(){
   						// Resets the popup to its 0.5 scale before hiding it, so the next popup
   						// starts the tween from the same size.
   						_scoreshow.gameObject.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
						_scoreshow.gameObject.SetActive(false);
	}
}
