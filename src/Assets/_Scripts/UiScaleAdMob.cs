/*
 * Sizes a full-width strip: height 32, 50 or 90 by the smaller screen side, then scaled by dpi,
 * which a label shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiScaleAdMob : MonoBehaviour {

	private Vector2 razmer;
	public Text label;

	public void Start () {
		razmer = ((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta;
		razmer.x = Screen.width;
		int min = Mathf.Min(Screen.width, Screen.height);
		if (min <= 400) razmer.y = 32;
		if (min > 400 && min <= 720) razmer.y = 50;
		if (min > 720) razmer.y = 90;
		int dp = (int)Screen.dpi;
		// Dpi 121–160 keeps the base; e.g. side 720 at 300 dpi gives 100.
		if (dp <= 120) razmer.y = razmer.y*0.75f;
		if (dp > 160 && dp <= 240) razmer.y = razmer.y*1.5f;
		if (dp > 240) razmer.y = razmer.y*2;
		label.text = ""+dp;
		((RectTransform) GetComponent(typeof(RectTransform))).sizeDelta = razmer;
	}
}
