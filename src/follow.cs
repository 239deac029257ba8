using UnityEngine;

public class follow : MonoBehaviour {
	
	public Transform target;
	private Vector3 newPosition;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	   // Strafes sideways while facing the target, so it circles around it.
	   transform.position +=transform.right * 3f * Time.deltaTime;
	   transform.LookAt(target);
	}
}
