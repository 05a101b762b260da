/*
 * Zeroes the screen sleep timeout at start; Escape quits the application.
 */
using UnityEngine;

public class BackQuit : MonoBehaviour {
	
	public void Start () {
		Screen.sleepTimeout = 0;
	}

	public void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
