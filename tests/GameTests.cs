/*
 * Drives the game through the engine frame by frame, as the start does, and checks sprite names,
 * positions, sound states and the camera rect. The constructor points Engine at the start's
 * scenes, turns the music on and loads the menu. Helpers then send mouse messages and key presses
 * and run the frames that those need. Engine, Application and Levels keep static state from test
 * to test, so a test that depends on another static value, such as lvl, hintsUsed or firstTime,
 * sets it before loading.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// A test for each job of the game; they share the engine's state, so stay in one class.
public class GameTests {

	// each test starts on the menu, the music on
	public GameTests() {
		Engine.scenes = Program.scenes;
		Levels.musicEnabled = true;
		load(0);
	}

	static void load(int scene) {
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	static void wait(float seconds) {
		// The <= runs one frame more than seconds times 60, so wait(1) runs 61 frames (i from 0 to
		// 60).
		for (int i = 0; i <= seconds * 60; i++)
			Engine.Frame();
	}

	static GameObject find(string name) { return GameObject.Find(name); }

	static void click(string name) {
		find(name).SendMessage("OnMouseDown");
		find(name).SendMessage("OnMouseUpAsButton");
		// A button only requests its level, so this frame is what makes Application.loadedLevel
		// change before the assertion.
		Engine.Frame();
	}

	static void escape() {
		Input.keyUp = KeyCode.Escape;
		// Frame clears keyUp at its end, so the escape lasts for just this frame.
		Engine.Frame();
	}

	/// <summary>
	/// A socket with no sprite gives null here instead of throwing, which lets listed() return
	/// empty slots.
	/// </summary>
	static string sprite(string name) { return find(name).GetComponent<SpriteRenderer>().sprite?.name; }

	static AudioSource sound(string name) { return find(name).GetComponent<AudioSource>(); }

	static Rect camera() { return find("Main Camera").GetComponent<Camera>().rect; }

	/// <summary>
	/// The sprite names of Socket0 to Socket3 are compared with the hidden objects' names, so a
	/// socket shows the name of the object it lists.
	/// </summary>
	static string[] listed() { return Enumerable.Range(0, 4).Select(i => sprite("Socket" + i)).ToArray(); }

	static float x(string name) { return find(name).transform.position.x; }

	static readonly string[] hidden = { "Key", "Cup", "Lamp", "Book", "Clock", "Shoe" };

	[Fact]
	public void menuPutsSplashOnScreenAndPlaysMusic() {
		Levels.firstTime = true;
		load(0);
		sound("MusicObj").Pause();
		Assert.Equal(20, x("SplashHolder"));
		wait(0.2f);
		Assert.Equal(0, x("SplashHolder"));
		Assert.True(sound("MusicObj").isPlaying);
		load(0);
		// firstTime is not reset before this reload, and the splash is expected to appear already
		// at x 0.
		Assert.Equal(0, x("SplashHolder"));
	}

	[Fact]
	public void playButtonPressesAndLoadsTheLevel() {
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
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		click("LogoBtn");
		Assert.Equal("http://www.studio.example/", output.ToString().Trim());
	}

	[Fact]
	public void escapeQuitsTheMenuAndLeavesLevelAndWinScreen() {
		escape();
		Assert.True(Application.quitRequested);
		foreach (int scene in new[] { 1, 5 }) {
			load(scene);
			escape();
			// The escape frame only requests the menu, and this extra frame loads it.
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
		// Before initDelay's 0.1 seconds have passed, the rect is still the full screen.
		Assert.Equal(1, camera().height);
		wait(0.1f);
		// 1024 by 768 is 4:3, so a 16:9 view at full width needs 1024 * 9 / 16 = 576 of 768 rows,
		// which is a height of 0.75, centred with y = (1 - 0.75) / 2 = 0.125.
		Assert.Equal(0.125f, camera().y, 3);
		Assert.Equal(0.75f, camera().height, 3);
		Screen.width = 2560;
		Screen.height = 1080;
		load(1);
		// 2560 by 1080 is wider than 16:9, so the view needs 1080 * 16 / 9 = 1920 of 2560 columns:
		// a width of 0.75 and x = 0.125.
		Assert.Equal(0.125f, camera().x, 3);
		Assert.Equal(0.75f, camera().width, 3);
	}

	[Fact]
	public void oneMusicLivesThroughLoads() {
		MyUnitySingleton music = MyUnitySingleton.Instance;
		load(1);
		load(0);
		Assert.Same(music, Assert.Single(Object.FindObjectsOfType<MyUnitySingleton>()));
	}

	[Fact]
	public void levelListsFourDifferentObjectsWithScaledIcons() {
		load(1);
		Assert.Equal(4, listed().Intersect(hidden).Count());
		GuiSockets socket = find("Socket0").GetComponent<GuiSockets>();
		foreach (var (name, scale) in new[] { ("Key", 1.2f), ("Lamp", 0.8f), ("Cup", 1f) }) {
			socket.setGuiElement(name, true);
			Assert.Equal(scale, find("Socket0").transform.localScale.x, 3);
		}
	}

	[Fact]
	public void findingAListedObjectFadesItAndRefillsItsSocket() {
		load(1);
		string[] listedFirst = listed();
		string unlisted = hidden.Except(listedFirst).First();
		click(unlisted);
		Assert.False(sound("FindSnd").isPlaying);
		Assert.Equal(-15, x("Glow0"));
		click(listedFirst[0]);
		Assert.True(sound("FindSnd").isPlaying);
		Assert.Equal(x(listedFirst[0]), x("Glow0"));
		// A found object fades for up to a second and is then gone, and its socket shows an
		// unlisted object at full alpha.
		wait(1);
		Assert.Null(find(listedFirst[0]));
		Assert.Contains(sprite("Socket0"), hidden.Except(listedFirst));
		Assert.Equal(1, find("Socket0").GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void findingEveryObjectWinsTheLevel() {
		load(1);
		// The first round finds the four listed objects and the second finds the two that refill
		// the sockets; empty sockets give null and are skipped.
		for (int round = 0; round < 2; round++) {
			foreach (string name in listed().Where(n => n != null))
				click(name);
			wait(1);
		}
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void hintGlowsAtAListedObjectThenRestsFiveSeconds() {
		load(1);
		click("BtnHint");
		Assert.True(sound("FindSnd").isPlaying);
		Assert.Equal(1, Levels.hintsUsed);
		Assert.Contains(x("Glow0"), listed().Select(x));
		click("BtnHint");
		Assert.Equal(1, Levels.hintsUsed);
		wait(5);
		click("BtnHint");
		Assert.Equal(2, Levels.hintsUsed);
	}

	[Fact]
	public void glowPlaysFortyNineFramesThenLeavesForTheNext() {
		load(1);
		GameClass game = find("GameClass").GetComponent<GameClass>();
		game.initGlowAnim(new Vector2(1, 2));
		game.initGlowAnim(new Vector2(3, 4));
		Assert.Equal(3, x("Glow1"));
		// The glow stays in place for 48 frames, and the 49th frame parks it again at -15.
		for (int i = 0; i < 48; i++)
			Engine.Frame();
		Assert.Equal(1, x("Glow0"));
		Engine.Frame();
		Assert.Equal(-15, x("Glow0"));
	}

	[Fact]
	public void winScreenPlaysAndGivesStarsByHints() {
		sound("MusicObj").Pause();
		Levels.hintsUsed = 1;
		load(5);
		Assert.True(sound("MusicObj").isPlaying && sound("LvlWonSnd").isPlaying);
		// With one hint used, Star1 stays empty and Star2 and Star3 are full.
		Assert.Equal(new[] { "star_empty", "star_full", "star_full" }, new[] { "Star1", "Star2", "Star3" }.Select(sprite));
	}

	[Fact]
	public void nextLoadsTheNextLevelAndAfterTheLastTheMenu() {
		Levels.lvl = 1;
		load(5);
		click("BtnNext");
		Assert.Equal(2, Application.loadedLevel);
		Levels.lvl = 4;
		load(5);
		click("BtnNext");
		// After level 4, Next goes to the menu, and Play there starts again at level 1.
		Assert.Equal(0, Application.loadedLevel);
		click("BtnPlay");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void playAgainReloadsTheLevel() {
		Levels.lvl = 3;
		load(5);
		click("BtnPlayAgain");
		Assert.Equal(3, Application.loadedLevel);
	}
}
