/*
 * Manages the row of draggable chips and the chip copies placed on the bet board. A dropped chip
 * is tested by casting a ray along +Z from it and matching the hit collider's name against
 * BetBoardController's cell list; the matching cell is highlighted and betted, and the chip snaps
 * to it. Board chips are clones tracked in bettedChipsArray until removeBettedChipsFormScene
 * destroys them. The row has five visible slots for six chips, so showing the 1000 chip slides the
 * 1 chip off and shifts the rest one slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipsController : MonoBehaviour
{
    BetBoardController boardController;
    
    //chip objects
    public GameObject chip1;
    public GameObject chip5;
    public GameObject chip10;
    public GameObject chip25;
    public GameObject chip100;
    public GameObject chip1000;

    public List<GameObject> visibleChipsPositions;
    public List<GameObject> bettedChipsArray;    
    private List<GameObject> playerChipsArray;

    public bool chip1000Showed;

    [HideInInspector]
    public GameplayController gameplayController;
    
    /// <summary>
    /// Lists are created here, replacing any values set in the Inspector, before Start fills them.
    /// </summary>
    void Awake()
    {
        boardController = GameObject.Find("BetBoardController").GetComponent<BetBoardController>();
        gameplayController = GameObject.Find("GameplayController").GetComponent<GameplayController>();

        bettedChipsArray = new List<GameObject>();
        playerChipsArray = new List<GameObject>();
        visibleChipsPositions = new List<GameObject>();

        chip1000Showed = false;
    }
    
    // Use this for initialization
    void Start()
    {
        // Index order matters: checkPlayerCurrenCashAmount and the show/hide layouts address chips
        // by these positions.
        playerChipsArray.Add(chip1);   //index = 0
        playerChipsArray.Add(chip5);   //index = 1
        playerChipsArray.Add(chip10);  //index = 2
        playerChipsArray.Add(chip25);  //index = 3
        playerChipsArray.Add(chip100);  //index = 4
        playerChipsArray.Add(chip1000);  //index = 5
        
        visibleChipsPositions.Add(GameObject.Find("1st"));
        visibleChipsPositions.Add(GameObject.Find("2nd"));
        visibleChipsPositions.Add(GameObject.Find("3rd"));
        visibleChipsPositions.Add(GameObject.Find("4th"));
        visibleChipsPositions.Add(GameObject.Find("5th"));

        // The 1000 chip is offered only from 1001 cash upward, the same threshold used in
        // checkPlayerCurrenCashAmount.
        if (gameplayController.cashController.playerCurrentCashAmount >= 1001)
        {
            show1000chip();

        } else
        {
            hide1000Chip();
        }
    }
    
    #region Chips & Cells
    
    public void checkIfChipOnBetCell(Vector3 chipPosition)
    {
        // Matching is by name, so each bet cell's name must equal its collider object's name and
        // be unique.
        Ray ray = new Ray(chipPosition, Vector3.forward);
        RaycastHit hit;
        
        if (Physics.Raycast(ray, out hit))
        {
            foreach (var cell in boardController.betCellsArray)
            {
                
                if (cell.name == hit.collider.name)
                {
                    boardController.setBetCellSelected(cell);
                }
                else
                {
                    // Cells not hit go through setBetCellUnselected, which leaves betted cells
                    // highlighted.
                    boardController.setBetCellUnselected(cell);
                }
                
            }
        }
        else
        {
            foreach (var cell in boardController.betCellsArray)
            {
                boardController.setBetCellUnselected(cell);
            }
        }
    }
    
    public void checkIfChipCorrectPosition(GameObject chip)
    {
        Ray ray = new Ray(chip.transform.position, Vector3.forward);
        RaycastHit hit;
        
        if (Physics.Raycast(ray, out hit))
        {
            foreach (var cell in boardController.betCellsArray)
            {

                // Earlier non-matching cells set the flag to false, but the match overrides it and
                // the loop stops, so the result is true exactly when some cell matches the hit
                // name.
                if (cell.name == hit.collider.name)
                {
                    chip.GetComponent<DraggableChip>().setCorrectPosition(true);
                    
                    // Snaps the chip to the cell centre at a fixed depth of 2500.
                    chip.transform.position = new Vector3(cell.transform.position.x, cell.transform.position.y, 2500f);
                    boardController.setBetCellSelected(cell);
                    boardController.setBetCellBetted(cell);
                    chip.GetComponent<DraggableChip>().setBetCell(cell);
                    break;
                }
                else
                {
                    chip.GetComponent<DraggableChip>().setCorrectPosition(false);
                }
                   
                
            }
        }
        else
        {
            chip.GetComponent<DraggableChip>().setCorrectPosition(false);
        }
        
    }
    
    public void instantiateNewChip(GameObject chip)
    {
       
        GameObject g = (GameObject)GameObject.Instantiate(chip);
        // Stops any tween on the clone before its own shrink to 0.2 scale is started.
        iTween.Stop(g);
        g.transform.parent = GameObject.Find("BetBoardSprite").transform;
        // Adds the Chips group's position to the clone's copied position once it sits under the
        // board sprite.
        g.transform.position += GameObject.Find("Chips").transform.position;
        // Disabled colliders are not hit by Physics.Raycast, so board chips cannot block the ray
        // cast from a chip dropped over them.
        g.GetComponent<BoxCollider>().enabled = false;
        bettedChipsArray.Add(g);
        
        iTween.ScaleTo(g, new Vector3(.2f, .2f, 1), 0.3f);
    }

    public void instantiateNewChipForLastBet(GameObject chip, GameObject bettedCell)
    {
        GameObject g = (GameObject)GameObject.Instantiate(chip);
        iTween.Stop(g);
        g.GetComponent<DraggableChip>().isDropped = true;
        // Placed one unit toward −Z from the cell so the +Z ray in checkIfChipCorrectPosition
        // starts in front of the cell and hits it; that call then snaps the chip and marks the
        // cell betted.
        g.transform.position = bettedCell.transform.position - new Vector3(0, 0, 1);
        g.transform.parent = GameObject.Find("BetBoardSprite").transform;
        g.GetComponent<BoxCollider>().enabled = false;
         
        bettedChipsArray.Add(g);

        // Scale is set at once here rather than tweened as in instantiateNewChip.
        g.transform.localScale = new Vector3(0.2f, 0.2f, 1);

        checkIfChipCorrectPosition(g);
        // Reported with the extra true argument, unlike chipPlacedOnBetBoard.
        gameplayController.playerHasPlacedAChip(g.GetComponent<DraggableChip>(), true);
    }
    
    public void chipPlacedOnBetBoard(GameObject chip)
    {
        gameplayController.playerHasPlacedAChip(chip.GetComponent<DraggableChip>());
    }
    
    #endregion
    #region Player amount

    public void checkPlayerCurrenCashAmount(double playerCash)
    {
        // Each chip is hidden when cash is below its value, the 1000 chip below 1001; cash 30
        // hides the 100 and 1000 chips and keeps 1, 5, 10 and 25. Only the 1000 chip passes true
        // as the second argument.
        playerChipsArray[5].GetComponent<DraggableChip>().hideChip(playerCash < 1001, true);
        playerChipsArray[4].GetComponent<DraggableChip>().hideChip(playerCash < 100, false);
        playerChipsArray[3].GetComponent<DraggableChip>().hideChip(playerCash < 25, false);
        playerChipsArray[2].GetComponent<DraggableChip>().hideChip(playerCash < 10, false);
        playerChipsArray[1].GetComponent<DraggableChip>().hideChip(playerCash < 5, false);
        playerChipsArray[0].GetComponent<DraggableChip>().hideChip(playerCash < 1, false);
        
        // Zero-movement tween used as a 0.2-second delay before swipe input is enabled again.
        iTween.MoveBy(gameObject, iTween.Hash("amout", Vector3.zero, "time", 0.2f, "oncomplete", "enableSwipe", "oncompletetarget", gameObject));
    }

    void enableSwipe()
    {
        gameplayController.enableSwipe();
    }
    
    #endregion
    #region Last Bet
    
    public void removeBettedChipsFormScene()
    {
        foreach (var chip in bettedChipsArray)
        {
            Destroy(chip);
        }
        
        // The list still holds the destroyed objects during the loop; clearing it afterwards drops
        // every reference to them.
        bettedChipsArray.RemoveRange(0, bettedChipsArray.Count);
    }
    
    #endregion
    #region $1000 chip

    public void show1000chip()
    {
        // With the 1000 chip shown, the 1 chip slides 170 units left and chips 5, 10, 25, 100 and
        // 1000 take slots 1st to 5th.
        for (int i = 0; i < playerChipsArray.Count; i++)
        {
            if (i == 0)
            {
            	// MoveBy is relative, so repeated calls without hide1000Chip keep moving the 1
            	// chip; chip1000Showed records which layout was last applied.
            	iTween.MoveBy(playerChipsArray[i], new Vector3(-170, 0, 0), .15f);
            } else
            {
            	iTween.MoveTo(playerChipsArray[i], visibleChipsPositions[i - 1].transform.position, .15f);
            }
        }            
        
        chip1000Showed = true;
    }
    
    public void hide1000Chip()
    {
        for (int i = 0; i < playerChipsArray.Count; i++)
        {
            // Only index 5 lies past the five slots, so the 1000 chip slides 170 units right while
            // chips 1 to 100 return to slots 1st to 5th.
            if (i > visibleChipsPositions.Count - 1)
            {
            	iTween.MoveBy(playerChipsArray[i], new Vector3(170, 0, 0), .15f);
            } else
            {
            	iTween.MoveTo(playerChipsArray[i], visibleChipsPositions[i].transform.position, .15f);
            }
        }            

        chip1000Showed = false;
    }
    
    #endregion
}
