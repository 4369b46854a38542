using UnityEngine;

/// <summary>
/// Trigger volume that hides the car when an object tagged "Player" enters it.
/// </summary>
public class RespawnController : MonoBehaviour {

    public GameObject gameOver; 
    public GameObject car; 
	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("hi");

        // Only colliders tagged "Player" react; other objects pass through without effect.
        if (other.tag == "Player")
        {
            car.SetActive(false);
        }
    }

}
