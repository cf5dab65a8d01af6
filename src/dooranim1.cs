/*
 * Mirrors a door trigger flag onto an Animator each frame: Open is set when the found door
 * object's doorOpenTrig is true, and Close otherwise.
 */
using UnityEngine;

public class dooranim1 : MonoBehaviour
{
	public Animator anim;
	public bool close;
	public bool open;
	public DoorOpen openObj;
	public gameplay gameObj;

	// Use this for initialization
	void Start () 
	{
		gameObj= FindObjectOfType(typeof(gameplay)) as gameplay ;
		anim = GetComponent<Animator>();
		openObj = FindObjectOfType(typeof(OpenDoor12)) as DoorOpen ; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gameObj.count1 == 1)
		{
			open=false;
			close=true;
		}
		// Both branches set both flags, so this check decides what reaches the Animator.
		if(openObj.doorOpenTrig)
		{
			open=true;
			close=false;
		}
		else
		{
			close=true;
			open=false;
		}
		anim.SetBool("Close",close);
		anim.SetBool("Open",open);
	}
}
