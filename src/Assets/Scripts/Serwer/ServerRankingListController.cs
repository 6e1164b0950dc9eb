/*
 * Requests the top ten scores for a chosen time range and ranking type. The parsed JSON entries go
 * to menuRankingsTableController to build the table.
 */
using UnityEngine;
using MiniJSON;
using System.Collections;
using System.Collections.Generic;

public class ServerRankingListController : ServerController 
{
	// Attributes
	//------------------------------------------------------------------------------------		
	
	public MenuRankingsTableController menuRankingsTableController;
	
	// Implementation
	//------------------------------------------------------------------------------------		
	
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}
	
	public void DownloadRankingList(MenuRankingsTableController.RankingTimeState timeState, MenuRankingsTableController.RankingTypeState typeState)
	{
		string resource = "http://scores.example/index.php/ajax/Common/Score/getHighScores";
		
		WWWForm form = new WWWForm();
		form.AddField("userId", string.Empty);
		// Both enum states are sent as their integer values, so a state with value 1 goes as "1".
		// userId is sent empty.
		form.AddField("gameType", ((int)timeState).ToString());
		form.AddField("positions", "10");
		form.AddField("rank", ((int)typeState).ToString());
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
			// MiniJSON returns a List<object> for a JSON array. Any other reply becomes null
			// through "as", and that null is passed on unchanged.
			List<object> entriesList = Json.Deserialize(response) as List<object>;
			menuRankingsTableController.CreateEntriesList(entriesList);
        } 
		else
		{
            Debug.Log("WWW Error: "+ www.error);
        }				
    } 
}
