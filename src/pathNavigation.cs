/*
 * Each frame, hurdle-tagged objects are made active or inactive to match the truck's
 * activeInHierarchy, and path-tagged objects to match the Ambulance's activeSelf.
 */
using UnityEngine;

public class pathNavigation : MonoBehaviour {
	
	public GameObject Ambulance;
	public GameObject truck;
	public GameObject[] paths;
	public GameObject[] hurdles;
	
	// Use this for initialization
	void Start () {
		// FindGameObjectsWithTag returns only active objects, so these must be active when Start
		// runs to be managed later.
		paths =	GameObject.FindGameObjectsWithTag("paths");
		hurdles = GameObject.FindGameObjectsWithTag("hurdle");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(truck.activeInHierarchy == false){
			foreach (GameObject item in hurdles) {
				item.SetActive(false);
			}
		}else{
			foreach (GameObject item in hurdles) {
				item.SetActive(true);
			}
		}
		
		if(Ambulance.activeSelf == true){
			foreach (GameObject item in paths) {
				item.SetActive(true);
			}
		}else{
			foreach (GameObject item in paths) {
				item.SetActive(false);
			}
		}
	}
}
