/*
 * Posts the player's e-mail address with the stored user id and app id 2. It notifies
 * alertMailController only when the server replies exactly OK.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ServerMailController : ServerController 
{
	// Attributes
	//------------------------------------------------------------------------------------

	public AlertMailController alertMailController;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}
	
	public void SendEmailAddress(string mailAddress)
	{
		string resource = "http://scores.example/index.php/ajax/Common/User/receive_user_mail";

		WWWForm form = new WWWForm();
        form.AddField("mail", mailAddress);
		// If no user id is stored, an empty string is sent in its place.
		form.AddField("userId", GetUniqueIdentifier());	
		form.AddField("app_id", 2);
		
        WWW www = new WWW(resource, form);
        StartCoroutine(WaitForInfoResponse(www));	
	}
	
	IEnumerator WaitForInfoResponse(WWW www)
	{
        yield return www;
		    
        if (www.error == null)
        {
			string response = www.text;

			// Any other reply is ignored and only transport errors are logged, so the alert
			// controller is not told of a failure.
			if(response.Equals("OK"))
			{
				this.alertMailController.MailRegisteredOnServer();
			}
        } 
		else
		{
            Debug.Log("WWW Error: "+ www.error);
        }				
    } 
}
