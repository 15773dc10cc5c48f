// The start: it does the Unity player's part. It builds the game's scenes as the engine would load them,
// takes the player's commands from standard input and prints what the screen shows.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Program {

	public static (string name, Action build)[] scenes = {
		("Menu", menu), ("Level1", level), ("Level2", level), ("Level3", level), ("Level4", level), ("Win", win)
	};

	public static void Main(string[] args) {
		// Both arguments are needed: a single argument is ignored and the screen stays 1280 by
		// 720, while "1024 768" gives 1024 by 768.
		Screen.width = args.Length > 1 ? int.Parse(args[0]) : 1280;
		Screen.height = args.Length > 1 ? int.Parse(args[1]) : 720;
		Engine.scenes = scenes;
		// LoadLevel only records the index, and the next Frame builds the scene and runs Start and
		// Update, so that frame has to come before the first printScreen can find the camera and
		// music objects.
		Application.LoadLevel(0);
		Engine.Frame();
		printScreen();
		string line;
		// Ends at the end of input or after a script calls Application.Quit, for example on
		// escape.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ');
			// A click sends both mouse messages, while "press" sends only the down message, which
			// shows a button's pressed state without doing its action.
			string[] messages = words[0] switch {
				"click" => new[] { "OnMouseDown", "OnMouseUpAsButton" },
				"press" => new[] { "OnMouseDown" },
				"leave" => new[] { "OnMouseExit" },
				_ => null
			};
			// The name is matched exactly, and the line is split on spaces, so an object whose
			// name holds a space, such as "Main Camera", cannot be targeted.
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			// The whole line must be "esc". Frame clears keyUp at its end, so the key counts for
			// exactly the one frame run below.
			if (line == "esc")
				Input.keyUp = KeyCode.Escape;
			else if (words[0] == "wait")
				for (int frames = (int)Math.Round(double.Parse(words[1]) * 60); frames > 0; frames--)
					Engine.Frame();
			else if (messages == null || target == null) {
				// A rejected command runs no frame and prints no screen.
				Console.WriteLine("unknown command or object: " + line);
				continue;
			}
			else
				foreach (string message in messages)
					target.SendMessage(message);
			// Each accepted command runs one frame, so a scene load, Update and any due Invoke
			// happen before the screen is printed.
			Engine.Frame();
			printScreen();
		}
	}

	static void printScreen() {
		Rect r = GameObject.Find("Main Camera").GetComponent<Camera>().rect;
		string music = GameObject.Find("MusicObj").GetComponent<AudioSource>().isPlaying ? "on" : "off";
		// The 0.### format prints at most three decimals, so 0.125 prints as 0.125 and 1 prints as
		// 1.
		Console.WriteLine($"== {Application.loadedLevelName}, music {music}, camera ({r.x:0.###}, {r.y:0.###}, {r.width:0.###}, {r.height:0.###})");
		// A renderer with no sprite is left out, for example a hidden object whose png was not
		// found.
		foreach (SpriteRenderer s in Object.FindObjectsOfType<SpriteRenderer>())
			if (s.sprite != null)
				Console.WriteLine($"  {s.gameObject.name}: {s.sprite.name} at ({s.transform.position.x:0.###}, {s.transform.position.y:0.###}) scale {s.transform.localScale.x:0.###} alpha {s.material.color.a:0.###}");
	}

	/// <summary>
	/// AddComponent runs the new component's Awake before returning, so fields that a caller sets
	/// on the result, such as initDelay or sprites, are still unset during Awake.
	/// </summary>
	static T add<T>(string name, float x, float y) where T : Component, new() {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y);
		return gameObject.AddComponent<T>();
	}

	// an object on screen: a SpriteRenderer and T
	static T drawn<T>(string name, float x, float y) where T : Component, new() {
		// The SpriteRenderer is added first, so it is already on the object when T's Awake runs.
		return add<SpriteRenderer>(name, x, y).gameObject.AddComponent<T>();
	}

	// the art is blank placeholders
	static Sprite blank(string name) { return new Sprite { name = name }; }

	static void camera() {
		// initDelay is set after Awake but before the first frame runs Start.
		add<Camera>("Main Camera", 0, 0).gameObject.AddComponent<CameraAspectControl>().initDelay = 0.1f;
	}

	static void menu() {
		camera();
		// The AudioSource is added before MyUnitySingleton, so it is already there when the
		// singleton's Awake runs.
		add<AudioSource>("MusicObj", 0, 0).gameObject.AddComponent<MyUnitySingleton>();
		add<SpriteRenderer>("SplashHolder", 20, 0).sprite = blank("splash");
		BtnPlay play = drawn<BtnPlay>("BtnPlay", 0, -2);
		play.gameObject.AddComponent<AudioSource>();
		play.btnNormal = blank("play");
		play.btnOver = blank("play_over");
		MusicBtn music = drawn<MusicBtn>("MusicBtn", 6, -4);
		music.sndOnNormal = blank("sound_on");
		music.sndOnOver = blank("sound_on_over");
		music.sndOffNormal = blank("sound_off");
		music.sndOffOver = blank("sound_off_over");
		drawn<LogoBtn>("LogoBtn", -6, -4).GetComponent<SpriteRenderer>().sprite = blank("logo");
	}

	static void level() {
		camera();
		add<GameClass>("GameClass", 0, 0);
		add<AudioSource>("FindSnd", 0, 0);
		Transform sockets = new GameObject("GuiObjects").transform;
		for (int i = 0; i < 4; i++)
			drawn<GuiSockets>("Socket" + i, i * 2 - 3, -4).transform.parent = sockets;
		Transform elements = new GameObject("Elements").transform;
		string[] names = { "Key", "Cup", "Lamp", "Book", "Clock", "Shoe" };
		for (int i = 0; i < names.Length; i++) {
			// x runs from -5 to 5 in steps of 2, and y alternates between 1 and 3, so Lamp (i = 2)
			// stands at (-1, 1).
			SpriteRenderer element = add<SpriteRenderer>(names[i], i * 2 - 5, i % 2 * 2 + 1);
			// Frame sets loadedLevelName before calling build, so Level2 looks for
			// Assets/Resources/Level2/Cup.png. A missing file leaves the sprite null.
			element.sprite = Resources.Load(Application.loadedLevelName + "/" + names[i], typeof(Sprite)) as Sprite;
			element.gameObject.AddComponent<HiddenObject>();
			element.transform.parent = elements;
		}
		Transform anims = new GameObject("AnimHolder").transform;
		for (int i = 0; i < 2; i++) {
			// Both glows start parked at x -15.
			GlowAnim glow = drawn<GlowAnim>("Glow" + i, -15, 0);
			glow.GetComponent<SpriteRenderer>().sprite = blank("glow");
			glow.gameObject.AddComponent<Animator>();
			glow.transform.parent = anims;
		}
		BtnHint hint = drawn<BtnHint>("BtnHint", 7, -4);
		hint.btnNormal = blank("hint");
		hint.btnOver = blank("hint_over");
	}

	static void win() {
		camera();
		add<AudioSource>("LvlWonSnd", 0, 0);
		for (int i = 1; i <= 3; i++) {
			// The stars stand at x -2, 0 and 2 and carry starNum 1 to 3.
			Star star = drawn<Star>("Star" + i, i * 2 - 4, 2);
			star.starNum = i;
			star.emptyStar = blank("star_empty");
			star.fullStar = blank("star_full");
		}
		BtnNext next = drawn<BtnNext>("BtnNext", 2, -2);
		next.gameObject.AddComponent<AudioSource>();
		next.btnNormal = blank("next");
		next.btnOver = blank("next_over");
		BtnPlayAgain again = drawn<BtnPlayAgain>("BtnPlayAgain", -2, -2);
		again.gameObject.AddComponent<AudioSource>();
		again.btnNormal = blank("again");
		again.btnOver = blank("again_over");
	}
}
