/*
 * Keeps this object positioned over the selected car. Each frame it copies the car's x, z and yaw,
 * and keeps its own height, pitch and roll.
 */
using UnityEngine;

public class Follow : MonoBehaviour {
    public GameObject[] car;
	private GameObject Truck;
	private Vector3 TempRot;


	void Awake(){
	
		// PlayerSelected indexes car, so the array must be as long as the highest selectable car
		// index.
		Truck = car [PlayerPrefs.GetInt("PlayerSelected")];
	
	
	
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position = new Vector3(Truck.transform.position.x,transform.position.y,Truck.transform.position.z);
		TempRot = transform.localEulerAngles;
		TempRot.y = Truck.transform.localEulerAngles.y;
		transform.localEulerAngles = TempRot;
	}
}
