/*
 * Moves a horse from two on-screen joysticks. Start adds a looping AudioSource for the running
 * sound and clears Parking.stop. Each frame, the rigidbody is frozen if the game is over or the
 * horse is tired. The right stick turns it only while walking. The left stick's y value picks
 * backing up, going forward, or idling in a dead zone. Movement also needs GamePlayScript.sound to
 * be true. Once tired, the death animation plays a single time.
 */
using UnityEngine;

public class horseRide : MonoBehaviour {
	
	private bool walk, back, run, fallenDown;
	private RaycastHit myhit;
	public Camera stillCam;
	
	private Vector3 rotation;
	
	float speed = 20f;
	private bool pressedright, pressedleft;
	bool forwarddd;
	float myvalue;
	
	public Joystick LeftJoystick;
	public Joystick RightJoystick;
	
	
	bool walking;
	AudioClip horseWalk;
	AudioClip horseRun;
	AudioSource horseWalk_audio;
	AudioSource horseRun_audio;
	
	GamePlayScript GamePlay;
	Vector3 currentPos;
	
	Vector3 temp;
	bool reverse;
	
	// Use this for initialization
	void Start () {
		
		gameObject.AddComponent<AudioSource>();
		
		horseWalk_audio = GetComponent<AudioSource>();
		
		Parking.stop = false;
		
		horseWalk = Resources.Load<AudioClip>("Sounds/BULL RUNING");
		horseWalk_audio.clip = horseWalk;
		horseWalk_audio.rolloffMode = AudioRolloffMode.Linear;
		horseWalk_audio.playOnAwake = false;
		horseWalk_audio.loop = true;
		horseWalk_audio.volume = 0.85f;
	}
	
	void Update () {
		
		if(GamePlayScript.isGameOver == true){
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		
		if(GamePlayScript.tired == true){
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		
	
		if(Parking.stop == true){
			animation.Stop();
			walking = false;
			Parking.stop = true;
		}
		
		// The block closes after the backward branch, so the forward and idle checks below run
		// even before the game starts or while it is paused.
		if(GamePlayScript.isGameStarted == true && GamePlayScript.isGameOver == false && GamePlayScript.GamePaused == false){
		
		//side movements
		
		if(RightJoystick.position.x > 0.8f && walking == true && GamePlayScript.tired == false){			
			// Turns a fixed 0.6 degrees per frame, not scaled by deltaTime.
			transform.Rotate(0f , 0.6f, 0f);
		}
		
		//side movements
		if(RightJoystick.position.x < -0.5f && walking == true && GamePlayScript.tired == false) {
			transform.Rotate(0f , -0.6f, 0f);
		}
		
		
		
		if(LeftJoystick.position.y < -0.4f && Parking.stop == false && GamePlayScript.sound == true && GamePlayScript.tired == false){
			// Backing up moves a fixed 0.6 units per frame, while forward movement below is scaled
			// by deltaTime.
			transform.Translate(0, 0, -0.6f);
			animation.CrossFade("walk_back", 0.2f);
			this.rigidbody.isKinematic = false;
			back = true;
			if(horseWalk_audio.isPlaying == false)
				horseWalk_audio.Play();
			walking = true;
		}	
		}
		
		if(LeftJoystick.position.y >= 0.4f && LeftJoystick.position.y <= 1f && Parking.stop == false && GamePlayScript.sound == true && GamePlayScript.tired == false){
			transform.Translate(0, 0, 60f * Time.deltaTime);
			animation["walk"].speed = 1.75f;
			animation.CrossFade("walk", 0.1f);
			this.rigidbody.isKinematic = false;
			if(horseWalk_audio.isPlaying == false)
				horseWalk_audio.Play();
			walking = true;
		}
		
		
		// Stick values between 0.3 and 0.4 in either direction match no branch, so the horse keeps
		// its previous movement state there.
		if(LeftJoystick.position.y <= 0.3f && LeftJoystick.position.y >= - 0.3 && GamePlayScript.tired == false){
			animation.CrossFade("idle_03", 0.1f);
			this.rigidbody.isKinematic = true;
			walking = false;
			horseWalk_audio.Stop();
		}
		
		
		// fallenDown ensures the death cross-fade starts only once; WrapMode.Once keeps it from
		// looping.
		if(GamePlayScript.tired == true && fallenDown == false){
			
			fallenDown = true;
			animation.wrapMode = WrapMode.Once;
			animation.CrossFade("death", 0.5f, PlayMode.StopAll);
		}
	}
}
