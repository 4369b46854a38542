/*
 * Every LateUpdate, turns this object to face the object tagged "Finish" about the vertical axis
 * only. LookAt provides the new yaw, and the pitch and roll from before the turn are restored.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {

	Transform tar;
	Vector3 targetPos;
	// Use this for initialization
	void Start () {
		tar = GameObject.FindWithTag ("Finish").transform;
		targetPos = tar.position;
	}
	void LateUpdate () {
		gameObject.transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
		targetPos = transform.localEulerAngles;
		transform.LookAt (tar);
		targetPos.y = gameObject.transform.localEulerAngles.y;
		transform.localEulerAngles = targetPos;
	}
}
