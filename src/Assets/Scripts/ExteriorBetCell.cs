/*
 * A bet cell standing for a group of other cells. selectBettedCells selects each listed cell, and
 * betExterialBet also sets isBetted on each one before selecting it. An empty bettedCells list
 * does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExteriorBetCell : BetCell
{
	// Attributes 
	//------------------------------------------------------------------------------------
	public List<GameObject> bettedCells;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	public void selectBettedCells()
	{
		foreach(GameObject cell in this.bettedCells)
		{
			cell.GetComponent<BetCell>().selectCell();
		}
	}
	
	public void betExterialBet()
	{
		foreach(GameObject cell in this.bettedCells)
		{
			cell.GetComponent<BetCell>().isBetted = true;
			cell.GetComponent<BetCell>().selectCell();
		}
	}
}
