/*
 * Ranking duration menu: each duration button sets the navigation state to the rankings table and
 * tells the table controller which duration to list, then hides. Back returns to Main. The table
 * controller is reached through the navigation controller's reference.
 */
using UnityEngine;

public class MenuRankingsController : MenuController
{
    public GameObject threeMinButton;
    public GameObject fiveMinButton;
    public GameObject tenMinButton;
    public GameObject backButton;
    
    void Start () {
        base.Start();
        
        buttonsArrayList.Add(threeMinButton);
        buttonsArrayList.Add(fiveMinButton);
        buttonsArrayList.Add(tenMinButton);
        buttonsArrayList.Add(backButton);
        
        // Buttons start hidden and appear only when navigation selects Rankings.
        HideButtonsOnStart();
    }

    void Update () {
	}

    void ThreeMinPressed()
    {
        Debug.Log("ThreeMinPressed");
        
        // Both the state and the table's duration are set before HideButtons, since hiding at once
        // triggers the table's ShowButtons.
        menuNavigationController.menuState = MenuNavigationController.MenuState.RankingsTable;
        menuNavigationController.menuRankingsTableController.SetRankingTimeState(MenuRankingsTableController.RankingTimeState.Three);
        HideButtons();
    }
    
    void FiveMinPressed()
    {
        menuNavigationController.menuState = MenuNavigationController.MenuState.RankingsTable;
        menuNavigationController.menuRankingsTableController.SetRankingTimeState(MenuRankingsTableController.RankingTimeState.Five);
        
        Debug.Log("FiveMinPressed");
        HideButtons();
    }
    
    void TenMinPressed()
    {
        menuNavigationController.menuState = MenuNavigationController.MenuState.RankingsTable;
        menuNavigationController.menuRankingsTableController.SetRankingTimeState(MenuRankingsTableController.RankingTimeState.Ten);
        
        Debug.Log("TenMinPressed");
        HideButtons();
    }
    
    void BackPressed()
    {
        Debug.Log("BackPressed");
        
        menuNavigationController.menuState = MenuNavigationController.MenuState.Main;
        HideButtons();
    }
}
