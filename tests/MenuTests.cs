/*
 * Drives the menu through Example.Run as the console loop does and checks what the stubs print.
 * Each test reloads the Menu scene, runs commands split on '|', and expects given lines to appear
 * consecutively in the captured console output; theory cases may also name one preference and the
 * value it must hold afterwards.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests stay in one class.
public class MenuTests {

	System.IO.StringWriter output = new();

	/// <summary>
	/// xUnit makes an instance per test, so each starts with no preferences and its own capture.
	/// </summary>
	public MenuTests(){
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	// Loads the menu as the program does, runs the commands, finds the lines printed in a row.
	void Shows(string commands, string lines){
		Example.LoadMenu();
		foreach(string command in commands.Split('|', StringSplitOptions.RemoveEmptyEntries)){
			Example.Run(command);
		}
		// Each '|' becomes a line break and one more is appended, so the expected lines must
		// follow one another with the last one ended.
		Assert.Contains(lines.Replace("|", Environment.NewLine) + Environment.NewLine, output.ToString());
	}

	[Theory]
	[InlineData("", "AdsController: banner asked for|Level_1_2 interactable: False|Level_1_2 sprite: Lock|Level_1_2_Label enabled: False")]
	[InlineData("Escape", "QuitMenu active: True|MainMenu active: False|LevelSelect active: False|WeaponSelect active: False")]
	[InlineData("Escape|MainMenu QuitNO", "QuitMenu active: False|Loading scene Menu")]
	[InlineData("MainMenu QuitYES", "Buy active: False|Application quits")]
	[InlineData("MainMenu Play", "MainMenu ShowMenu: False|LevelSelect ShowLevelsFromRight: True")]
	[InlineData("LevelSelect MapSelector 2", "Levels_2 active: True|Level_2_2 interactable: False|Level_2_2 sprite: Lock|Level_2_3 interactable: False")]
	[InlineData("LevelSelect MapSelector 4", "Levels_1 active: False|Levels_2 active: False|Levels_3 active: False")]
	[InlineData("LevelSelect LoadLevel 3", "AdsController: interstitial asked for|WeaponSelect ShowWeapon: True|LevelSelect ShowLevelsFromLeft: False", "CurrentLevel", 3)]
	[InlineData("LevelSelect BackBtn", "LevelSelect ShowLevelsFromRight: False|MainMenu ShowMenu: True")]
	[InlineData("WeaponSelect SelectedWeapon 1", "Message enabled: False|Back interactable: False|Weapon_1 interactable: False|Weapon_2 interactable: False|Weapon_3 interactable: False|Loading active: True|Loading scene Map_1", "WeaponNum", 1)]
	[InlineData("WeaponSelect HideWeaponMenu|WeaponSelect BackBtn", "Message enabled: False|WeaponSelect ShowWeapon: False|LevelSelect ShowLevelsFromLeft: True|WeaponSelect ShowWeapon: False")]
	public void CommandShowsItsChanges(string commands, string lines, string savedKey = "", int saved = 0){
		Shows(commands, lines);
		Assert.Equal(saved, PlayerPrefs.GetInt(savedKey));
	}

	[Fact]
	public void LinksOpenSixPages(){
		Shows("MainMenu More|MainMenu Fb|MainMenu Tw|MainMenu Rate|MainMenu Game_1_Link|MainMenu Game_2_Link", "");
		// Six openings cut the output into seven pieces, the text before the first plus one from
		// each URL, and seven distinct pieces mean none repeats.
		Assert.Equal(7, output.ToString().Split("Opening URL https://").Distinct().Count());
	}

	[Fact]
	public void OpeningLocksMap1FromLevelsAvailable(){
		// Set before Shows so the Start run by LoadMenu reads it.
		PlayerPrefs.SetInt("LevelsAvailable", 3);
		Shows("", "AdsController: banner asked for|Level_1_4 interactable: False|Level_1_4 sprite: Lock|Level_1_4_Label enabled: False");
	}

	[Fact]
	public void ShopOpeningShowsCashAndOwnedWeapons(){
		PlayerPrefs.SetInt("Cash", 250);
		PlayerPrefs.SetInt("Weapon_3_Available", 1);
		// Two Buy objects go inactive, for Weapon_1, stored as owned during loading, and Weapon_3;
		// GameObject.Find returns only active objects, so it still finds Weapon_2's.
		Shows("", "Cash text: Cash: 250|Buy active: False|Buy active: False");
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_1_Available"));
		Assert.NotNull(GameObject.Find("Buy"));
	}

	[Fact]
	public void BuyingNeedsCashUpToThePriceAndStartsNoGame(){
		// Weapon 2 costs 300 in Build, so 299 is refused and leaves cash untouched while 300 buys
		// it down to 0.
		PlayerPrefs.SetInt("Cash", 299);
		Shows("WeaponSelect SelectedWeapon 2", "Message enabled: True|Message text: Not Enough Cash");
		Assert.Equal(299, PlayerPrefs.GetInt("Cash"));
		PlayerPrefs.SetInt("Cash", 300);
		Shows("WeaponSelect SelectedWeapon 2", "Num: 2|Buy active: False|Cash text: Cash: 0|Message enabled: True|Message text: Purchased");
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_2_Available"));
		Assert.DoesNotContain("Map_1", output.ToString());
	}
}
