/*
 * Steps through a chain of checkpoints. A trigger entry from any collider not on the exclusion
 * list plays a sound, hides the current checkpoint and shows the next one.
 */
using UnityEngine;

public class mycheckpoint : MonoBehaviour {
	
	public Transform[] chckpnt;
	private AudioClip chkpointSound;
	
	private int count = 0;

	// Use this for initialization
	void Start () {
		
		chkpointSound = (AudioClip)Resources.Load("Sounds/checkpoint",typeof(AudioClip));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col){			
		
		if(col.collider.name != "way1" && col.collider.name != "siranColider" 
			&& col.collider.name != "way2" && col.collider.name != "way3" 
			&& col.collider.name != "way4"){
				AudioSource.PlayClipAtPoint(chkpointSound,this.transform.position);
				
				chckpnt[count].gameObject.SetActive(false);	
				
				// On the last checkpoint, count stays put, so that checkpoint is hidden and
				// nothing new is shown.
				if(count < chckpnt.Length - 1){
				count++;
				chckpnt[count].gameObject.SetActive(true);					
				}
		}
		
	}
	
}
