using UnityEngine;
using System.Collections.Generic;

public class MenuRankingsTableController : MenuController
{
    //sent to the server as gameType: the game's minutes
    public enum RankingTimeState
    {
        Three = 3,
        Five = 5,
        Ten = 10
    }
    
    //sent to the server as rank
    public enum RankingTypeState
    {
        Top
    }
    
    public ServerRankingListController serverRankingListController;
    public GameObject backButton;
    public GameObject table;
    
    //the table's rows
    public tk2dTextMesh[] positionMeshes;
    public tk2dTextMesh[] nameMeshes;
    public tk2dTextMesh[] scoreMeshes;
    
    public RankingTimeState rankingTimeState;
    public List<RankingEntry> entriesList;
    
    void Start () {
        base.Start();
        
        buttonsArrayList.Add(table);
        buttonsArrayList.Add(backButton);
        
        HideButtonsOnStart();
    }
    
    public void SetRankingTimeState(RankingTimeState timeState)
    {
        rankingTimeState = timeState;
        
        //no rows of another list while this one downloads
        CreateEntriesList(null);
        serverRankingListController.DownloadRankingList(timeState, RankingTypeState.Top);
    }
    
    public void CreateEntriesList(List<object> entries)
    {
        entriesList = new List<RankingEntry>();
        
        if (entries != null)
        {
            foreach (object entryObject in entries)
            {
                Dictionary<string, object> entry = entryObject as Dictionary<string, object>;
                if (entry != null)
                {
                    entriesList.Add(new RankingEntry(System.Convert.ToString(entry["userId"]),
                                                     System.Convert.ToString(entry["userName"]),
                                                     System.Convert.ToInt32(entry["score"]),
                                                     System.Convert.ToInt32(entry["position"])));
                }
            }
        }
        
        int rowsCount = (int)Mathf.Max(positionMeshes.Length, Mathf.Max(nameMeshes.Length, scoreMeshes.Length));
        for (int i = 0; i < rowsCount; i++)
        {
            if (i < entriesList.Count)
            {
                RankingEntry rankingEntry = entriesList[i];
                SetRowText(positionMeshes, i, rankingEntry.position.ToString() + ".");
                SetRowText(nameMeshes, i, rankingEntry.userName);
                SetRowText(scoreMeshes, i, rankingEntry.score.ToString());
            }
            else
            {
                SetRowText(positionMeshes, i, string.Empty);
                SetRowText(nameMeshes, i, string.Empty);
                SetRowText(scoreMeshes, i, string.Empty);
            }
        }
    }
    
    private void SetRowText(tk2dTextMesh[] meshes, int row, string text)
    {
        if (row < meshes.Length)
        {
            meshes[row].text = text;
            meshes[row].Commit();
        }
    }
    
    void BackPressed()
    {
        Debug.Log("BackPressed");
        
        menuNavigationController.menuState = MenuNavigationController.MenuState.Rankings;
        HideButtons();
    }
}
