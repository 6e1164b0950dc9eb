/*
 * Drives the store menu for the time bonus purchases. It adds five buttons to the base menu's
 * animation list and moves them off-screen at once. When the navigation controller opens this menu
 * it calls EnableStore, which opens the store and dims the buttons of tiers already bought before
 * the shared show animation runs. The purchase and restore handlers pass the request to the in-app
 * controller. Back closes the store and sets the navigation state to Main before hiding, so the
 * main menu is shown next.
 */
using UnityEngine;
using System.Collections;

public class MenuAddTimeController : MenuController
{
    public GameObject fivePercentButton;
    public GameObject tenPercentButton;
    public GameObject twentyFivePercentButton;
    public GameObject restoreButton;
    public GameObject backButton;
    
    /// <summary>
    /// Rebuilt on every UpdateStoreButtons call; holds the buttons to dim.
    /// </summary>
    public ArrayList productsButtonsArrayList;
    
    public float buttonsAlpha = 0.3f;

	void Start () {
        base.Start();
        
        // Order matters: HideButtons and ShowButtons give earlier entries longer moves, so the
        // back button, added last, moves the shortest distance.
        buttonsArrayList.Add(fivePercentButton);
        buttonsArrayList.Add(tenPercentButton);
        buttonsArrayList.Add(twentyFivePercentButton);
        buttonsArrayList.Add(restoreButton);
        buttonsArrayList.Add(backButton);
        
        HideButtonsOnStart();
        
        // Created after the base list setup; UpdateStoreButtons clears it before refilling it.
        productsButtonsArrayList = new ArrayList();
	}
	
	void Update () {
	}
    
    public void EnableStore()
    {
        inAppController.openStore();
        // Runs right after the store opens and before ShowButtons, so purchased tiers are already
        // dimmed when they slide in.
        UpdateStoreButtons();
    }
    
    public void UpdateStoreButtons()
    {
        // Buying a tier also dims every cheaper tier: with 10% bought, the 5% and 10% buttons are
        // listed. A button can be listed more than once; each pass sets the same alpha, so repeats
        // change nothing.
        productsButtonsArrayList.Clear();
        if (inAppController.timePercentagePurchased(5))
        {
            productsButtonsArrayList.Add(fivePercentButton);
        }
        if (inAppController.timePercentagePurchased(10))
        {
            productsButtonsArrayList.Add(fivePercentButton);
            productsButtonsArrayList.Add(tenPercentButton);
        }
        if (inAppController.timePercentagePurchased(25))
        {
            productsButtonsArrayList.Add(fivePercentButton);
            productsButtonsArrayList.Add(tenPercentButton);
            productsButtonsArrayList.Add(twentyFivePercentButton);
        }
        
        foreach (GameObject button in productsButtonsArrayList)
        {
            tk2dUIItem uiItem = button.GetComponent<tk2dUIItem>(); 
            // Turning off the UI item and the up/down component keeps the button from reacting to
            // presses or swapping states.
            uiItem.enabled = false;
            
            tk2dUIUpDownButton upDownButton = button.GetComponent<tk2dUIUpDownButton>(); 
            upDownButton.enabled = false;
            
            tk2dSprite upState = upDownButton.upStateGO.GetComponent<tk2dSprite>();
            Color color = upState.color;
            // Only alpha changes; the sprite keeps its tint.
            color.a = buttonsAlpha;
            upState.color = color;
            
            tk2dTextMesh[] texts = upDownButton.upStateGO.GetComponentsInChildren<tk2dTextMesh>();
            foreach (tk2dTextMesh text in texts)
            {
                Color tcolor = text.color;
                tcolor.a = buttonsAlpha;
                text.color = tcolor; 
                // Commit applies the new colour to the text mesh.
                text.Commit();
            }
        }
    }
    
    void FivePercentPressed()
    {
        inAppController.buyTimePercentage(5);
    
        Debug.Log("FivePercentPressed");
    }

    void TenPercentPressed()
    {
        inAppController.buyTimePercentage(10);
    
        Debug.Log("TenPercentPressed");
    }
    
    void TwentyFivePercentPressed()
    {
        inAppController.buyTimePercentage(25);
    
        Debug.Log("TwentyFivePercentPressed");
    }
    
    void RestorePressed()
    {
        inAppController.restorePurchases();
    
        Debug.Log("RestorePressed");
    }
    
    void BackPressed()
    {
        Debug.Log("BackPressed");
        
        inAppController.closeStore();
        // The state is set before HideButtons because the hide path calls the navigation
        // controller, which shows the menu for the current state.
        menuNavigationController.menuState = MenuNavigationController.MenuState.Main;
        HideButtons();
    }
}
