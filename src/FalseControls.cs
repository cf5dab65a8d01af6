using UnityEngine;

/// <summary>
/// Added to an animal that has reached its spot: turns off the animal's other scripts, so it can
/// no longer be driven.
/// </summary>
public class FalseControls : MonoBehaviour {
	void Awake () {
		foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
			if (script != this) {
				script.enabled = false;
			}
		}
	}
}
