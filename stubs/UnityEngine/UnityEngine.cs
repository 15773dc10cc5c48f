// A plain stand-in for the Unity engine: only the members that the game's scripts and the start call.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	internal bool kept, destroyed;

	/// <summary>
	/// Only a null reference is false here; in Unity a destroyed object also converts to false.
	/// </summary>
	public static implicit operator bool(Object obj) { return obj != null; }

	public static void Destroy(Object obj) { obj.destroyed = true; }

	public static void DontDestroyOnLoad(Object target) { target.kept = true; }

	public static T[] FindObjectsOfType<T>() {
		return Engine.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
	}
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();
	public Transform transform;

	public GameObject(string name) {
		this.name = name;
		Engine.objects.Add(this);
		transform = AddComponent<Transform>();
	}

	public T AddComponent<T>() where T : Component, new() {
		T component = new T { gameObject = this };
		components.Add(component);
		Engine.Call(component, "Awake");
		return component;
	}

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

	public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }

	public void SendMessage(string methodName) {
		foreach (Component component in components)
			Engine.Call(component, methodName);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }

	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public void Invoke(string methodName, float time) { Engine.invokes.Add((Engine.time + time, this, methodName)); }
}

public class Transform : Component, IEnumerable {
	List<Transform> children = new List<Transform>();
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	/// <summary>
	/// There is no getter, and setting a parent only adds this transform to the new parent's
	/// children without removing it from an earlier parent, unlike Unity, which moves it.
	/// </summary>
	public Transform parent { set { value.children.Add(this); } }

	public Transform GetChild(int index) { return children[index]; }

	public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
}

public class Renderer : Component {
	public Material material = new Material();
}

public class SpriteRenderer : Renderer {
	public Sprite sprite;
}

public class Material {
	public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
}

public struct Color {
	public float r, g, b, a;
}

public class Sprite : Object {
	public Bounds bounds;
}

public struct Bounds {
	public Vector3 size;
}

// There is no sound device: playing is only its state.
public class AudioSource : Behaviour {
	public bool isPlaying;

	public void Play() { isPlaying = true; }

	public void Pause() { isPlaying = false; }
}

public class Animator : Behaviour {
	/// <summary>
	/// The body is empty here, so no animation state is played, unlike Unity;
	/// GetCurrentAnimatorStateInfo always gives a nameHash of 0.
	/// </summary>
	public void Play(int stateNameHash, int layer, float normalizedTime) { }

	public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
}

public struct AnimatorStateInfo {
	public int nameHash;
}

public class Camera : Behaviour {
	public Rect rect = new Rect { width = 1, height = 1 };
}

public struct Rect {
	public float x, y, width, height;
}

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
}

public static class Screen {
	public static int width, height;
}

public enum KeyCode { None, Escape }

public static class Input {
	// the key that the start reports released, for one frame
	public static KeyCode keyUp;

	/// <summary>
	/// Only the single key that the start or a test stored is reported, and GetKeyUp(KeyCode.None)
	/// is true on every frame where no key was set.
	/// </summary>
	public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
}

public static class Random {
	static System.Random random = new System.Random();

	public static int Range(int min, int max) { return random.Next(min, max); }
}

public static class Resources {
	// a sprite from Assets/Resources/<path>.png beside the program, 100 pixels to a unit
	public static Object Load(string path, Type systemTypeInstance) {
		string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".png");
		if (!File.Exists(file))
			return null;
		byte[] png = File.ReadAllBytes(file);
		Vector3 size = new Vector3(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)) / 100f, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) / 100f);
		return new Sprite { name = Path.GetFileName(path), bounds = new Bounds { size = size } };
	}
}

public static class Application {
	public static int loadedLevel;
	public static string loadedLevelName;
	// read by the start, which stops
	public static bool quitRequested;

	public static void LoadLevel(int index) { Engine.levelToLoad = index; }

	public static void Quit() { quitRequested = true; }

	// there is no browser here
	public static void OpenURL(string url) { Console.WriteLine(url); }
}

// The frame loop of the Unity player: the start gives it the scenes by index and plays it frame by frame.
public static class Engine {
	public static (string name, Action build)[] scenes;
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<(float time, MonoBehaviour behaviour, string methodName)> invokes = new();
	internal static float time;
	internal static int levelToLoad = -1;

	public static void Frame() {
		time += 1 / 60f;
		if (levelToLoad >= 0) {
			objects.RemoveAll(o => !o.kept);
			Application.loadedLevel = levelToLoad;
			Application.loadedLevelName = scenes[levelToLoad].name;
			levelToLoad = -1;
			scenes[Application.loadedLevel].build();
		}
		foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			if (!behaviour.started) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
		foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			if (behaviour.enabled)
				Call(behaviour, "Update");
		foreach (var due in invokes.FindAll(i => i.time <= time)) {
			invokes.Remove(due);
			if (objects.Contains(due.behaviour.gameObject))
				Call(due.behaviour, due.methodName);
		}
		objects.RemoveAll(o => o.destroyed);
		Input.keyUp = KeyCode.None;
	}

	internal static void Call(Component component, string methodName) {
		component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
	}
}
