using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		[SerializeField]
		private Transform target;
		[SerializeField]
		private float rotationDamping;
		[SerializeField]
		private float heightDamping;
		[SerializeField]
		private float distance = 10f;
		[SerializeField]
		private float height = 5f;


		// Use this for initialization
		private void Start()
		{

		}

		/// <summary>
		/// Runs after Update so the target has already moved this frame. Only yaw and height are
		/// damped, and the x-z offset is rebuilt from the damped yaw every frame.
		/// </summary>
		private void LateUpdate()
		{

			if (!target)
				return;

			// calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;

			// damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			// damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			// convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

			// set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;

			// set the height of the camera
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

			// always look at the target
			transform.LookAt(target);
		}
	}
}
