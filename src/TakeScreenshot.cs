/*
 * On each F9 press, picks the first unused numbered PNG name by counting upward, then captures a
 * screenshot.
 */
using UnityEngine;
using System.IO;

public class TakeScreenshot : MonoBehaviour {
	int screenshotCount;
	void Update () {
		if (Input.GetKeyDown ("f9"))        
		{
			string name;
			do {
				screenshotCount++;
				name = "screenshot"+screenshotCount+".png";
			} while(File.Exists(name));
			Application.CaptureScreenshot(name);
		}
	}
}
