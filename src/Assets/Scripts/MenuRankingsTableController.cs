/*
 * Fills a fixed table of text-mesh rows with a ranking list. SetRankingTimeState blanks the table,
 * then asks ServerRankingListController for the Top list of that game length. CreateEntriesList
 * turns each entry dictionary it is given into a RankingEntry. It then writes position, name and
 * score into the rows in order, and blanks every row past the end of the list.
 */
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
        // Runs MenuController's own set-up before this menu adds its two buttons and hides them.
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
            // Each element must be a Dictionary<string, object> with userId, userName, score and
            // position. A wrong element type or a missing key throws before any row is written.
            // Score and position pass through Convert.ToInt32, so a parser's long 1500 or double
            // 1500.0 both give 1500.
            foreach (Dictionary<string, object> entry in entries)
            {
                entriesList.Add(new RankingEntry((string)entry["userId"], (string)entry["userName"],
                                                 System.Convert.ToInt32(entry["score"]), System.Convert.ToInt32(entry["position"])));
            }
        }
        
        // The row count comes from positionMeshes, so nameMeshes and scoreMeshes must be at least
        // as long. With 10 rows and 3 entries, rows 0 to 2 show those entries, and rows 3 to 9 are
        // set to empty text.
        for (int i = 0; i < positionMeshes.Length; i++)
        {
            RankingEntry rankingEntry = i < entriesList.Count ? entriesList[i] : null;
            SetRowText(positionMeshes[i], rankingEntry == null ? string.Empty : rankingEntry.position + ".");
            SetRowText(nameMeshes[i], rankingEntry == null ? string.Empty : rankingEntry.userName);
            SetRowText(scoreMeshes[i], rankingEntry == null ? string.Empty : rankingEntry.score.ToString());
        }
    }
    
    private void SetRowText(tk2dTextMesh mesh, string text)
    {
        mesh.text = text;
        // A tk2dTextMesh shows new text only after Commit rebuilds its mesh.
        mesh.Commit();
    }
    
    void BackPressed()
    {
        Debug.Log("BackPressed");
        
        menuNavigationController.menuState = MenuNavigationController.MenuState.Rankings;
        HideButtons();
    }
}
