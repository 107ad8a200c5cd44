// Does the engine's part: builds the menu scene, calls Start, passes input lines on as clicks and keys.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Example {

	/// <summary>
	/// The static constructor runs before Main or a test first touches Example, so Build is
	/// subscribed before the first LoadScene and every later load of Menu rebuilds the objects.
	/// </summary>
	static Example() => SceneManager.sceneLoaded += Build;

	static void Main(){
		// Application.Quit raises quitting, so a quit request ends the process instead of leaving
		// the loop waiting for input.
		Application.quitting += () => Environment.Exit(0);
		LoadMenu();
		string line;
		while((line = Console.ReadLine()) != null){
			Run(line);
		}
	}

	public static void LoadMenu() => SceneManager.LoadScene("Menu");

	public static void Run(string line){
		// An empty or all-blank line gives no words, so words[0] throws inside the try and only
		// its message is logged.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// A click reaches its script even on a hidden panel.
			GameObject target = GameObject.loaded.Find(g => g.name == words[0]);
			// Escape is a key, not an object: it is held for one frame while every loaded object's
			// Update runs, then reset so later Update calls see no key.
			if(words[0] == "Escape"){
				Input.pressed = KeyCode.Escape;
				CallAll("Update");
				Input.pressed = KeyCode.None;
			}
			else if(target == null){
				Debug.Log("No object " + words[0]);
			}
			else {
				// A third word must parse as an int or FormatException is logged; "LevelSelect
				// MapSelector 2" passes 2 to the named method.
				target.SendMessage(words[1], words.Length > 2 ? int.Parse(words[2]) : null);
			}
		}
		catch(Exception e){
			// MethodInfo.Invoke wraps a script's exception in TargetInvocationException, so the
			// inner one carries the script's message.
			Debug.Log((e.InnerException ?? e).Message); // as the engine logs it
		}
	}

	static void CallAll(string method){
		foreach(GameObject g in GameObject.loaded){
			g.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	static void Build(Scene scene){
		if(scene.name != "Menu"){
			Debug.Log("Scene " + scene.name + " is not here");
			return;
		}
		GameObject mainMenu = Panel("MainMenu"), levelSelect = Panel("LevelSelect"), weaponSelect = Panel("WeaponSelect");
		new GameObject("AdsController").AddComponent<AdsController>();

		GameStarter starter = mainMenu.AddComponent<GameStarter>();
		starter.quitMenu = new GameObject("QuitMenu");
		starter.quitMenu.SetActive(false);
		starter.otherPanels = new[] { mainMenu, levelSelect, weaponSelect };

		LevelLocker locker = levelSelect.AddComponent<LevelLocker>();
		locker.lockImg = new Sprite { name = "Lock" };
		Button[][] maps = { locker.Level_1_btns, locker.Level_2_btns, locker.Level_3_btns };
		for(int m = 0; m < 3; m++){
			// Names count from one, so m = 1, i = 1 gives Levels_2 and Level_2_2; the loops need
			// LevelLocker's button arrays to hold 12 and levelsContainer to hold 3.
			GameObject container = locker.levelsContainer[m] = Make("Levels_" + (m + 1), levelSelect);
			for(int i = 0; i < 12; i++){
				GameObject button = Make("Level_" + (m + 1) + "_" + (i + 1), container);
				button.AddComponent<Image>();
				maps[m][i] = button.AddComponent<Button>();
				Make(button.name + "_Label", button).AddComponent<Text>();
			}
			container.SetActive(m == 0);
		}

		WeaponSelector shop = weaponSelect.AddComponent<WeaponSelector>();
		shop.WeaponsPrice = new[] { 0, 300, 600 };
		shop.Weapons = new GameObject[3];
		for(int w = 0; w < 3; w++){
			GameObject weapon = shop.Weapons[w] = Make("Weapon_" + (w + 1), weaponSelect);
			Make("Buy", weapon);
			// The button child shares its weapon's name, but Run finds the parent first because it
			// was created first, so a command sent to Weapon_1 reaches the parent.
			Make(weapon.name, weapon).AddComponent<Button>();
		}
		shop.Back = Make("Back", weaponSelect).AddComponent<Button>();
		shop.Message = Make("Message", weaponSelect).AddComponent<Text>();
		shop.Message.enabled = false;
		shop.Cash = Make("Cash", weaponSelect).AddComponent<Text>();
		shop.loading = Make("Loading", weaponSelect);
		shop.loading.SetActive(false);
		// Start runs only once every object exists, so each script finds all the references set
		// above.
		CallAll("Start");
	}

	static GameObject Panel(string name) => new GameObject(name).AddComponent<Animator>().gameObject;

	static GameObject Make(string name, GameObject parent){
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform);
		return g;
	}
}
