using UnityEngine;

public class itweenArrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Starts a new looping fade every frame, so tweens pile up on this object.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.9f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.easeOutBack));
	}
}
