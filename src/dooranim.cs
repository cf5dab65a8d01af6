/*
 * Each frame, sets the door Animator's Open and Close bools from two trigger objects that Start
 * looks up in the scene, so Start must run before Update.
 */
using UnityEngine;

public class dooranim : MonoBehaviour {

    public Animator anim;
    public bool close;
    public bool open;

    public DoorClose closeObj;
    public DoorOpen openObj;
    public gameplay gameObj;
    OpenDoor12 secondDoorOpenObj;

    void Start () {
        gameObj = FindObjectOfType (typeof(gameplay)) as gameplay;
        anim = GetComponent<Animator> ();
        openObj = FindObjectOfType (typeof(DoorOpen)) as DoorOpen;
        closeObj = FindObjectOfType (typeof(DoorClose)) as DoorClose;
        secondDoorOpenObj = FindObjectOfType (typeof(OpenDoor12)) as OpenDoor12;
    }


    void Update () {

        if (gameObj.count1 == 1) {
            open = true;
            close = false;
        }

        // The open trigger takes priority over the close trigger. When neither is set, the door
        // falls back to closed, so after this chain open and close always hold opposite values.
        if (openObj.doorOpenTrig) {
            open = true;
            close = false;
        } else if (closeObj.doorCloseTrig) {
            close = true;
            open = false;
        } else {
            close = true;
            open = false;
        }


        anim.SetBool ("Close", close);
        anim.SetBool ("Open", open);
    }

}
