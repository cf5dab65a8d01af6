using UnityEngine;

using Fungus;


/// <summary>
/// Holds no logic, because Start and Update are both empty.
/// </summary>
public class backBtn : MonoBehaviour
{

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

}
