/*
 * Abstract base for achievement checks: each subclass holds an AchievementsController reference
 * and implements checking, alert queuing and restoring saved unlocks.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Achievement : Object
{
	public AchievementsController controller;

	public abstract void checkAchievement(bool playerWon,List<BetType> winningTypeArray,int cashWon);
	public abstract void showAchievementAlert(string text);
	public abstract void checkUnlockedAchievements();

}
