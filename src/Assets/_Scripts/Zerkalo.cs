/*
 * Shows a live camera feed sized to the camera's aspect, with sliders for zoom and tint brightness
 * and a play/pause toggle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Zerkalo : MonoBehaviour {

	public RawImage rawImage;
	private WebCamTexture webCamText;
	public Slider zoom;
	private RectTransform recT;
	public Slider brig;
	private bool playPause;
	public Image playPauseImg;
	public Sprite[] playPauseSourse;

	public IEnumerator Start () {
		WebCamDevice[] devices = WebCamTexture.devices;
		string deviceName = null;
		// Takes the second device when more than one exists, else the first.
		if (devices.Length > 1) deviceName = devices[1].name; else deviceName = devices[0].name;
		webCamText = new WebCamTexture(deviceName);
		rawImage.texture = webCamText;
		rawImage.material.mainTexture = webCamText;
		webCamText.Play();
		recT = (RectTransform)gameObject.GetComponent(typeof(RectTransform));
		while (webCamText.width <= 16) yield return null;
		float width = webCamText.width;
		float height = webCamText.height;
		// Screen height becomes the width; e.g. a 640x480 feed on a 1080-high screen gives 1080 by
		// 810.
		float scrWidth = Screen.height;
		float newHeight = scrWidth / (width/height);
		Vector2 sizeX = recT.sizeDelta;
		sizeX.x = scrWidth;
		recT.sizeDelta = sizeX;
		Vector2 sizeY = recT.sizeDelta;
		sizeY.y = newHeight;
		recT.sizeDelta = sizeY;
		zoom.value = 0;
		brig.value = 0.5f;
	}

	public void Update () {
		// Slider value v gives scale 1+5v; e.g. 0.2 gives 2.
		recT.localScale = new Vector2(1+zoom.value*5,1+zoom.value*5);
		rawImage.material.SetColor("_TintColor", new Color(brig.value,brig.value,brig.value));
	}
	
	public void PlayPause(){
		// playPause starts false while the feed plays, so the first press pauses and shows sprite
		// 1.
		if (playPause == true) {
			webCamText.Play();
			playPauseImg.sprite = playPauseSourse[0];
		} else {
			webCamText.Pause();
			playPauseImg.sprite = playPauseSourse[1];
		}
		playPause = !playPause;
	}
}
