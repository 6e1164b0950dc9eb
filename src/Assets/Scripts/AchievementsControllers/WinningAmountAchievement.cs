/*
 * Awards three one-time achievements for a single round's winnings reaching 2000, 10000 and
 * 100000. The thresholds are checked independently, so one large win can unlock several at once.
 * Flags are restored from PlayerPrefs in the constructor and written back as each is earned. The
 * queued alert texts go to the controller in one call per check.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinningAmountAchievement : Achievement
{
	// Attributes
	//------------------------------------------------------------------------------------
	
	public List<string> achievementsToUnlock;
	private bool unlocked2000;
	private bool unlocked10000;
	private bool unlocked100000;
	
	
	// Constructor
	//------------------------------------------------------------------------------------
	
	public WinningAmountAchievement()
	{
		this.controller = GameObject.Find("AchievementsController").GetComponent<AchievementsController>();
		this.checkUnlockedAchievements();
	}
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	public override void checkAchievement(bool playerWon,List<BetType> betTypeArray,int cashWon)
	{
		this.achievementsToUnlock = new List<string>();
		// Example: a cashWon of 15000 with nothing unlocked passes the first two checks and queues
		// alerts for 2000 and 10000. A later win of 15000 queues none.
		if(cashWon>=2000 && this.unlocked2000 == false)
		{
			this.unlocked2000 = true;						
			// The amount and dollar sign are appended after translation, so only the word itself
			// goes through LanguageController.
			this.showAchievementAlert(LanguageController.TranslateString("Win") + " 2000" + " $");
			this.controller.unlockAchievement("Win2000");
			PlayerPrefs.SetInt("unlocked2000" , 1);			
		}
		if(cashWon>=10000 && this.unlocked10000 == false)
		{
			this.unlocked10000 = true;	
			this.showAchievementAlert(LanguageController.TranslateString("Win") +" 10000"+ " $");
			this.controller.unlockAchievement("Win10000");
			PlayerPrefs.SetInt("unlocked10000" , 1);				
		}
		if(cashWon>=100000 && this.unlocked100000 == false)
		{
			this.unlocked100000 = true;	
			this.showAchievementAlert(LanguageController.TranslateString("Win") + " 100000" + " $");				
			this.controller.unlockAchievement("Win100000");
			PlayerPrefs.SetInt("unlocked100000" , 1);				
		}
		this.controller.showAchievementsText(achievementsToUnlock);
	}
	
	public override void showAchievementAlert(string text)
	{
		// Queues the text without changing the controller's achievementsToShowCounter.
		this.achievementsToUnlock.Add(text);
	}
	
	public override void checkUnlockedAchievements()
	{
		// A missing key reads as 0, leaving the flag false.
		if(PlayerPrefs.GetInt("unlocked2000") == 1)
		{
			this.unlocked2000 = true;
			this.controller.unlockAchievement("Win2000");
		}
		if(PlayerPrefs.GetInt("unlocked10000") == 1)
		{
			this.unlocked10000 = true;
			this.controller.unlockAchievement("Win10000");
		}	
		if(PlayerPrefs.GetInt("unlocked100000") == 1)
		{
			this.unlocked100000 = true;	
			this.controller.unlockAchievement("Win100000");
		}	
	}
}
