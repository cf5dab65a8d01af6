/*
 * Each frame turns this arrow so its forward axis faces the target for the current level. The
 * level is read from the MadLevel arguments string, where "L1" to "L16" select target[0] to
 * target[15]; for example, "L3" gives target[2]. If the string matches none of these, the arrow
 * keeps its last rotation.
 */
using UnityEngine;
//The direction of directional arrows 
public class direction : MonoBehaviour
{
    /// <summary>
    /// Ordered by level number minus one, so it needs an entry at every index a used level selects.
    /// </summary>
    public Transform[] target;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
         // Comparisons are exact, so "L1" does not match "L10". Since arguments holds one value,
         // at most one branch fires per frame.
         if (MadLevelManager.MadLevel.arguments == "L1")
         {
         transform.LookAt(target[0]);
         }
         if (MadLevelManager.MadLevel.arguments == "L2")
         {
         transform.LookAt(target[1]);
         }
         if (MadLevelManager.MadLevel.arguments == "L3")
         {
         transform.LookAt(target[2]);
         }
         if (MadLevelManager.MadLevel.arguments == "L4")
         {
         transform.LookAt(target[3]);
         }
         if (MadLevelManager.MadLevel.arguments == "L5")
         {
         transform.LookAt(target[4]);
         }
         if (MadLevelManager.MadLevel.arguments == "L6")
         {
         transform.LookAt(target[5]);
         }
         if (MadLevelManager.MadLevel.arguments == "L7")
         {
         transform.LookAt(target[6]);
         }
         if (MadLevelManager.MadLevel.arguments == "L8")
         {
         transform.LookAt(target[7]);
         }
         if (MadLevelManager.MadLevel.arguments == "L9")
         {
         transform.LookAt(target[8]);
         }
         if (MadLevelManager.MadLevel.arguments == "L10")
         {
         transform.LookAt(target[9]);
         }
         if (MadLevelManager.MadLevel.arguments == "L11")
         {
         transform.LookAt(target[10]);
         }
         if (MadLevelManager.MadLevel.arguments == "L12")
         {
         transform.LookAt(target[11]);
         }
         if (MadLevelManager.MadLevel.arguments == "L13")
         {
         transform.LookAt(target[12]);
         }
         if (MadLevelManager.MadLevel.arguments == "L14")
         {
         transform.LookAt(target[13]);
         }
         if (MadLevelManager.MadLevel.arguments == "L15")
         {
         transform.LookAt(target[14]);
         }
         if (MadLevelManager.MadLevel.arguments == "L16")
         {
         transform.LookAt(target[15]);
         }
    }
}
