using UnityEngine;

/// <summary>
/// Trigger zone behind the door: doorCloseTrig is true while something is inside.
/// </summary>
public class DoorClose : MonoBehaviour {
	public bool doorCloseTrig;

	void OnTriggerEnter (Collider col) {
		doorCloseTrig = true;
	}

	void OnTriggerExit (Collider col) {
		doorCloseTrig = false;
	}
}
