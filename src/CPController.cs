/*
 * Acts as a one-shot trigger. The first time a "Player"-tagged collider enters, it plays its
 * AudioSource and starts a 0.35-second countdown. When the countdown runs out, Update deactivates
 * this GameObject.
 */
using UnityEngine;

public class CPController : MonoBehaviour {
    bool Once;
	bool timerbool;
	float timer;

	// Use this for initialization
	void Start () {
		
		Once = true;
		timer = 0.35f;
		timerbool = false;
	}
	
	// Update is called once per frame
	void Update () {

		print (timer);

		if (timerbool) {
			timer -= Time.deltaTime;
		}

		if (timer <= 0) {
			gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player"){

			if(Once){timerbool = true;
				gameObject.GetComponent<AudioSource> ().Play ();}

			// Once is cleared on every player entry, so later entries neither replay the sound nor
			// restart the countdown.
			Once = false;



	}

	}
}
