/*
 * Scores the drawn cell against every betted chip. A chip on an exterior cell wins if any cell it
 * covers has the drawn name; other chips win if their own cell has that name. Each win adds the
 * chip amount times the cell's winMultiplayer and records the cell's bet type, so a 10 chip with
 * multiplier 2 adds 20.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultController : MonoBehaviour {

	public ChipsController chipController;

	public int deltaCashWon;

	public List<BetType> winningCellsTypeArray;

	public bool	playerHasWon;

	void Awake(){
		winningCellsTypeArray = new List<BetType>();
	}

	void Start () {
	}

	public void checkIfPlayerWon(string drawnCell){
		// Fresh results each call, so the achievement check sees only this round.
		winningCellsTypeArray = new List<BetType>();
		deltaCashWon=0;
		playerHasWon = false;
		foreach (GameObject currentChip in chipController.bettedChipsArray) {
			DraggableChip chip = currentChip.GetComponent<DraggableChip>();
			if(currentChip.GetComponent<DraggableChip>().bettedCell.GetComponent<ExteriorBetCell>()){
				foreach(GameObject betedCell in chip.bettedCell.GetComponent<ExteriorBetCell>().bettedCells){
					if(betedCell.name == drawnCell){
						deltaCashWon+= chip.cashAmount *chip.bettedCell.GetComponent<ExteriorBetCell>().winMultiplayer;
						winningCellsTypeArray.Add(chip.bettedCell.GetComponent<ExteriorBetCell>().cellBetType);
						playerHasWon = true;
					}
				}
			}else if(chip.bettedCell.name == drawnCell){
				deltaCashWon+= chip.cashAmount *chip.bettedCell.GetComponent<BetCell>().winMultiplayer;
				winningCellsTypeArray.Add(chip.bettedCell.GetComponent<BetCell>().cellBetType);
				playerHasWon = true;
			}
		}
	}
	

}
