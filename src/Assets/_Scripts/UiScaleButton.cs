/*
 * Scales height, and width when widt is set, by screen width over 380; e.g. 760 pixels wide turns
 * a 40-unit height into 80.
 */
using UnityEngine;

public class UiScaleButton : MonoBehaviour {

	public bool widt;

	public void Start () {
		float scr = Screen.width;
		float k = scr/380;
			Vector2 sizeY = ((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta;
			sizeY.y = k*sizeY.y;
			((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta = sizeY;
		if (widt == true) {
			Vector2 sizeX = ((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta;
			sizeX.x = k*sizeX.x;
			((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta = sizeX;
		}
	}

}
