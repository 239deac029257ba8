using UnityEngine;

public class horseDrive : MonoBehaviour {
	
	private Vector3 f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		f = transform.TransformDirection(Vector3.forward);
		// Fixed step per frame without Time.deltaTime, so speed follows frame rate.
		transform.position +=f*0.55f;
	}
}
