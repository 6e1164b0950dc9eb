/*
 * Asks the server at Start whether winning mode is on and stores the answer in PlayerPrefs, where
 * WinningMode reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ServerWinningModeController : ServerController 
{
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Start() 
	{
		CheckWinningMode();			
	}
	
	void Update() 
	{
		
	}
	
	public void CheckWinningMode()
	{
		string resource = "http://scores.example/index.php/ajax/Common/Settings/checkWinningMode?app_id=2";			
		WWW www = new WWW(resource);
		StartCoroutine(WaitForInfoResponse(www));	
	}
	
	IEnumerator WaitForInfoResponse(WWW www)
	{
        yield return www;
		    
        if (www.error == null)
        {
			string response = www.text;

			// Only the exact reply YES enables it, and any other successful reply disables it. A
			// network error keeps the previously stored value.
			if(response.Equals("YES"))
			{
				PlayerPrefs.SetInt("winningMode",1);		
			}
			else
			{
				PlayerPrefs.SetInt("winningMode",0);		
			}
        } 
		else
		{
            Debug.Log("WWW Error: "+ www.error);
        }				
    } 
	
	public bool WinningMode()
	{
		// A missing key reads as 0, so winning mode stays off until the server has answered YES.
		if(PlayerPrefs.GetInt("winningMode") == 1)
		{
			return true;
		}
		else
		{
			return false;	
		}
	}
	
}
