using UnityEngine;

public class AlertMailController : AlertController
{
    public ServerMailController serverMailController;
    public tk2dUITextInput mailTextInput;
    
    void Start()
    {
        HideAlertOnStart();
    }

    //methods connected to specific buttons

    void CancelPressed()
    {
        Debug.Log("cancelPressed");
        DismissAlertWithFadeOut(true);
    }
    
    void OkPressed()
    {
        serverMailController.SendEmailAddress(mailTextInput.Text);
    }

    //called by ServerMailController when the server took the address
    public void MailRegisteredOnServer()
    {
        DismissAlertWithFadeOut(true);
    }
}
