using UnityEngine;

/// <summary>
/// Shakes the camera while shake (seconds left) is above 0, within shakeAmount of its resting
/// position; at 0 it is back at rest.
/// </summary>
public class cameraShake : MonoBehaviour {

	public float shakeAmount;
	public float shake;
	Vector3 restPosition;

	void Start () {
		restPosition = transform.position;
	}

	void Update () {
		if (shake > 0) {
			transform.position = restPosition + (Vector3)(Random.insideUnitCircle * shakeAmount);
			shake -= Time.deltaTime;
		} else {
			shake = 0;
			transform.position = restPosition;
		}
	}
}
