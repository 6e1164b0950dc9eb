/*
 * Runs one roulette spin: it picks the winning cell in advance, rotates the wheel sprite with
 * iTween, and moves the ball itself on each physics step until it settles on that cell.
 * startSpining chooses the result and starts both motions. FixedUpdate slows the ball in phases,
 * using raycasts against cell colliders named after the result. The wheel tween reports back to
 * the gameplay controller when it completes. resetAllBallParams must run between spins, because
 * FixedUpdate uses up the radius and speed fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpinController : MonoBehaviour
{
	private GameObject rouletteBall;
	private ServerWinningModeController winningModeController;
    private ChipsController chipsController;
	
	public List<GameObject> rouletteCellsArray;
	public List<GameObject> rouletteOuterCellsArray;
    public List<GameObject> playerBetts;

	public float spinningFactorMin;
	public float spinningFactorMax;
	public float timeFactorMin;
	public float timeFactorMax;
	/// <summary>
	/// Built once in Start and reused for every spin, so the spin duration and rotation amount stay
	/// the same for the whole scene.
	/// </summary>
	public Hashtable iTweenHash;
	
	private float spinningTime;
	private float spinningAmount;

	private Vector3 ballStartingPosition;

	[HideInInspector]
	public GameObject roulette;
	public GameObject rouletteResult;
	public int winningProbability;
	
	private GameplayController gameplayController;
	
	private float ballCellDistance;
	
	/// <summary>
	/// Ball orbit radius and speeds; FixedUpdate changes them during a spin and resetAllBallParams
	/// restores them.
	/// </summary>
	private float circleSize = 210f;
	private float circleShrinkSpeed = 1.9f;
	private float ballMovementSpeed = 18f;
	private float ballMovementShrinkSpeed = 0.1f;
	
	private bool spinBall;
	private bool startCircleShrink;
	private bool startBouncingBall;
	private float angle;
	
	void Awake()
	{
		iTweenHash = new Hashtable ();
		
		gameplayController = GameObject.Find ("GameplayController").GetComponent<GameplayController> ();
		roulette = GameObject.Find ("RouletteSprite");
		rouletteBall = GameObject.Find ("RouletteBall");
        winningModeController = GameObject.Find("ServerWinningModeController").GetComponent<ServerWinningModeController>();
        chipsController = GameObject.Find("ChipsController").GetComponent<ChipsController>();
        playerBetts = new List<GameObject>();
	}
	
	void Start ()
	{
		rouletteBall.SetActive (false);
		ballStartingPosition = rouletteBall.transform.position;
		
		spinBall = false;
		startCircleShrink = false;
		
		spinningTime = Random.Range(timeFactorMin, timeFactorMax);
		spinningAmount = Random.Range(spinningFactorMin, spinningFactorMax);
		iTweenHash["amount"] = new Vector3 (0,0,spinningAmount);
		iTweenHash["time"] = spinningTime;
		iTweenHash["easetype"] = iTween.EaseType.easeOutSine;
		iTweenHash["oncomplete"] = "spinningCompleted";
		iTweenHash["oncompletetarget"] = gameObject;
	}
	
	void FixedUpdate()
	{
		if(spinBall && gameplayController.gameState != GameState.gamePauseState)
		{
			// The ball orbits the wheel's centre at radius circleSize; angle is in radians.
			angle += ballMovementSpeed * Time.deltaTime;

			float xPosition = (circleSize * Mathf.Cos(angle));
			float yPosition = (circleSize * Mathf.Sin(angle));

			rouletteBall.transform.position = roulette.transform.position + new Vector3(xPosition, yPosition, 0);
			
			// Phase one: slow by 0.1 per step from 18 until the speed drops to about 5, which
			// takes roughly 130 steps.
			if(ballMovementSpeed > 5)
			{
				ballMovementSpeed -= ballMovementShrinkSpeed;
			}
			else if(ballMovementSpeed < 5 && ballMovementSpeed > 0.1f)
			{
				// Phase two: keep orbiting until the forward ray hits the result's outer collider
				// (its name plus "_ro"), then shrink the radius by 1.9 and the speed by 0.1 per
				// step.
				if(!startCircleShrink)
				{
					Ray ray = new Ray(rouletteBall.transform.position, Vector3.forward);
					RaycastHit hit;
					
					if (Physics.Raycast(ray, out hit))
					{
						if(hit.collider.name == rouletteResult.name+"_ro")
						{
							startCircleShrink = true;
						}
					}
				}
				else if(startCircleShrink)
				{
					circleSize -= circleShrinkSpeed;
					ballMovementSpeed -= ballMovementShrinkSpeed;
				}
			}
			else
			{
				// Phase three, reached once the speed is outside the 0.1 to 5 range after slowing:
				// the first ray hit plays the bounce sound, and startBouncingBall keeps it to once
				// per spin.
				Ray ray = new Ray(rouletteBall.transform.position, Vector3.forward);
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit))
				{
					if(!startBouncingBall)
					{	
						gameplayController.soundController.playRouletteBounce();
						startBouncingBall = true;
					}
					
					if(hit.collider.name == rouletteResult.name+"_ri")
					{
						float distance = Vector2.Distance (rouletteBall.transform.position, hit.collider.gameObject.transform.position);

						// Within 5.5 units of the result's inner cell ("_ri"), the ball snaps to
						// it and is parented to the wheel so it turns with it; clearing spinBall
						// ends the per-step motion.
						if(distance <= 5.5f)
						{
							rouletteBall.transform.position = new Vector3(hit.collider.gameObject.transform.position.x,hit.collider.gameObject.transform.position.y, 3500);
							rouletteBall.transform.parent = GameObject.Find ("RouletteSprite").transform;
							spinBall = false;
						}
					}                   
                }
            }
        }
	}

    public void startSpining()
    {
        // Cleared so getNumber builds its list from this round's chips only.
        playerBetts = new List<GameObject>();

        // A result drawn from the player's own bets is only possible in winning mode; otherwise
        // every cell is equally likely.
        if (winningModeController.WinningMode())
        {
            if (checkIfPlayerShouldWin(winningProbability))
            {
                rouletteResult = getNumber();
            }
            else
            {
                rouletteResult = getRandomRouletteCell();
            }
        }
        else
        {
            rouletteResult = getRandomRouletteCell();
        }

        spinBall = true;
        rouletteBall.SetActive(true);

        gameplayController.soundController.playRoulleteSpin();
        gameplayController.soundController.playRoulleteWheelSpin();

        iTween.RotateBy(roulette, iTweenHash);
    }

	/// <summary>
	/// iTween oncomplete target for the wheel rotation; it fires when the wheel stops, whatever the
	/// ball is doing.
	/// </summary>
	private void spinningCompleted()
	{
		gameplayController.rouleteSpiningEnded ();
	}
	
	public void resetAllBallParams()
	{
		rouletteBall.SetActive(false);
		rouletteBall.transform.position = ballStartingPosition;
		
		spinBall = false;
		startCircleShrink = false;
		
		ballMovementSpeed = 18f;
		ballMovementShrinkSpeed = 0.1f;
		
		circleShrinkSpeed = 1.9f;
		circleSize = 210f;
		angle = 0;
		
		startBouncingBall = false;
	}

    //Get random roulette cell(number)
    GameObject getRandomRouletteCell()
    {
        int randomNumber = Random.Range(0, rouletteCellsArray.Count);
        return rouletteCellsArray[randomNumber];
    }

    //True - player should win, False - player should lose
    bool checkIfPlayerShouldWin(int winningFactor)
    {
        // Integer Random.Range excludes the max, so this gives 1 to 100. A factor of 30 wins 30%
        // of the time, 0 never and 100 or more always.
        int randomValue = Random.Range(1, 101);

        if (randomValue <= winningFactor)
        {
            Debug.Log("Player should win");
            return true;
        }
        else
        {
            Debug.Log("Player shouldn't win");
            return false;
        }
    }

    /// <summary>
    /// Flattens every betted chip into the cells it covers, and an exterior bet adds all its cells.
    /// Cells covered by several chips appear several times, so they are more likely to be picked.
    /// It expects at least one betted chip.
    /// </summary>
    GameObject getNumber()
    {
        foreach(GameObject chip in chipsController.bettedChipsArray)
        {
            DraggableChip ch = chip.GetComponent<DraggableChip>();

            if(ch.bettedCell.GetComponent<ExteriorBetCell>())
            {
                foreach(GameObject cell in ch.bettedCell.GetComponent<ExteriorBetCell>().bettedCells)
                {
                    playerBetts.Add(cell);
                }
            }
            else
            {
                playerBetts.Add(ch.bettedCell);
            }
        }
        return playerBetts[Random.Range(0, playerBetts.Count)];
    }
}
