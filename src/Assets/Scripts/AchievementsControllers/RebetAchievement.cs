/*
 * Awards a single achievement when the player wins a round in which the rebet controller reports
 * rebetUsed. It finds the controller by name and restores its flag from PlayerPrefs on
 * construction. After each check it passes any newly queued alert text to the controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class RebetAchievement : Achievement
{
	// Attributes
	//------------------------------------------------------------------------------------
	
	public List<string> achievementsToUnlock;
	private bool rebetUnlocked;
	
	// Constructor
	//------------------------------------------------------------------------------------
	
	public RebetAchievement()
	{
		this.controller = GameObject.Find("AchievementsController").GetComponent<AchievementsController>();
		this.checkUnlockedAchievements();
	}
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	public override void checkAchievement(bool playerWon,List<BetType> betTypeArray,int cashWon)
	{
		this.achievementsToUnlock = new List<string>();
		// All three must hold: a win, rebet used this round (read through
		// controller.gameController.rebetController), and not already unlocked.
		if(playerWon == true && this.controller.gameController.rebetController.rebetUsed == true && this.rebetUnlocked == false)
		{
				this.rebetUnlocked = true;						
				this.showAchievementAlert(LanguageController.TranslateString("Mimic"));
				this.controller.unlockAchievement("Mimic");
				PlayerPrefs.SetInt("rebetUnlocked" , 1);			
		}
		this.controller.showAchievementsText(achievementsToUnlock);
	}
	
	public override void showAchievementAlert(string text)
	{
		// Only queues the text; unlike the betting-type and streak achievements it leaves
		// achievementsToShowCounter unchanged.
		this.achievementsToUnlock.Add(text);
	}
	
	public override void checkUnlockedAchievements()
	{
		if(PlayerPrefs.GetInt("rebetUnlocked") == 1)
		{
			this.rebetUnlocked = true;
			this.controller.unlockAchievement("Mimic");
		}
	}
}
