/*
 * Posts a score with the stored user id, the time state as gameType, and app id 2. Nothing is sent
 * when no user id is stored, and the reply is only logged.
 */
using UnityEngine;
using System.Collections;

public class ServerSendScoreController : ServerController
{ 
	// Implementation
	//------------------------------------------------------------------------------------		
	
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}
	
	public void SendScore(MenuRankingsTableController.RankingTimeState timeState, int score)
	{
		string userId = GetUniqueIdentifier();
		if(userId != string.Empty)
		{
			string resource = "http://scores.example/index.php/ajax/Common/Score/addScore";

			WWWForm form = new WWWForm();
			form.AddField("userId", userId);
			// The enum is sent as its integer, the same form of gameType used when downloading
			// rankings.
			form.AddField("gameType", ((int)timeState).ToString());
			form.AddField("score", score);		
			form.AddField("app_id", 2);
	        WWW www = new WWW(resource, form);
	        StartCoroutine(WaitForInfoResponse(www));	  
		}
	}
	
	IEnumerator WaitForInfoResponse(WWW www)
	{
        yield return www;
		    
        if (www.error == null)
        {
			Debug.Log("score saved on the server");
        } 
		else
		{
            Debug.Log("WWW Error: "+ www.error);
        }				
    } 
}
