using UnityEngine;

/// <summary>
/// Trigger zone in front of the door: doorOpenTrig is true while something is inside.
/// </summary>
public class DoorOpen : MonoBehaviour {
	public bool doorOpenTrig;

	void OnTriggerEnter (Collider col) {
		doorOpenTrig = true;
	}

	void OnTriggerExit (Collider col) {
		doorOpenTrig = false;
	}
}
