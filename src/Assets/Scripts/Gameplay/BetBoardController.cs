/*
 * Keeps the list of every bet cell on the board and forwards selection and betting changes to each
 * cell's BetCell component. Awake gathers the children of seven named groups, Start clears their
 * highlight, and resetBetCells returns all cells to unbetted and unselected.
 */
using UnityEngine;
using System.Collections.Generic;

public class BetBoardController : MonoBehaviour
{
    public List<GameObject> betCellsArray;
    
    void Awake()
    {
        setBetCellArray("StraightUp");
        setBetCellArray("ExteriorBets");
        setBetCellArray("ColumnBets");
        setBetCellArray("SplitBets");
        setBetCellArray("CornerBets");
        setBetCellArray("SixLineBets");
        setBetCellArray("ZeroBets");
    }
    
    // Use this for initialization
    void Start()
    {
        hideAllBetCells();
    }
    
    /// <summary>
    /// GameObject.Find runs on every pass and a missing group throws; cells are appended in group
    /// order, which is the order name matches are tried in ChipsController.
    /// </summary>
    private void setBetCellArray(string ObjectName)
    {
        for (int i = 0; i < GameObject.Find(ObjectName).transform.childCount; i++)
        {
            betCellsArray.Add(
                GameObject.Find(ObjectName).transform.GetChild(i).gameObject);
        }
    }
    
    private void hideAllBetCells()
    {
        foreach (var cell in betCellsArray)
        {
            cell.GetComponent<BetCell>().unselectCell();
        }
    }
    
    public void setBetCellSelected(GameObject cell)
    {
        cell.GetComponent<BetCell>().selectCell();
        if (cell.GetComponent<ExteriorBetCell>())
        {
            cell.GetComponent<ExteriorBetCell>().selectBettedCells();
        }
    }
    
    /// <summary>
    /// Betted cells stay highlighted, so a chip dragged elsewhere does not clear cells that already
    /// hold a bet.
    /// </summary>
    public void setBetCellUnselected(GameObject cell)
    {
        if (!cell.GetComponent<BetCell>().isBetted)
        {
            cell.GetComponent<BetCell>().unselectCell();
        }
    }
    
    public void setBetCellBetted(GameObject cell)
    {
        // Exterior cells also mark the cells they cover through betExterialBet.
        cell.GetComponent<BetCell>().isBetted = true;
        if (cell.GetComponent<ExteriorBetCell>())
        {
            cell.GetComponent<ExteriorBetCell>().betExterialBet();
        }
    }
    
    public void resetBetCells()
    {
        foreach (var cell in betCellsArray)
        {
            // The flag is cleared first so later setBetCellUnselected calls are no longer blocked
            // for this cell.
            cell.GetComponent<BetCell>().isBetted = false;
            cell.GetComponent<BetCell>().unselectCell();
        }
    }
}
