/*
 * Behaviour attached to the truck; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Truck : MonoBehaviour {

	void Start()
	{
		
	
	}
	
	
	
	void Update()
	{
		
		
		
		
	}
}
