/*
 * Tracks consecutive round wins and awards one-time achievements at streaks of five and ten. Each
 * checkAchievement call first updates the in-memory streak counter, then tests it. The counter is
 * not saved, so a new instance starts at zero, while the unlock flags are restored from
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinningStreakAchievement : Achievement
{
	// Properties
	//------------------------------------------------------------------------------------
	
	private bool fiveWinStreakUnlocked;
	private bool tenWinStreakUnlocked;
	public List<string> achievementsToUnlock;
	private int winningStreakCounter;
	
	// Constructor
	//------------------------------------------------------------------------------------
	
	public WinningStreakAchievement()
	{
		this.controller = GameObject.Find("AchievementsController").GetComponent<AchievementsController>();
		this.checkUnlockedAchievements();
	}
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	public override void checkAchievement(bool playerWon,List<BetType> betTypeArray,int cashWon)
	{
		this.achievementsToUnlock = new List<string>();
		this.updateCounter(playerWon);
		// The test is exact equality, so each threshold is met once per streak. Five wins in a row
		// make the counter 5 here, and five more make it 10. A loss at any point resets it to 0.
		if(this.winningStreakCounter == 5 && this.fiveWinStreakUnlocked == false)
		{				
			this.fiveWinStreakUnlocked = true;						
			this.showAchievementAlert(LanguageController.TranslateString("Win five times\n in a row"));
			this.controller.unlockAchievement("Win5Times");
			PlayerPrefs.SetInt("fiveWinStreakUnlocked" , 1);				
		}
		else if(this.winningStreakCounter == 10 && this.tenWinStreakUnlocked == false)
		{			
				this.tenWinStreakUnlocked = true;			
				this.showAchievementAlert(LanguageController.TranslateString("Win ten times\n in a row"));
				this.controller.unlockAchievement("Win10Times");
				PlayerPrefs.SetInt("tenWinStreakUnlocked" , 1);			
		}
		this.controller.showAchievementsText(achievementsToUnlock);
	}
	
	public override void showAchievementAlert(string text)
	{	
		// Queues the text and counts one more pending alert on the controller.
		this.achievementsToUnlock.Add(text);
		this.controller.achievementsToShowCounter++;
	}

	
	private void updateCounter(bool playerWon)
	{
		// Any loss clears the whole streak.
		if(playerWon == true)
		{
			this.winningStreakCounter++;
		}	
		else
		{
			this.winningStreakCounter = 0;
		}
	}
	
	public override void checkUnlockedAchievements()
	{
		if(PlayerPrefs.GetInt("fiveWinStreakUnlocked") == 1)
		{
			this.fiveWinStreakUnlocked = true;
			this.controller.unlockAchievement("Win5Times");
		}
		if(PlayerPrefs.GetInt("tenWinStreakUnlocked") == 1)
		{
			this.tenWinStreakUnlocked = true;
			this.controller.unlockAchievement("Win10Times");
		}
	}	
}
