/*
 * Manages the player's identity. Start creates a GUID user id when none is stored, but only while
 * the device reports internet reachability, and it also asks pushManager for a device token.
 * Saving a user name stores it and posts the id and name to the server. That post is skipped while
 * no id exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ServerRegisterUserController : ServerController 
{
	// Attributes
	//------------------------------------------------------------------------------------
	
	public ECPNManager pushManager;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Start() 
	{
		if(!PlayerPrefs.HasKey("userId"))
		{
			this.CreateUserId();
		}
	}
	
	void Update() 
	{
		
	}
	
	
	public void SaveUserName(string userName)
	{ 
		PlayerPrefs.SetString("userName", userName);
		this.SendUserId();
	}
	
	public string GetUserName()
	{
		string userName = string.Empty;
		
		if(PlayerPrefs.HasKey("userName"))
		{
			userName = PlayerPrefs.GetString("userName");
		}
		else
		{
			// Reading a missing name also saves "anonymous" and sends it to the server.
			this.SaveUserName("anonymous");
			userName = "anonymous";
		}
		
		return userName;
	}
	
  	public void CreateUserId()
	{
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
		
			this.pushManager.RequestDeviceToken();
	        string userId = System.Guid.NewGuid().ToString();
			Debug.Log("unique id created: " + userId);
			PlayerPrefs.SetString("userId", userId);
		}
	}
	
	public void setUserIdKey()
	{
	}
    
	public void SendUserId()
	{
        string userName = PlayerPrefs.GetString("userName");
        string userId = GetUniqueIdentifier();
		// GetUniqueIdentifier yields an empty string until CreateUserId has succeeded, so nothing
		// is sent until an id exists.
		if(userId != string.Empty)
		{
			string resource = "http://scores.example/index.php/ajax/Common/User/addOrModifyUser";

			WWWForm form = new WWWForm();
	        form.AddField("userId", userId);
			form.AddField("userName", userName);	
			form.AddField("app_id", 2);
			
	        WWW www = new WWW(resource, form);
	        StartCoroutine(WaitForInfoResponse(www));	
	        Debug.Log("new userName: " + userName);
			}
	}
	
	IEnumerator WaitForInfoResponse(WWW www)
	{
        yield return www;
		    
        if (www.error == null)
        {
			string response = www.text;
			if(response.Equals("OK"))
			{
				Debug.Log("user registered!");
			}
        } 
		else
		{
            Debug.Log("WWW Error: "+ www.error);
        }				
    } 
}
