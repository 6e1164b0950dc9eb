/*
 * Replays the previous round's bet. lastBetModel holds parallel lists of chip names and cell
 * names. For each pair, lastBet finds the chip template under "Chips" by name and the cell by
 * searching a fixed list of container objects, then has the chip controller create the chip there.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RebetController : MonoBehaviour {

	GameplayController	gameplayController;

	public LastBet		lastBetModel;

	List<String>	betsCellsContainers;

	public bool		rebetUsed=false;

	void Awake(){
		gameplayController = GameObject.Find("GameplayController").GetComponent<GameplayController>();
		betsCellsContainers = new List<string>();
	}

	// Use this for initialization
	void Start () {
		betsCellsContainers.Add("ColumnBets");
		betsCellsContainers.Add("CornerBets");
		betsCellsContainers.Add("ExteriorBets");
		betsCellsContainers.Add("SixLineBets");
		betsCellsContainers.Add("SplitBets" );
		betsCellsContainers.Add("StraightUp");
		betsCellsContainers.Add("ZeroBets");
	}

	public void lastBet(){
		GameObject placedChip = null;
		GameObject targetCell = null;
		// Both lists are read by the same index, so lastBettedCells must be at least as long as
		// lastBettedChips.
		for(int i=0;i<gameplayController.rebetController.lastBetModel.lastBettedChips.Count;i++){
			String chipName = lastBetModel.lastBettedChips[i];
			String cellName = lastBetModel.lastBettedCells[i];
			GameObject chipsBoard = GameObject.Find("Chips");
			placedChip = null;
			for(int j=0;j<chipsBoard.transform.childCount;j++){
				// Repeats the same name lookup for each child; placedChip stays null if no child
				// has that name.
				if(chipsBoard.transform.FindChild(chipName)){
					placedChip = chipsBoard.transform.FindChild(chipName).gameObject;
				}
			}
			targetCell = getLastBettedCell(cellName);
			gameplayController.chipController.instantiateNewChipForLastBet (placedChip, targetCell);
		}
		rebetUsed = true;
	}

	/// <summary>
	/// Containers are searched in the order added in Start, and the first one with a child of that
	/// name wins. An empty container is skipped, and null is returned if nothing matches.
	/// </summary>
	GameObject getLastBettedCell(string cellName){
		foreach (String currentCellContainer in betsCellsContainers) {
			GameObject currentCell = GameObject.Find(currentCellContainer);
			for(int j=0;j<GameObject.Find(currentCellContainer).transform.childCount;j++){
				if(currentCell.transform.FindChild(cellName)){
					return currentCell.transform.FindChild(cellName).gameObject;
				}
			}
		}
		return null;
	}

	public void resetRebetData(){
		lastBetModel.flushData ();
	}

	public void updateRebetData(){
			lastBetModel.updateLastBetData ();
	} 
}
