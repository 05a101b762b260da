/*
 * Sets full screen width and height width/sootns; e.g. 1080 wide and sootns 2 give 540.
 */
using UnityEngine;

public class UiScale : MonoBehaviour {

	private Vector2 razmer;

	public float sootns;
	
	public void Start () {
		razmer = ((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta;
		razmer.x = Screen.width;
		razmer.y = razmer.x / sootns;
		((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta = razmer;
	}
}
