/*
 * Lets the player drag a tray chip onto the bet board, polling the first touch in Update. A touch
 * that begins on this chip's collider during betting picks it up. While the touch lasts, the chip
 * follows it and its position goes to ChipsController. On release, drop asks ChipsController
 * whether the spot is a valid bet, and ChipsController answers through setCorrectPosition and
 * setBetCell. On a valid drop a new chip is made and placed on the board, while this chip always
 * goes back to its tray spot.
 */
using UnityEngine;

public class DraggableChip : MonoBehaviour
{
	// Attributes 
	//------------------------------------------------------------------------------------
	public int cashAmount;
	public GameObject bettedCell;
	public bool isDropped;
	
	private bool isDragged;
	private bool isHidden;
	private bool isCorrectPosition;
	private Vector3 trayPosition;
	
	private ChipsController chipsController;
	private GameplayController gameplayController;
	private SoundsController soundsController;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Awake() 
	{
		this.chipsController = GameObject.Find("ChipsController").GetComponent<ChipsController>();
		this.gameplayController = GameObject.Find("GameplayController").GetComponent<GameplayController>();
		this.soundsController = GameObject.Find("SoundsController").GetComponent<SoundsController>();
	}
	
	void Update() 
	{
		// Chips already placed on the board and hidden tray chips take no touches at all.
		if(this.isDropped || this.isHidden)
		{
			return;
		}
		
		if(!this.isDragged)
		{
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && this.gameplayController.gameState == GameState.gameBettingState && this.touchBeganOnChip())
			{
				this.pickUp();
			}
		}
		else if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			// Only x and y follow the touch; z is kept, so the chip stays at its own depth.
			this.transform.position = new Vector3(touch.position.x, touch.position.y, this.transform.position.z);
			
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				this.drop();
			}
			else
			{
				this.chipsController.checkIfChipOnBetCell(this.transform.position);
			}
		}
		else
		{
			// The touch vanished without an Ended or Canceled phase; it is treated as a release,
			// so the chip is not left stuck to a touch that no longer exists.
			this.drop();
		}
	}
	
	private bool touchBeganOnChip()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
		RaycastHit hit;
		
		return Physics.Raycast(ray, out hit) && hit.collider.gameObject == this.gameObject;
	}
	
	private void pickUp()
	{
		this.isDragged = true;
		this.trayPosition = this.transform.position;
		//a chip still moving to its tray spot (show1000chip / hide1000Chip) goes on from here after the drop
		iTween.Pause(this.gameObject);
		this.soundsController.playChipForPickUp();
	}
	
	private void drop()
	{
		this.isDragged = false;
		// Cleared first, so a true left from an earlier drop, or a drop outside the betting state
		// (where no check runs), never places a chip.
		this.isCorrectPosition = false;
		
		if(this.gameplayController.gameState == GameState.gameBettingState)
		{
			//calls back setCorrectPosition and setBetCell
			this.chipsController.checkIfChipCorrectPosition(this.gameObject);
		}
		
		GameObject newChip = null;
		if(this.isCorrectPosition)
		{
			this.chipsController.instantiateNewChip(this.gameObject);
			// The last entry of bettedChipsArray is taken as the chip just made, so
			// instantiateNewChip must have appended it there.
			newChip = this.chipsController.bettedChipsArray[this.chipsController.bettedChipsArray.Count - 1];
			// The copy is a DraggableChip too; isDropped makes its Update ignore touches, so the
			// player cannot drag it off the board.
			newChip.GetComponent<DraggableChip>().isDropped = true;
			newChip.GetComponent<DraggableChip>().setBetCell(this.bettedCell);
		}
		
		this.transform.position = this.trayPosition;
		iTween.Resume(this.gameObject);
		
		BetBoardController boardController = this.gameplayController.boardController;
		// Every cell is unselected, whether or not a chip was placed.
		foreach(GameObject cell in boardController.betCellsArray)
		{
			boardController.setBetCellUnselected(cell);
		}
		
		if(newChip != null)
		{
			this.chipsController.chipPlacedOnBetBoard(newChip);
			this.soundsController.playChipForRelease();
		}
	}
	
	public void setCorrectPosition(bool correct)
	{
		this.isCorrectPosition = correct;
	}
	
	public void setBetCell(GameObject cell)
	{
		this.bettedCell = cell;
	}
	
	public void hideChip(bool hide, bool isThousandChip)
	{
		// The $1000 chip stays active when hidden; isHidden alone is what stops it from taking
		// touches.
		this.isHidden = hide;
		
		if(isThousandChip)
		{
			//the $1000 chip is moved out of the tray and back, with the others making room
			if(hide && this.chipsController.chip1000Showed)
			{
				this.chipsController.hide1000Chip();
			}
			else if(!hide && !this.chipsController.chip1000Showed)
			{
				this.chipsController.show1000chip();
			}
		}
		else
		{
			this.gameObject.SetActive(!hide);
		}
	}
}
