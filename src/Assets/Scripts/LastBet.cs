/*
 * Records the chips and cells of a bet, with their total cash, so the bet can be placed again.
 * updateLastBetData appends without clearing, so flushData must run first to keep a single bet.
 * The chip and cell lists stay parallel by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class LastBet : MonoBehaviour 
{
	// Attributes
	//------------------------------------------------------------------------------------
	
	private GameplayController gameplayController;
	public List<string> lastBettedChips;
	public List<string> lastBettedCells;
	public int lastBetTotalCashAmount;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Start() 
	{
		this.gameplayController = GameObject.Find("GameplayController").GetComponent<GameplayController>();
		this.lastBettedCells = new List<string>();
		this.lastBettedChips = new List<string>();
		this.lastBetTotalCashAmount = 0;
	}
	
	public void updateLastBetData()
	{
		foreach(GameObject chipObject in this.gameplayController.chipController.bettedChipsArray)
		{
			DraggableChip draggableChip = chipObject.GetComponent<DraggableChip>();	
			string chipName = chipObject.name;
			string cloneSuffix = "(Clone)";			
			// Strips the "(Clone)" suffix from the chip name, so "Chip(Clone)" becomes "Chip".
			// Every betted chip name must contain the suffix, since IndexOf gives -1 otherwise and
			// Remove throws.
			string trimmedName = chipName.Remove(chipName.IndexOf(cloneSuffix), cloneSuffix.Length);
			this.lastBettedChips.Add(trimmedName);
			this.lastBettedCells.Add(draggableChip.bettedCell.name);
			this.lastBetTotalCashAmount += draggableChip.cashAmount;
		}	
	}
	
	public void flushData()
	{
		this.lastBettedCells = new List<string>();
		this.lastBettedChips = new List<string>();
		this.lastBetTotalCashAmount = 0;
	}
}
