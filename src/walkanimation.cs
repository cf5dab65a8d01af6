using UnityEngine;

public class walkanimation : MonoBehaviour {
	
	public AnimationClip walk;
	private Animation anim;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();

	}

	// Update is called once per frame
	void Update () {
		// Play does not rewind a clip already playing, so Walk keeps looping.
		anim.Play("Walk");
		

	}



}
