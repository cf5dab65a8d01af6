/*
 * Reacts to the player's collisions. Hitting an Enemy freezes time and flags the game as failed,
 * showing a fail ad unless the boost was bought. Entering an EndOfGame trigger sets a flag and
 * adds 1000 to the saved total score.
 */
using UnityEngine;

public class gameOver : MonoBehaviour {

    TrainController trainObj;
    gameplay gameObj;
    public bool FalseControl;
    public allAds alladsObj;
    public bool adsOff;

    void Start () {
        // The purchase state is read only once here, so a purchase made during the level takes
        // effect only the next time Start runs.
        adsOff = GameDataExample.IsBoostPurchased;
        alladsObj = FindObjectOfType (typeof(allAds)) as allAds;
        gameObj = FindObjectOfType (typeof(gameplay)) as gameplay;
        trainObj = FindObjectOfType (typeof(TrainController)) as TrainController;

    }


    void Update () {
        
    }


    void OnCollisionEnter (Collision col)
    {
        if (col.gameObject.tag == "Enemy") {
            if (!adsOff) {
                alladsObj.showAllAds ("fail");
            }
            // A timeScale of 0 halts physics and time-scaled updates until other code restores it.
            Time.timeScale = 0;
            gameObj.gamefailed = true;
        }
    }

    void OnTriggerEnter (Collider col)
    {
        if (col.gameObject.tag == "EndOfGame") {
            FalseControl = true;
            int total = PlayerPrefs.GetInt ("Totalscore");
            PlayerPrefs.SetInt ("Totalscore", total+1000);

        }
    }
}
