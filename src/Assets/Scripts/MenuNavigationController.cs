/*
 * Holds the current menu state and, once a menu has started its hide, shows the buttons of the
 * menu that state names. Menus write menuState first and then call HideButtons, which reaches
 * showNewButtons.
 */
using UnityEngine;

public class MenuNavigationController : MonoBehaviour
{
    public enum MenuState
    {
        /// <summary>
        /// Numbering starts at 1, so the field's zero default matches no case and shows nothing
        /// until Start sets Main.
        /// </summary>
        Main = 1,
        AddTime,
        Rankings,
        RankingsTable,
        NewGame
    }
    
    public MenuState menuState;
    
    public MenuMainController menuMainController;
    public MenuNewGameController menuNewGameController;
    public MenuAddTimeController menuAddTimeController;
    public MenuRankingsController menuRankingsController;
    public MenuRankingsTableController menuRankingsTableController;
    
    void Start ()
    {
        menuState = MenuState.Main;
    }
    
    public void showNewButtons()
    {
        switch (menuState)
        {
            case MenuState.Main:
                menuMainController.ShowButtons();
                break;
            case MenuState.NewGame:
                menuNewGameController.ShowButtons();
                break;
            case MenuState.AddTime:
                // The store is opened and its buttons dimmed before they slide in.
                menuAddTimeController.EnableStore();
                menuAddTimeController.ShowButtons();
                break;
            case MenuState.Rankings:
                menuRankingsController.ShowButtons();
                break;
            case MenuState.RankingsTable:
                menuRankingsTableController.ShowButtons();
                break;
            default:
                break;
        }
    }

	void Update ()
	{
	}
}
