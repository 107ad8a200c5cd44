/*
 * Locks the level buttons of the shown map using a count read once from PlayerPrefs. MapSelector
 * shows one map container and runs the lock pass for that map. LoadLevel stores the chosen level
 * and slides in weapon select. Locking only disables buttons; nothing here re-enables them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLocker : MonoBehaviour {

public Sprite lockImg;
public GameObject[] levelsContainer = new GameObject[3];//for level 1, 2 ,, etc.
public Button[] maps = new Button[3];

public Button[] Level_1_btns = new Button[12];
public Button[] Level_2_btns = new Button[12];
public Button[] Level_3_btns = new Button[12];


public GameObject loading;
public GameObject Music_Player;

/// <summary>
/// Start overwrites this value. GetInt returns 0 for a missing key, and with 0 or 1 every button
/// from index 1 up gets locked.
/// </summary>
int levelsAvailable = 1;

void Start () {

		levelsAvailable =  PlayerPrefs.GetInt("LevelsAvailable");

		LockUnlockLevels(1);

}

void Update () {
	
}


void LockUnlockLevels(int levelsOfMap){

	if(levelsOfMap.Equals(1))
        {
		// Starts at 1, so the first level of each map is never locked. Button i locks when i >=
		// levelsAvailable: with levelsAvailable 3, indices 0 to 2 stay open and 3 to 11 lock.
		for (int i = 1; i < Level_1_btns.Length; i++) {

			if(i >= levelsAvailable)
			{

			Level_1_btns[i].interactable = false;
			Level_1_btns[i].image.sprite = lockImg;
			// Only map 1 hides the button label. Maps 2 and 3 just disable the button and swap its
			// sprite.
			Level_1_btns[i].GetComponentInChildren <Text>().enabled = false;

			}
		}
	}
	else if(levelsOfMap.Equals(2))
        {
		for (int i = 1; i < Level_2_btns.Length; i++) {

			if(i >= levelsAvailable)
			{

				Level_2_btns[i].interactable = false;
				Level_2_btns[i].image.sprite = lockImg;
			}
		}
	}
	else if(levelsOfMap.Equals(3))
        {
		for (int i = 1; i < Level_3_btns.Length; i++) {

			if(i >= levelsAvailable)
			{

				Level_3_btns[i].interactable = false;
				Level_3_btns[i].image.sprite = lockImg;
			}
		}
	}
}

public void LoadLevel(int val){

		// The choice is persisted under CurrentLevel before the weapon menu appears.
		PlayerPrefs.SetInt("CurrentLevel", val);
		GameObject.Find("AdsController").SendMessage("AdmobInterShow", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("WeaponSelect").GetComponent<Animator>().SetBool("ShowWeapon", true);
		// WeaponSelector.BackBtn sets ShowLevelsFromLeft back to true.
		GameObject.Find("LevelSelect").GetComponent<Animator>().SetBool("ShowLevelsFromLeft", false);
}

public void MapSelector(int val){

	// val is 1-based. MapSelector(2) shows levelsContainer[1], hides the rest and locks
	// Level_2_btns. If val is outside 1..Length, every container is hidden and no locking runs.
	for (int i = 0; i < levelsContainer.Length; i++) {
		if(i.Equals(val-1)){
			
			levelsContainer[i].SetActive(true);
			LockUnlockLevels(val);

		}
		else
			levelsContainer[i].SetActive(false);
	}
}

public void BackBtn(){

		GameObject.Find("LevelSelect").GetComponent<Animator>().SetBool("ShowLevelsFromRight", false);
		GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("ShowMenu", true);

}

}
