/*
 * Time selection menu: each duration button works out the game length, stores it on the shared
 * GameInfo object and loads the gameplay scene by build index 1. Back returns to Main.
 */
using UnityEngine;

public class MenuNewGameController : MenuController
{
    public GameObject threeMinButton;
    public GameObject fiveMinButton;
    public GameObject tenMinButton;
    public GameObject backButton;
    
    public GameInfo gameInfo;
    
    void Start () {
        base.Start();
        
        buttonsArrayList.Add(threeMinButton);
        buttonsArrayList.Add(fiveMinButton);
        buttonsArrayList.Add(tenMinButton);
        buttonsArrayList.Add(backButton);
        
        // Buttons start hidden and appear only when navigation selects NewGame.
        HideButtonsOnStart();
    }

    void Update () {
	}

    void LoadGameplayWithTime(int time)
    {
        int timeInSeconds = time * 60;
        // Only the largest purchased bonus applies, checked from 25 down. For 5 minutes, 300 s
        // becomes 375 with 25%, 330 with 10% and 315 with 5%; the cast drops fractions.
        if (inAppController.timePercentagePurchased(25))
        {
            timeInSeconds += (int)(timeInSeconds * 0.25);
        }
        else if (inAppController.timePercentagePurchased(10))
        {
            timeInSeconds += (int)(timeInSeconds * 0.1);
        }
        else if (inAppController.timePercentagePurchased(5))
        {
            timeInSeconds += (int)(timeInSeconds * 0.05);
        }
        
        // Minutes are kept for the ranking bucket and the time-out text, and seconds for the
        // countdown in TimerController, which both find this object by the name GameInfo.
        gameInfo.gameTimeInMinutes = time;
        gameInfo.gameTimeInSeconds = timeInSeconds;    
        Application.LoadLevel(1);
    }

    void ThreeMinPressed()
    {
        Debug.Log("ThreeMinPressed");

        LoadGameplayWithTime(3);
    }
    
    void FiveMinPressed()
    {
        Debug.Log("FiveMinPressed");

        LoadGameplayWithTime(5);
    }
    
    void TenMinPressed()
    {
        Debug.Log("TenMinPressed");

        LoadGameplayWithTime(10);
    }
    
    void BackPressed()
    {
        Debug.Log("BackPressed");

        menuNavigationController.menuState = MenuNavigationController.MenuState.Main;
        HideButtons();
    }
}
