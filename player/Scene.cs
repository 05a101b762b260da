/*
 * Builds a fixed scene on the stub engine for the player and the tests, and reports it as text.
 * The constructor resets the engine, sets the screen and camera list, and wires each script to
 * newly made objects. Print reads everything back in five lines and casts the view's texture to a
 * WebCamTexture, so frames must have run first, as Program does.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene {
	public BackQuit app;
	public Zerkalo view;
	public Buttons menu;
	public SlidePanel[] panels;
	public SlidePanel title;
	public RandomImageRotator flower;
	public UiScaleAdMob banner;
	public UiScale bar;
	public UiScaleButton button;

	/// <summary>
	/// Reset comes first so that objects, coroutines and the quit flag left by an earlier scene are
	/// gone, since tests replace the field's scene with a new one.
	/// </summary>
	public Scene(int width, int height, float dpi, params string[] cameras) {
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = dpi;
		WebCamTexture.devices = cameras.Select(n => new WebCamDevice { name = n }).ToArray();
		app = new GameObject("app").AddComponent<BackQuit>();
		view = new GameObject("camera").AddComponent<Zerkalo>();
		view.rawImage = view.gameObject.AddComponent<RawImage>();
		view.zoom = new GameObject("zoom").AddComponent<Slider>();
		view.brig = new GameObject("light").AddComponent<Slider>();
		view.playPauseImg = new GameObject("freeze").AddComponent<Image>();
		view.playPauseSourse = new[] { new Sprite(), new Sprite() };
		view.playPauseImg.sprite = view.playPauseSourse[0];
		// Each panel's home is flush with its edge, half its size in from it: on 1080x1920 the
		// left panel sits at 150,960 and the top one at 540,1820.
		SlidePanel left = Panel("left", 300, height, 150, height / 2f), top = Panel("top", width, 200, width / 2f, height - 100);
		SlidePanel right = Panel("right", 300, height, width - 150, height / 2f), bottom = Panel("bottom", width, 200, width / 2f, 100);
		// Each panel gets only the flag for its own edge, and the tests expect it to wait just
		// past that edge, for example the left one at -150.
		left.left = top.top = right.right = bottom.bottom = true;
		panels = new[] { left, top, right, bottom };
		menu = new GameObject("menu").AddComponent<Buttons>();
		menu.panel = panels.Select(p => p.gameObject).ToArray();
		button = menu.gameObject.AddComponent<UiScaleButton>();
		button.transform.sizeDelta = new Vector2(38, 38);
		button.widt = true;
		flower = new GameObject("flower").AddComponent<RandomImageRotator>();
		// All three pictures share the screen centre and the left flag, and Print names the first
		// one found on screen.
		flower.florImg = new[] { "rose", "tulip", "daisy" }.Select(n => Panel(n, 600, 600, width / 2f, height / 2f)).Select(p => { p.left = true; return p.gameObject; }).ToArray();
		flower.florTex = new[] { "You look great", "What a smile", "Bright eyes" };
		SlidePanel note = Panel("note", width, 200, width / 2f, 300);
		note.bottom = true;
		flower.florTexPanel = note.gameObject;
		flower.florTexUi = note.gameObject.AddComponent<Text>();
		banner = new GameObject("banner").AddComponent<UiScaleAdMob>();
		banner.transform.sizeDelta = new Vector2(320, 100);
		banner.label = new GameObject("dpi").AddComponent<Text>();
		title = Panel("bar", 500, 100, width / 2f, height - 50);
		// startEnable lets the title slide in with no call, which StartEnabledPanelSlidesIn
		// checks.
		title.top = title.startEnable = true;
		bar = title.gameObject.AddComponent<UiScale>();
		bar.sootns = 8;
	}

	/// <summary>
	/// A speed of 2000 matches the single step of 2000/60 that the tests expect at 60 frames per
	/// second.
	/// </summary>
	static SlidePanel Panel(string name, float width, float height, float x, float y) {
		GameObject g = new GameObject(name);
		g.transform.sizeDelta = new Vector2(width, height);
		g.transform.position = new Vector3(x, y);
		SlidePanel p = g.AddComponent<SlidePanel>();
		p.speed = 2000;
		p.damp = 5;
		return p;
	}

	/// <summary>
	/// Only the centre is checked, strictly inside the screen, so a panel parked at -150 or exactly
	/// on an edge counts as off.
	/// </summary>
	public static bool On(GameObject g) {
		Vector3 p = g.transform.position;
		return p.x > 0 && p.x < Screen.width && p.y > 0 && p.y < Screen.height;
	}

	/// <summary>
	/// Up to two decimals, for example 1080x135.
	/// </summary>
	static string Size(Component c) => $"{c.transform.sizeDelta.x:0.##}x{c.transform.sizeDelta.y:0.##}";

	public void Print() {
		WebCamTexture cam = (WebCamTexture)view.rawImage.texture;
		Color tint = view.rawImage.material.GetColor("_TintColor");
		Console.WriteLine($"app: sleepTimeout {Screen.sleepTimeout}{(Application.quit ? ", quit" : "")}");
		Console.WriteLine($"camera: {cam.deviceName} {(cam.isPlaying ? "playing" : "paused")}, view {Size(view)} scale {view.transform.localScale.x:0.##} tint {tint.r:0.##}, freeze sprite {Array.IndexOf(view.playPauseSourse, view.playPauseImg.sprite)}");
		Console.WriteLine("panels: " + string.Join(", ", panels.Append(title).Select(p => $"{p.gameObject.name} {p.transform.position.x:0.##},{p.transform.position.y:0.##}")));
		// The caption is printed only while its panel is on screen.
		GameObject pic = flower.florImg.FirstOrDefault(On);
		Console.WriteLine($"flower: {pic?.name ?? "none"}{(On(flower.florTexPanel) ? $" \"{flower.florTexUi.text}\"" : "")}");
		Console.WriteLine($"banner {Size(banner)} label {banner.label.text}, bar {Size(bar)}, button {Size(button)}");
	}
}
