/*
 * Awards one-time achievements for winning with straight-up, split, column and zero bets. The
 * constructor finds the AchievementsController by object name and restores earlier unlocks from
 * PlayerPrefs, so that object must already exist. After a round, checkAchievement walks the
 * winning bet types and unlocks each type not yet unlocked. For each one it queues a translated
 * alert text and persists a flag, then it hands all queued texts to the controller in one call.
 */
using UnityEngine;
using System.Collections.Generic;

public class BettingTypeAchievement : Achievement
{
	// Properties
	//------------------------------------------------------------------------------------
	
	private bool straightUpUnlocked;
	private bool splitBetUnlocked;
	private bool columnBetUnlocked;
	private bool zeroBetUnlocked;
	public List<string> achivementsToUnlock;
	
	// Constructor
	//------------------------------------------------------------------------------------
	
	public BettingTypeAchievement()
	{
		this.controller = GameObject.Find("AchievementsController").GetComponent<AchievementsController>();
		this.checkUnlockedAchievements();
	}
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	public override void checkAchievement(bool playerWon,List<BetType> betTypeArray,int cashWon)
	{
		// A fresh list per round, so only alerts from this call are passed on. The list is still
		// sent, empty, when nothing new unlocks.
		this.achivementsToUnlock = new List<string>();
		foreach(BetType betType in betTypeArray)
		{
			// Once a flag is set its branch is skipped. A type listed twice in one round, or won
			// again later, therefore queues only one alert.
			if(betType == BetType.straightUp && this.straightUpUnlocked == false)
			{
				this.straightUpUnlocked = true;
				this.showAchievementAlert(LanguageController.TranslateString("Win betting\n Straight"));	
				this.controller.unlockAchievement("Straight");
				PlayerPrefs.SetInt("straightUpUnlocked" , 1);	
			}
			else if(betType == BetType.splitBet && this.splitBetUnlocked == false)
			{
				this.splitBetUnlocked = true;
				this.showAchievementAlert(LanguageController.TranslateString("Win betting\n Spilit"));
				this.controller.unlockAchievement("Split");
				PlayerPrefs.SetInt("splitBetUnlocked" , 1);	
			}
			else if(betType == BetType.columnBet && this.columnBetUnlocked == false)
			{
				this.columnBetUnlocked = true;
				this.showAchievementAlert(LanguageController.TranslateString("Win betting\n Street"));
				this.controller.unlockAchievement("Street");
				PlayerPrefs.SetInt("columnBetUnlocked" , 1);	
			}
			else if(betType == BetType.zeroBet && this.zeroBetUnlocked == false)
			{
				this.zeroBetUnlocked = true;
				this.showAchievementAlert(LanguageController.TranslateString("From zero\n to hero"));	
				this.controller.unlockAchievement("ZeroToHero");
				PlayerPrefs.SetInt("zeroBetUnlocked" , 1);	
			}
		}
		this.controller.showAchievementsText(achivementsToUnlock);
	}
	
	public override void showAchievementAlert(string text)
	{
		this.achivementsToUnlock.Add(text);
		// Besides queuing the text, this counts one more pending alert on the controller.
		this.controller.achievementsToShowCounter++;
	}
	
	public override void checkUnlockedAchievements()
	{
		// GetInt returns 0 for a missing key, so only a stored 1 restores an unlock. Restoring
		// marks the entry on the controller but queues no alert.
		if(PlayerPrefs.GetInt("straightUpUnlocked") == 1)
		{
			this.straightUpUnlocked = true;
			this.controller.unlockAchievement("Straight");
		}
		if(PlayerPrefs.GetInt("splitBetUnlocked") == 1)
		{
			this.splitBetUnlocked = true;
			this.controller.unlockAchievement("Split");
		}	
		if(PlayerPrefs.GetInt("columnBetUnlocked") == 1)
		{
			this.columnBetUnlocked = true;
			this.controller.unlockAchievement("Street");
		}	
		if(PlayerPrefs.GetInt("zeroBetUnlocked") == 1)
		{
			this.zeroBetUnlocked = true;	
			this.controller.unlockAchievement("ZeroToHero");
		}	
	}	
}
