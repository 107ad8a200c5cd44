/*
 * Weapon selection and purchase screen. Ownership is kept in PlayerPrefs as Weapon_N_Available,
 * where N is 1-based and matches Weapons[N-1] and WeaponsPrice[N-1]. Clicking an owned weapon
 * saves WeaponNum and loads Map_1 asynchronously. Clicking an unowned one buys it if Cash allows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WeaponSelector: MonoBehaviour {

public GameObject loading;
	public GameObject[] Weapons;
	public int[] WeaponsPrice;
	public Button Back;
	public Text Message,Cash;

	void Start () {
	
		Cash.text = "Cash: "+PlayerPrefs.GetInt("Cash").ToString();
		// This runs before CheckWeaponsAvailable, so the first weapon counts as owned and its Buy
		// child is hidden on every start.
		PlayerPrefs.SetInt("Weapon_1_Available", 1);
		CheckWeaponsAvailable();



	}

	void CheckWeaponsAvailable(){
		for(int i=1;i<=Weapons.Length;i++){
			if(PlayerPrefs.GetInt("Weapon_"+i+"_Available").Equals(1)){
			Weapons[i-1].transform.FindChild("Buy").gameObject.SetActive(false);
		}
	}
	}

	public void HideWeaponMenu(){
	Message.enabled = false;
	GameObject.Find("WeaponSelect").GetComponent<Animator>().SetBool("ShowWeapon", false);
	}

	public void SelectedWeapon(int WeaponNum){

	Debug.Log("Num: "+WeaponNum);

	if(PlayerPrefs.GetInt("Weapon_"+WeaponNum+"_Available").Equals(1) )
	{
		LoadGameWithWeapon(WeaponNum);
	}
	else
	{
	// With Cash 500 and price 800, only the message shows. With Cash 1000, Cash becomes 200, the
	// flag is set and Buy hides. Loading still needs another click.
	if(PlayerPrefs.GetInt("Cash") < WeaponsPrice[(WeaponNum-1)])
	{
			Message.enabled = true;
			Message.text = "Not Enough Cash";
	}
	else{
		
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")- WeaponsPrice[(WeaponNum-1)] );
			PlayerPrefs.SetInt("Weapon_"+WeaponNum+"_Available",1);
			Weapons[WeaponNum-1].transform.FindChild("Buy").gameObject.SetActive(false);
			Cash.text = "Cash: "+PlayerPrefs.GetInt("Cash").ToString();
			Message.enabled = true;
			Message.text = "Purchased";
		}
	}
}

public void LoadGameWithWeapon(int WeaponNum){

	Message.enabled = false;
	// This blocks Back and every weapon button so nothing else can be picked while the scene
	// loads.
	DeactivateAll ();

	PlayerPrefs.SetInt("WeaponNum", WeaponNum);
	loading.SetActive(true);
	// The scene is always Map_1, whatever CurrentLevel holds.
	SceneManager.LoadSceneAsync("Map_1");
}

public void DeactivateAll(){
	
	Back.interactable = false;
	for(int i=1;i<=Weapons.Length;i++){
		// Each weapon's button is the child that has the same name as its parent object.
		Weapons[i-1].transform.FindChild(Weapons[i-1].name).GetComponent<Button>().interactable = false;
	}
}

public void BackBtn(){
	GameObject.Find("LevelSelect").GetComponent<Animator>().SetBool("ShowLevelsFromLeft", true);
	GameObject.Find("WeaponSelect").GetComponent<Animator>().SetBool("ShowWeapon", false);
}


}
