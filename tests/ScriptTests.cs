/*
 * Checks the player scripts through a Scene on the stub engine, stepping frames by hand and
 * asserting on positions, sizes and state. xUnit builds a new instance per test, so each test
 * starts from the field's 1080x1920, 420 dpi scene with back and front cameras. Some tests replace
 * that scene with other screens or cameras, which works because the Scene constructor resets the
 * engine. Frame is one 1/60 s step, and Engine.Play(n) runs n seconds of such steps.
 */
using UnityEngine;
using Xunit;

public class ScriptTests {
	Scene s = new Scene(1080, 1920, 420, "back", "front");

	static void Frame() => Engine.Frame(1 / 60f);

	/// <summary>
	/// Checks both axes within 0.02.
	/// </summary>
	static void Near(float x, float y, Component c) {
		Assert.Equal(x, c.transform.position.x, 0.02);
		Assert.Equal(y, c.transform.position.y, 0.02);
	}

	[Fact]
	public void KeepsAwakeAndQuitsOnBack() {
		Frame();
		Assert.Equal(0, Screen.sleepTimeout);
		Assert.False(Application.quit);
		// Escape is down for this one frame only.
		Engine.Frame(1 / 60f, KeyCode.Escape);
		Assert.True(Application.quit);
	}

	[Theory]
	[InlineData(new[] { "back", "front" }, "front")]
	[InlineData(new[] { "back" }, "back")]
	public void MirrorOpensCamera(string[] cameras, string name) {
		s = new Scene(1080, 1920, 420, cameras);
		// Zoom starts at 1 so the test can see it put back to 0. Two frames are needed because the
		// stub camera reports 640x480 only a frame after Play, and 1920x1440 keeps that ratio,
		// since 1920 * 480 / 640 = 1440.
		s.view.zoom.value = 1;
		Frame();
		Frame();
		WebCamTexture cam = (WebCamTexture)s.view.rawImage.texture;
		Assert.Equal(name, cam.deviceName);
		Assert.Same(cam, s.view.rawImage.material.mainTexture);
		Assert.True(cam.isPlaying);
		Assert.Equal(1920, s.view.transform.sizeDelta.x);
		Assert.Equal(1440, s.view.transform.sizeDelta.y);
		Assert.Equal(0, s.view.zoom.value);
		Assert.Equal(0.5f, s.view.brig.value);
	}

	[Fact]
	public void ZoomAndBrightness() {
		Frame();
		s.view.zoom.value = 0.4f;
		s.view.brig.value = 0.3f;
		Frame();
		Assert.Equal(3, s.view.transform.localScale.x, 0.001);
		Assert.Equal(3, s.view.transform.localScale.y, 0.001);
		Color tint = s.view.rawImage.material.GetColor("_TintColor");
		Assert.Equal(new[] { 0.3f, 0.3f, 0.3f }, new[] { tint.r, tint.g, tint.b });
	}

	[Fact]
	public void FreezeTogglesCamera() {
		Frame();
		WebCamTexture cam = (WebCamTexture)s.view.rawImage.texture;
		s.view.PlayPause();
		Assert.False(cam.isPlaying);
		Assert.Same(s.view.playPauseSourse[1], s.view.playPauseImg.sprite);
		s.view.PlayPause();
		Assert.True(cam.isPlaying);
		Assert.Same(s.view.playPauseSourse[0], s.view.playPauseImg.sprite);
	}

	[Fact]
	public void MenuSlidesPanelsInThenOut() {
		Frame();
		s.menu.OnOff();
		Engine.Play(2);
		Assert.All(s.panels, p => Assert.True(Scene.On(p.gameObject)));
		s.menu.OnOff();
		Engine.Play(2);
		Assert.All(s.panels, p => Assert.False(Scene.On(p.gameObject)));
	}

