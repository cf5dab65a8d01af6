/*
 * Picks up an animal and hands control to the truck. When a collider tagged Animal enters this
 * trigger, it sets pick and starts a coroutine that enables the truck's VehicleControl two seconds
 * later; Start disables it first. While pick is true, Update moves the one animal chosen by the
 * MadLevel arguments string onto this object each frame, so the animal rides along. This code
 * never resets pick.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class trigger : MonoBehaviour {

    private VehicleControl veh;
    /// <summary>
    /// One animal per level; only the field matching the level argument is read, so the rest may be
    /// left unassigned.
    /// </summary>
    public GameObject cheetah;
    public GameObject lion;
    public GameObject elephant;
    public GameObject Zebra;
    public GameObject horse;
    public GameObject deer;
    public GameObject bear;
    public GameObject tiger;
    public GameObject wolf;
    public GameObject stag;
    public GameObject cow;
    public GameObject goat;
    public GameObject boar;
    public GameObject gorila;
    public GameObject hipo;
    public GameObject rhino;




    public bool pick;
    public GameObject truck;

    /// <summary>
    /// Found by scene search in Start, replacing any Inspector value.
    /// </summary>
    public gameplay game;

    void Start()
    {
       veh = FindObjectOfType(typeof(VehicleControl)) as VehicleControl;


        // Throws if truck is unassigned.
        truck.GetComponent<VehicleControl>().enabled = false;
        game = FindObjectOfType( typeof( gameplay )) as gameplay;
      
    }
    void Update()
    {
        if (pick == true)
        {

            // Example: arguments "L3" moves elephant here; a value outside L1 to L16 moves
            // nothing.
            if (MadLevelManager.MadLevel.arguments == "L1") { cheetah.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L2") { lion.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L3") { elephant.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L4") { Zebra.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L5") { horse.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L6") { deer.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L7") { bear.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L8") { tiger.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L9") { wolf.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L10") { stag.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L11") { cow.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L12") { goat.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L13") { boar.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L14") { gorila.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L15") { hipo.transform.position = this.transform.position; }
            if (MadLevelManager.MadLevel.arguments == "L16") { rhino.transform.position = this.transform.position; }

        }
    }
    /// <summary>
    /// Uses scaled game time, so a zero timeScale delays enabling indefinitely.
    /// </summary>
    IEnumerator truckdriveenable(){
		yield return new WaitForSeconds (2);
		truck.GetComponent<VehicleControl>().enabled = true;
	}

    void OnTriggerEnter(Collider trig)
    {
        if (trig.gameObject.tag == "Animal")
        {
			// Started by name, so the string must match the method name. Each further Animal
			// contact starts another coroutine, enabling the truck again.
			StartCoroutine ("truckdriveenable");
            pick = true;


        }
    }
}
