using UnityEngine;

public class AlertTextController : AlertController
{
    
    
    // Use this for initialization
    void Start()
    {
        HideAlertOnStart();
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    //methods connected to specific buttons

    void CancelPressed()
    {
        Debug.Log("cancelPressed");
        DismissAlertWithFadeOut(true);
    }
    
    void OkPressed()
    {
        DismissAlertWithFadeOut(false);
        // The dimmer is not faded out because the mail alert opens next without a fade-in.
        mailAlertController.ShowAlertWithFadeIn(false);
    }
}
