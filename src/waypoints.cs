/*
 * Drives a horse around a loop of target transforms, turning toward the current target and moving
 * a fixed distance each frame. Entering a trigger advances the target and sets the gait. Reaching
 * index 1 stops movement and plays the idle animation, and after 5 seconds ForAnimation resumes at
 * a slow walk. Wrapping back to index 0 returns to a run at 1.5 units per frame.
 */
using UnityEngine;
using System.Collections;

public class waypoints : MonoBehaviour {
	
	public int waypoint = 0;		
	public float speed = 2;			
	
	public Transform[] target;
	[HideInInspector]
	public Quaternion rotation;
	
	public Transform temp;
	private bool forStopAnimation = false;
	public Vector3 fwd;
	private float horseSpeed;
	private Vector3 f;
	
	private void Start(){
		animation.Play("Horse_Run");
		animation["Horse_Run"].layer = 1;
		animation["Horse_Idle"].layer = 1;
		animation["Horse_Walk"].layer = 1;
		animation.wrapMode = WrapMode.Loop;
		horseSpeed = 1.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		temp = target[waypoint];
		
		if(!forStopAnimation){
			move(true, horseSpeed);			
		}
	}
	
	void OnTriggerEnter(Collider other)
	{		
		
		target[waypoint].gameObject.SetActive(false);
		waypoint += 1;
		if (waypoint == target.Length)			
		{	
			
			waypoint = 0;			
		}
		target[waypoint].gameObject.SetActive(true);
		
		// While forStopAnimation is true, move isn't called, so the horse neither turns nor
		// advances during the 5-second idle.
		if(waypoint == 1){
			gameObject.animation.CrossFade("Horse_Idle", 0.2f);			
			animation.wrapMode = WrapMode.Loop;
			forStopAnimation = true;
			StartCoroutine("ForAnimation");		
		}
		
		// Restores the run speed after the slow walk set by ForAnimation.
		if(waypoint == 0){
			gameObject.animation.CrossFade("Horse_Run", 0.2f);
			animation.wrapMode = WrapMode.Loop;
			horseSpeed = 1.5f;
		}
	}
	
	
	
	
	private void move(bool move, float  speed)
	{
		if (move)
		{			
			f = transform.TransformDirection(Vector3.forward);
			
					
			rotation = Quaternion.LookRotation(temp.position - transform.position);	
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2); 
				
			transform.position += f * speed;
		}
	}
	
	
	/// <summary>
	/// Resumes movement after 5 seconds at 0.55 units per frame, which holds until the loop returns
	/// to index 0.
	/// </summary>
	private IEnumerator ForAnimation(){
		yield return new WaitForSeconds(5.00f);
		forStopAnimation = false;
		gameObject.animation.CrossFade("Horse_Walk", 0.2f);
		animation.CrossFade("Horse_Walk", 2.1f);
		
		animation.wrapMode = WrapMode.Loop;
		horseSpeed = 0.55f;
		StopCoroutine("ForAnimation");
	}
}
