/*
 * Caps the target frame rate at 15 and sets it again every frame.
 */
using UnityEngine;

public class FrameRate : MonoBehaviour {

	void Update() {

		Application.targetFrameRate = 15;

	}
}
