/*
 * Runs achievement checks after a round and passes the collected names to the text controller for
 * on-screen notification. The four achievement objects are created in Awake but only added to
 * achievementsArray in Start, so a check made before Start finds an empty list. Names gathered in
 * achievementsToShow stay until endedShowingAchievementText replaces the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementsController : MonoBehaviour
{
    public GameplayController gameController;
    public AchievmentsTextController textController;
    public AchievementsViewController viewController;    
    
    public List<Achievement> achievementsArray;
    public List<string> achievementsToShow;
    public int achievementsToShowCounter = 0;

    WinningStreakAchievement winningStrick;
	BettingTypeAchievement bettingType;
	WinningAmountAchievement winningAmount;
	RebetAchievement	rebet;
	
    void Awake()
    {
        achievementsArray = new List<Achievement>();

		winningStrick = new WinningStreakAchievement();
		bettingType = new BettingTypeAchievement();
		winningAmount = new WinningAmountAchievement();
		rebet = new RebetAchievement();

    	gameController = GameObject.Find("GameplayController").GetComponent<GameplayController>();
    }
    
    // Use this for initialization
    void Start()
    {
    	achievementsArray.Add(winningStrick);
    	achievementsArray.Add(bettingType);
    	achievementsArray.Add(winningAmount);
    	achievementsArray.Add(rebet);
    }

    /// <summary>
    /// Resets the counter the text controller later reads as its pause length, lets every
    /// achievement evaluate the round, then hands on the names; an empty list still activates the
    /// text container.
    /// </summary>
    public void checkIfAchievementUnlocked(bool playerWon, List<BetType> winningType, int cashWon)
    {
        achievementsToShowCounter = 0;
    	
    	foreach (var ach in achievementsArray)
    	{
    		ach.checkAchievement(playerWon, winningType, cashWon);
    	}
        
        textController.showAchievement(achievementsToShow);
    }

    public void showAchievementsText(List<string> achivementsToUnlock)
    {
        foreach (var ach in achivementsToUnlock)
        {
            achievementsToShow.Add(ach);
        }
    }

    public void endedShowingAchievementText()
    {
        achievementsToShow = new List<string>();
        // A zero-distance MoveBy acts only as a 0.35-second timer whose completion calls
        // enableTouchInputOnBettingState on the gameplay controller's object.
        iTween.MoveBy(gameObject, iTween.Hash("amount", Vector3.zero, "time", 0.35f, "oncomplete", "enableTouchInputOnBettingState", "oncompletetarget", gameController.gameObject));
    }
    
    
    public void unlockAchievement(string achievementName)
    {
        viewController.unlockAchievement(achievementName);
    }
    
}
