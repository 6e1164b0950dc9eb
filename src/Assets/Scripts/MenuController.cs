/*
 * Base behaviour for each menu screen. It keeps an ordered list of button objects, slides them and
 * a logo up or down with iTween, and fades their alpha through OnUpdateTween. Subclasses fill
 * buttonsArrayList after calling Start, set the next state on the navigation controller, then call
 * HideButtons. That hide at once asks the navigation controller to show the buttons for the new
 * state, so the two animations overlap. Purchased store tier buttons stay at a fixed dim alpha
 * whenever alpha is animated.
 */
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour
{
    public InAppController inAppController;
    
    /// <summary>
    /// Filled by subclasses; index order sets both travel distance and stagger.
    /// </summary>
    public ArrayList buttonsArrayList;
    
    public MenuNavigationController menuNavigationController;
    
    public GameObject logoGameObject;
    
    /// <summary>
    /// Unit step for vertical moves; each button travels a multiple of it that depends on its
    /// index.
    /// </summary>
    public float offset = 400;
    private float movingTime = 0.75f;
    private float movingDelay = 0.05f;

	protected void Start ()
    {
        buttonsArrayList = new ArrayList();
	}
	
	void Update () {
	}

    protected void HideButtons()
    {
        HideButtons(movingTime, movingDelay, true);
    }
    
    protected void HideButtonsOnStart()
    {
        // Zero time and delay put the buttons off-screen at once, and without chaining nothing
        // else is shown.
        HideButtons(0.0f, 0.0f, false);
    }
    
    protected void HideButtons(float time, float delay, bool showNewButtons)
    {
        // Hiding walks from the last button back. With 5 buttons and offset 400, button 4 drops
        // 400 with no delay and button 0 drops 2000 after 4 × 0.05 = 0.2 s, so the last button
        // leaves first.
        for (int i = buttonsArrayList.Count - 1; i >= 0; i--)
        {
            float positionDelta = buttonsArrayList.Count - i - 1;
            
            GameObject g = (GameObject)(buttonsArrayList[i]);
            iTween.MoveBy(g, iTween.Hash("y", -offset * (positionDelta + 1), "easeType", "easeInOutExpo", "time", time, "delay", delay * positionDelta));
        }
        
        int delta = buttonsArrayList.Count - 1;
        // The logo rises by one offset while the buttons fall, and it waits until the last-delayed
        // button has started.
        iTween.MoveBy(logoGameObject, iTween.Hash("y", offset, "easeType", "easeInOutExpo", "time", time, "delay", delay * delta));
        // Fades from 1 to 0; iTween calls OnUpdateTween on this object with each value. The delay
        // here is fixed at 0.
        iTween.ValueTo(logoGameObject, iTween.Hash("from", 1, "to", 0, "time", time, "delay", 0, "includeChildren", false, "easeType", "easeInOutExpo", "onUpdate", "OnUpdateTween", "onUpdateTarget", gameObject));
        
        // Called right after the tweens are queued, not when they finish, so the next menu starts
        // to appear while this one leaves.
        if(showNewButtons)
        {
            this.showNewButtons();
        }
    }
    
    public void ShowButtons()
    {
        ShowButtons(movingTime, movingDelay);
    }

    public void ShowButtons(float time, float delay)
    {
        // Showing reverses the hide moves: each index moves the same distance upward, but delays
        // grow with the index. Button 0 starts first at 0.05 s and, with 5 buttons, the last
        // starts at 0.25 s.
        for (int i = 0; i < buttonsArrayList.Count; i++)
        {
            float positionDelta = buttonsArrayList.Count - i - 1;
            
            GameObject g = (GameObject)(buttonsArrayList[i]);
            iTween.MoveBy(g, iTween.Hash("y", offset * (positionDelta + 1), "easeType", "easeInOutExpo", "time", time, "delay", delay * (i + 1)));
        }
        
        int delta = buttonsArrayList.Count - 1;
        iTween.MoveBy(logoGameObject, iTween.Hash("y", -offset, "easeType", "easeInOutExpo", "time", time, "delay", delay * delta));
        iTween.ValueTo(logoGameObject, iTween.Hash("from", 0, "to", 1, "time", time, "delay", 0, "includeChildren", false, "easeType", "easeInOutExpo", "onUpdate", "OnUpdateTween", "onUpdateTarget", gameObject));
    }

    private void showNewButtons()
    {
        menuNavigationController.showNewButtons();
    }
    
    protected void ShowDidComplete()
    {
    }
    
    protected void HideDidComplete()
    {
    }

    private bool isPurchasedButton(GameObject button)
    {
        // Matching is by exact GameObject name, so renaming these buttons in the scene stops them
        // from being held dim.
        bool one = button.name.Equals("5% button") && inAppController.timePercentagePurchased(5);
        bool two = button.name.Equals("10% button") && inAppController.timePercentagePurchased(10);
        bool three = button.name.Equals("25% button") && inAppController.timePercentagePurchased(25);
        return one || two || three;
    }
    
    //invoked by itween
    private void OnUpdateTween(float val)
    {
        ChangeAlphaColor(logoGameObject, val);
        for (int i = 0; i < buttonsArrayList.Count; i++)
        {
            GameObject g = (GameObject)(buttonsArrayList[i]);
            // Inactive buttons keep their alpha; the logo is always faded.
            if (g.activeSelf)
            {
                ChangeAlphaColor(g, val);
            }
        }
    } 
    
    private void ChangeAlphaColor(GameObject g, float val)
    {
        float disabledAlpha = 0.3f;
        // A purchased button forces 0.3 for itself and, through the recursive call, for its whole
        // child tree.
        if (isPurchasedButton(g))
        {
            val = disabledAlpha;
        }
        
        tk2dBaseSprite baseSprite = g.GetComponent<tk2dBaseSprite>();
        tk2dTextMesh textMesh = g.GetComponent<tk2dTextMesh>();
        if (baseSprite)
        {
            baseSprite.color = new Color(baseSprite.color.r, baseSprite.color.g, baseSprite.color.b, val); 
        }
        if (textMesh)
        {
            textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, val); 
            textMesh.Commit();
        }
        
        // Recursion visits every descendant, so sprites and texts nested anywhere under a button
        // fade together.
        foreach (Transform child in g.transform)
        {
            ChangeAlphaColor(child.gameObject, val);
        }
    }
}
