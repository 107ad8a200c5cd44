/*
 * Runs the main menu. On start it asks an object named AdsController to show a banner. Escape
 * opens the quit menu and hides the other panels. The public methods flip Animator bools to slide
 * between the main menu and level select, or open external store and social pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStarter : MonoBehaviour {

public GameObject quitMenu;
public GameObject[] otherPanels;


void Start(){
	GameObject.Find("AdsController").SendMessage("ShowAdmobBanner", SendMessageOptions.DontRequireReceiver);
}

void Update(){
	if(Input.GetKeyDown(KeyCode.Escape))
	{
		quitMenu.SetActive(true);
		foreach (GameObject g in otherPanels) {
			g.SetActive(false);
		}
	}
}


public void Play(){
	
	// This hides the main menu and brings in level select from the right. LevelLocker.BackBtn sets
	// these same two bools back.
	GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("ShowMenu", false);
	GameObject.Find("LevelSelect").GetComponent<Animator>().SetBool("ShowLevelsFromRight", true);
}

public void More(){

Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Publisher");

}

public void Fb(){
Application.OpenURL("https://www.facebook.com/samplepublisher");

}

public void Tw(){
	
Application.OpenURL("https://twitter.com/samplepublisher");	
}

public void QuitYES(){

// Both quit answers reload the active scene, which returns its objects to their initial state.
SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	Application.Quit();
}
public void QuitNO(){

quitMenu.SetActive(false);
	SceneManager.LoadScene(SceneManager.GetActiveScene().name);
}

public void Rate(){

Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.BountyKillerCrimeCity");

}

public void Game_1_Link(){

Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.CommandoTerroristShootout");

}

public void Game_2_Link(){

Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.Modren.Ultimae.Sniper");

}


}
