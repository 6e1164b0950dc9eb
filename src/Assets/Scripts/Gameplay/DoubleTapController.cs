using UnityEngine;

public class DoubleTapController : MonoBehaviour
{
    public GameplayController gameController;
    public tk2dUIItem uiItem;
    
    private GameObject doubleTapArea;
    /// <summary>
    /// -1 means no pending first tap. Time.time is at least 0, so the gap is at least 1 and the
    /// first tap never counts as a double.
    /// </summary>
    private float doubleClickStart = -1;
    
    void Awake()
    {
        doubleTapArea = GameObject.Find("DoubleTapArea");
        // The collider stays off until setDoubleTapAreaActive enables it.
        doubleTapArea.GetComponent<BoxCollider>().enabled = false;
    }
    
    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
    }
    
    public void doubleTapped()
    {
        // Rebets only if cash covers the last bet total; an equal amount is enough.
        if (gameController.rebetController.lastBetModel.lastBetTotalCashAmount <= gameController.cashController.playerCurrentCashAmount)
        {
            gameController.lastBet();
        }
    }

    public void tapped()
    {
        Debug.Log("Screen Taped");

		//sound
		gameController.soundController.playKnock();

        // if the last button press was less than 0.25 seconds ago 
        if (Time.time - doubleClickStart < 0.25f)
        {
            // yup, it was! so call the double click code  
            
            doubleTapped();  
            
            // and set the last click time back to -1 
            doubleClickStart = -1f;  
            
        } else
        {
            // otherwise, it was too long ago, so just set the last click time. 
            doubleClickStart = Time.time;
        }
    }

    public void setDoubleTapAreaActive(bool setActive)
    {
        doubleTapArea.GetComponent<BoxCollider>().enabled = setActive;
    }
}
