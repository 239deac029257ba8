/*
 * Drives an object along a loop of target transforms. Each frame it turns toward the current
 * target and moves forward, while the Tyres spin. Entering a trigger hides the current target and
 * shows the next one, so only the active target is in play.
 */
using UnityEngine;

public class cartScript : MonoBehaviour {
	
	public int waypoint = 0;		
	public float speed = 2;			
	
	public Transform[] target;
	public Transform[] Tyres;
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
		horseSpeed = 1.7f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		temp = target[waypoint];
		
		if(!forStopAnimation){
			move(true, horseSpeed);			
		}
		
		foreach (Transform item in Tyres) {
			item.Rotate(7,0,0);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{		
		target[waypoint].gameObject.SetActive(false);			
		waypoint += 1;
		// Wraps past the last target back to index 0, making the route a closed loop.
		if (waypoint == target.Length)			
		{	
			waypoint = 0;			
		}
		target[waypoint].gameObject.SetActive(true);
	}
	
	
	
	
	private void move(bool move, float  speed)
	{
		if (move)
		{			
			f = transform.TransformDirection(Vector3.forward);
			
					
			rotation = Quaternion.LookRotation(temp.position - transform.position);	
			// Turns a fraction (deltaTime times 2) of the remaining angle each frame, so the
			// heading eases toward the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2); 
				
			// Moves a fixed horseSpeed units (1.7) per frame along the current facing.
			transform.position += f * speed;
			
			Debug.Log(speed);
			
		}
	}
}
