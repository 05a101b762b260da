/*
 * Toggles every panel in the array, sending Enable on the first call, then Disable, alternating.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {

	private bool onOff;
	public GameObject[] panel;

	public void OnOff(){
		if (onOff == true) {
			for(int i = 0; i < panel.Length; i++) panel[i].SendMessage("Disable");
		} else {
			for(int i = 0; i < panel.Length; i++) panel[i].SendMessage("Enable");
		}
		onOff = !onOff;
	}
}
