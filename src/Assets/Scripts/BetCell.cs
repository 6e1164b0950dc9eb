/*
 * Board cell that holds its bet type, payout multiplier and betted state, and shows or hides its
 * sprite by scaling it. Awake caches the sprite and finds the BetBoardController by object name.
 */
using UnityEngine;

public class BetCell : MonoBehaviour
{
	// Attributes 
	//------------------------------------------------------------------------------------	
	private tk2dSprite cellSprite;
	public bool isBetted;
	public BetType cellBetType;
	public int winMultiplayer;
	
	protected BetBoardController controller;
	
	public GameObject addedCounter;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Awake() 
	{
		this.cellSprite = this.gameObject.GetComponent<tk2dSprite>();
		this.controller = GameObject.Find("BetBoardController").GetComponent<BetBoardController>();
	}
	
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}
	
	public void selectCell()
	{
		// The null check lets cells without a tk2dSprite be selected harmlessly. Scale one shows
		// the sprite and scale zero hides it.
		if(this.cellSprite != null)
		{
			cellSprite.scale = Vector3.one;
		}
	}
	
	public void unselectCell()
	{
		if(this.cellSprite != null)
		{
			cellSprite.scale = Vector3.zero;
		}
	}
}
