// Stand-in of the Unity engine, only what is called. It is the screen too: it prints each change a player sees.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public enum KeyCode { None, Escape }
public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Application {
	public static event Action quitting;
	public static void OpenURL(string url) => Debug.Log("Opening URL " + url);
	public static void Quit(){ Debug.Log("Application quits"); quitting?.Invoke(); }
}

public static class Input {
	// The key the host presses for one frame.
	public static KeyCode pressed;
	public static bool GetKeyDown(KeyCode key) => key == pressed;
}

public static class PlayerPrefs {
	const string path = "PlayerPrefs.txt";
	static Dictionary<string, int> prefs = File.Exists(path)
		? File.ReadAllLines(path).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1]))
		: new();

	public static int GetInt(string key) => prefs.GetValueOrDefault(key);
	public static void SetInt(string key, int value){ prefs[key] = value; Save(); }
	public static void DeleteAll(){ prefs.Clear(); Save(); }
	static void Save() => File.WriteAllLines(path, prefs.Select(p => p.Key + " " + p.Value));
}

public class Sprite { public string name; }

public class GameObject {
	// The objects of the loaded scene.
	internal static List<GameObject> loaded = new();

	public string name;
	public bool activeSelf = true;
	public Transform transform;
	List<Component> components = new();

	public GameObject(string name){
		this.name = name;
		transform = AddComponent<Transform>();
		loaded.Add(this);
	}

	public static GameObject Find(string name) => loaded.Find(g => g.name == name && g.activeSelf);

	public void SetActive(bool value){ activeSelf = value; Debug.Log(name + " active: " + value); }

	public T AddComponent<T>() where T : Component, new(){
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

	public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

	/// <summary>
	/// This stub delivers messages to inactive objects too, while Unity sends none to an object
	/// switched off by SetActive.
	/// </summary>
	public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver){
		bool received = false;
		foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>()){
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null){
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
				received = true;
			}
		}
		if(!received && options == SendMessageOptions.RequireReceiver){
			Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
	}
}

public class Component {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;

	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

	public T GetComponentInChildren<T>() where T : Component
		=> GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

	protected void Show(string what, object value) => Debug.Log(gameObject.name + " " + what + ": " + value);
}

public class Transform : Component {
	internal List<Transform> children = new();

	/// <summary>
	/// This stub only appends to the new parent's children and never detaches from an old parent,
	/// unlike Unity, which moves the transform.
	/// </summary>
	public void SetParent(Transform parent) => parent.children.Add(this);

	public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
}

public class Behaviour : Component {
	public bool enabled { get; set { field = value; Show("enabled", value); } } = true;
}

public class MonoBehaviour : Behaviour {}

public class Animator : Behaviour {
	Dictionary<string, bool> bools = new();

	public bool GetBool(string name) => bools.GetValueOrDefault(name);
	public void SetBool(string name, bool value){ bools[name] = value; Show(name, value); }
}
}

namespace UnityEngine.UI {

public class Text : Behaviour {
	public string text { get; set { field = value; Show("text", value); } }
}

public class Image : Behaviour {
	public Sprite sprite { get; set { field = value; Show("sprite", value.name); } }
}

public class Button : Behaviour {
	public bool interactable { get; set { field = value; Show("interactable", value); } } = true;
	public Image image => GetComponent<Image>();
}
}

namespace UnityEngine.SceneManagement {

public struct Scene { public string name; }

public static class SceneManager {
	static Scene active;

	// The host builds the new scene here.
	public static event Action<Scene> sceneLoaded;

	public static Scene GetActiveScene() => active;

	/// <summary>
	/// This stub loads at once and raises sceneLoaded with just the scene, unlike Unity, which
	/// finishes the load on the next frame and also passes a LoadSceneMode.
	/// </summary>
	public static void LoadScene(string sceneName){
		Debug.Log("Loading scene " + sceneName);
		active.name = sceneName;
		GameObject.loaded.Clear();
		sceneLoaded?.Invoke(active);
	}

	public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
}
}