	[Theory]
	[InlineData(0, -150, 960)]
	[InlineData(1, 540, 2020)]
	[InlineData(2, 1230, 960)]
	[InlineData(3, 540, -100)]
	public void PanelSlidesFromItsEdge(int i, float x, float y) {
		// Each hidden spot is the home pushed one panel size past its edge: left 150 - 300 = -150,
		// top 1820 + 200 = 2020, right 930 + 300 = 1230, bottom 100 - 200 = -100.
		SlidePanel p = s.panels[i];
		Vector2 home = p.transform.position;
		Frame();
		Near(x, y, p);
		p.Enable();
		// Only one axis moves, so summing both offsets gives the single step of 2000/60.
		Assert.Equal(2000 / 60f, System.Math.Abs(p.transform.position.x - x + p.transform.position.y - y), 0.01);
		Engine.Play(2);
		Near(home.x, home.y, p);
		p.Disable();
		Engine.Play(2);
		Near(x, y, p);
	}

	[Fact]
	public void StartEnabledPanelSlidesIn() {
		Vector2 home = s.title.transform.position;
		Engine.Play(2);
		Near(home.x, home.y, s.title);
	}

	[Fact]
	public void PanelSlidesToBottomStops() {
		Frame();
		SlidePanel p = s.panels[1];
		p.EnableBottom();
		Engine.Play(2);
		// 84% of 1920 is 1612.8.
		Near(540, 1920 * 0.84f, p);
		p.DisableBottom();
		Engine.Play(7);
		// After DisableBottom and seven seconds, the panel is expected at 1612.8 - 3840 = -2227.2.
		Near(540, 1920 * 0.84f - 3840, p);
	}

	[Fact]
	public void ComplimentShowsThenGoes() {
		Frame();
		s.flower.Flor();
		Engine.Play(1);
		Assert.Single(s.flower.florImg, Scene.On);
		Assert.True(Scene.On(s.flower.florTexPanel));
		string text = s.flower.florTexUi.text;
		Assert.Contains(text, s.flower.florTex);
		s.flower.florTex = new[] { "again" };
		// A second Flor while the caption shows must leave the text unchanged.
		s.flower.Flor();
		Assert.Equal(text, s.flower.florTexUi.text);
		Engine.Play(3);
		Assert.DoesNotContain(s.flower.florImg, Scene.On);
		Assert.False(Scene.On(s.flower.florTexPanel));
		// Once everything has left the screen, Flor draws from the new one-item list.
		s.flower.Flor();
		Assert.Equal("again", s.flower.florTexUi.text);
	}

	[Fact]
	public void BarFitsScreenWidth() {
		Frame();
		Assert.Equal(1080, s.bar.transform.sizeDelta.x);
		Assert.Equal(135, s.bar.transform.sizeDelta.y);
	}

	[Theory]
	[InlineData(400, 800, 120, 24)]
	[InlineData(1280, 720, 160, 50)]
	[InlineData(1080, 1920, 240, 135)]
	[InlineData(721, 1280, 241, 180)]
	public void BannerFitsScreenAndDpi(int width, int height, float dpi, float size) {
		// The banner is expected to span the screen width, and its label to show the dpi cut to an
		// integer, so 241 gives "241".
		s = new Scene(width, height, dpi, "back");
		Frame();
		Assert.Equal(width, s.banner.transform.sizeDelta.x);
		Assert.Equal(size, s.banner.transform.sizeDelta.y);
		Assert.Equal(((int)dpi).ToString(), s.banner.label.text);
	}

	[Theory]
	[InlineData(true, 108)]
	[InlineData(false, 38)]
	public void ButtonScalesWithScreen(bool widt, float width) {
		// Only the width depends on widt: the height is expected at 108 either way, and 38 is the
		// size that Scene set.
		s.button.widt = widt;
		Frame();
		Assert.Equal(width, s.button.transform.sizeDelta.x, 0.01);
		Assert.Equal(108, s.button.transform.sizeDelta.y, 0.01);
	}
}
