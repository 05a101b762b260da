using UnityEngine;

public class UiScaleButton : MonoBehaviour {

	public bool widt;

	public void Start () {
		float scr = Screen.width;
		float k = scr/380;
			float y = ((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta.y;
			y = k*y;
			Vector2 sizeY = ((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta;
			sizeY.y = y;
			((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta = sizeY;
		if (widt == true) {
			float x = ((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta.x;
			x = k*x;
			Vector2 sizeX = ((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta;
			sizeX.x = x;
			((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta = sizeX;
		}
	}

}
