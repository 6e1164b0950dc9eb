/*
 * Main menu: it adds three buttons and, on each press, sets the next navigation state before
 * hiding, which leads on to that state's menu. Unlike the other menus it does not hide its buttons
 * at start, so they begin at their scene positions.
 */
using UnityEngine;

public class MenuMainController : MenuController
{
    public GameObject newGameButton;
    public GameObject addTimeButton;
    public GameObject rankingsButton;


    void Start () {
        base.Start();
        
        buttonsArrayList.Add(newGameButton);
        buttonsArrayList.Add(addTimeButton);
        buttonsArrayList.Add(rankingsButton);
}

    void Update () {
	}
    
    void NewGamePressed()
    {
        Debug.Log("NewGamePressed");
        
        menuNavigationController.menuState = MenuNavigationController.MenuState.NewGame;
        HideButtons();
    }
    
    void AddTimePressed()
    {
        Debug.Log("AddTimePressed");
        
        menuNavigationController.menuState = MenuNavigationController.MenuState.AddTime;
        HideButtons();
    }
    
    void RankingsPressed()
    {
        Debug.Log("RankingsPressed");
        
        menuNavigationController.menuState = MenuNavigationController.MenuState.Rankings;
        HideButtons();
    }
}
