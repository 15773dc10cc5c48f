using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One test a job of ../shared/JOBS.md, through the start's scenes and the frame loop; they share the engine's state, so stay in one class.
public class GameTests {

	static void load(int scene) {
		Engine.scenes = Program.scenes;
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	static void wait(float seconds) {
		for (int i = 0; i <= seconds * 60; i++)
			Engine.Frame();
	}

	static GameObject find(string name) { return GameObject.Find(name); }

	static void click(string name) {
		find(name).SendMessage("OnMouseDown");
		find(name).SendMessage("OnMouseUpAsButton");
		Engine.Frame();
	}

	static void escape() {
		Input.keyUp = KeyCode.Escape;
		Engine.Frame();
	}

	static string sprite(string name) { return find(name).GetComponent<SpriteRenderer>().sprite?.name; }

	static AudioSource sound(string name) { return find(name).GetComponent<AudioSource>(); }

	static Rect camera() { return find("Main Camera").GetComponent<Camera>().rect; }

	[Fact]
	public void menuPutsSplashOnScreenAndPlaysMusic() {
		Levels.firstTime = true;
		Levels.musicEnabled = true;
		load(0);
		sound("MusicObj").Pause();
		Assert.Equal(20, find("SplashHolder").transform.position.x);
		wait(0.2f);
		Assert.Equal(0, find("SplashHolder").transform.position.x);
		Assert.True(sound("MusicObj").isPlaying);
		load(0);
		Assert.Equal(0, find("SplashHolder").transform.position.x);
	}

	[Fact]
	public void playButtonPressesAndLoadsTheLevel() {
		Levels.musicEnabled = true;
		load(0);
		find("BtnPlay").SendMessage("OnMouseDown");
		Assert.Equal("play_over", sprite("BtnPlay"));
		Assert.True(sound("BtnPlay").isPlaying);
		find("BtnPlay").SendMessage("OnMouseExit");
		Assert.Equal("play", sprite("BtnPlay"));
		Levels.lvl = 3;
		click("BtnPlay");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void musicButtonKeepsTheChoiceForEveryScene() {
		Levels.musicEnabled = true;
		load(0);
		click("MusicBtn");
		Assert.Equal("sound_off", sprite("MusicBtn"));
		Assert.False(Levels.musicEnabled || sound("MusicObj").isPlaying);
		load(5);
		Assert.False(sound("MusicObj").isPlaying || sound("LvlWonSnd").isPlaying);
		load(0);
		Assert.Equal("sound_off", sprite("MusicBtn"));
		click("MusicBtn");
		Assert.Equal("sound_on", sprite("MusicBtn"));
		Assert.True(Levels.musicEnabled && sound("MusicObj").isPlaying);
	}

	[Fact]
	public void logoOpensTheStudioPage() {
		load(0);
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		click("LogoBtn");
		Assert.Equal("http://www.studio.example/", output.ToString().Trim());
	}

	[Fact]
	public void escapeQuitsTheMenuAndLeavesLevelAndWinScreen() {
		load(0);
		escape();
		Assert.True(Application.quitRequested);
		foreach (int scene in new[] { 1, 5 }) {
			load(scene);
			escape();
			Engine.Frame();
			Assert.Equal(0, Application.loadedLevel);
		}
	}

	[Fact]
	public void cameraKeepsSixteenByNine() {
		Levels.cameraFirstTime = true;
		Screen.width = 1024;
		Screen.height = 768;
		load(0);
		Assert.Equal(1, camera().height);
		wait(0.1f);
		Assert.Equal(0.125f, camera().y, 3);
		Assert.Equal(0.75f, camera().height, 3);
		Screen.width = 2560;
		Screen.height = 1080;
		load(1);
		Assert.Equal(0.125f, camera().x, 3);
		Assert.Equal(0.75f, camera().width, 3);
	}

	[Fact]
	public void oneMusicLivesThroughLoads() {
		load(0);
		MyUnitySingleton music = MyUnitySingleton.Instance;
		load(1);
		load(0);
		Assert.Same(music, Assert.Single(Object.FindObjectsOfType<MyUnitySingleton>()));
	}
}
