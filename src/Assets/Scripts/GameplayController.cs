/*
 * Runs the cycle of a roulette round: betting, then spinning, then showing the result, then back
 * to betting. Chip placement debits cash and builds per-cell counters. startSpinningState begins
 * the spin. When rouleteSpiningEnded is called, the result is scored and a chain of iTween
 * completion callbacks runs in order: showTheResult, startBettingState, checkEventsBeforeBetting,
 * and finally enableTouchInputOnBettingState. Each callback is named by string, so renaming a
 * method silently breaks the chain. Zero-distance MoveBy tweens serve as timed delays between
 * steps.
 */
using UnityEngine;
using System.Collections;

public class GameplayController : MonoBehaviour {

	public GameState gameState;

	public HintsController hintsController;

	public ChipsController chipController;
	
	public CashController cashController;

	public BetBoardController boardController;

	public SpinController spinController;

	public ResultController resultController;

	public ChipsCounterController chipsCounterController;

	public SwipeDetectionController swipeController;

	public DoubleTapController doubleTapController;

	public ResultsTextController textResultsController;

	public LastNumbersController lastNumbersController;

	public RebetController rebetController;

	public SoundsController soundController;

	public TimeoutController timeOutController;

	public AchievementsController	achievementsController;

	public HokerPositionRandController	hokerRandomizer;

	/// <summary>
	/// Tween settings with a one-second duration whose completion calls startSpinningState on this
	/// object; Start fills them in.
	/// </summary>
	Hashtable itweenHashOnStartSpining;

	/// <summary>
	/// Shared delay hash: a one-second move by (0,0,0). Its "oncomplete" key is rewritten before
	/// each use, first to showTheResult and then to startBettingState, so each assignment must come
	/// before its MoveBy.
	/// </summary>
	Hashtable itweenHashOnStartBetting;

	ParticleSystem particleSystem;

	#region Monobehaviours

	void Awake(){
		itweenHashOnStartSpining = new Hashtable();
		itweenHashOnStartBetting = new Hashtable();
		// Needs a scene object named ParticleEmiter. It is stopped here so particles only appear
		// after a win.
		particleSystem = GameObject.Find("ParticleEmiter").GetComponent<ParticleSystem>();
		particleSystem.Stop();
	}

	void Start () {
		gameState = GameState.gameBettingState;
		itweenHashOnStartSpining["time"] = 1;
		itweenHashOnStartSpining["oncomplete"] = "startSpinningState";
		itweenHashOnStartSpining["oncompletetarget"] = this.gameObject;
		itweenHashOnStartBetting["amount"] = new Vector3(0, 0, 0);
		itweenHashOnStartBetting["time"] = 1;
		itweenHashOnStartBetting["oncompletetarget"] = this.gameObject;
		hintsController.showChipHint ();
		hokerRandomizer.randWheelHokersPosition ();
	}

	#endregion

	#region Gameplay Methods

	/// <summary>
	/// Players has placed chip.
	/// </summary>
	/// <param name="chip">Chip.</param>
	public void playerHasPlacedAChip(DraggableChip chip){
		// The negative amount debits the stake; for example, a 5 chip on 100 cash leaves 95. Chip
		// availability is then rechecked against the new balance.
		cashController.updatePlayerCash(-chip.cashAmount);
		chipController.checkPlayerCurrenCashAmount(cashController.playerCurrentCashAmount);
		// checkIfNeedChipCounter treats the last entry of bettedChipsArray as this chip, so the
		// chip must already be in that list.
		checkIfNeedChipCounter (chip);
		// Once any chip is on the board, the rebet double-tap is turned off and the hints switch
		// from chip and rebet to spin.
		if(chipController.bettedChipsArray.Count>0){
			enableDoubleTap(false);
			if(hintsController.hintsEnabled){
				hintsController.showSpinHint();
				hintsController.hideChipHint(true);
				hintsController.hideRebet(true);
			}
		}
	}

	/// <summary>
	/// Rebet variant: when reBet is true, it skips the cash-based chip availability check.
	/// </summary>
	public void playerHasPlacedAChip(DraggableChip chip, bool reBet){
		cashController.updatePlayerCash(-chip.cashAmount);
		if(!reBet)
			chipController.checkPlayerCurrenCashAmount(cashController.playerCurrentCashAmount);
		checkIfNeedChipCounter (chip);
		if(chipController.bettedChipsArray.Count>0){
			enableDoubleTap(false);
			if(hintsController.hintsEnabled){
				hintsController.showSpinHint();
				hintsController.hideChipHint(true);
				hintsController.hideRebet(true);
			}
		}
	}

	public void enableSwipe(){
		enableSwipeGesture (true);
	}

	/// <summary>
	/// Looks through every betted chip except the last for one on a cell with the same name as this
	/// chip's cell. If that cell already has a counter, this chip's amount is added to it.
	/// Otherwise a counter is created holding the first match's amount plus this chip's. Example:
	/// 10 then 5 on one cell creates a counter of 15, and a later 25 adds 25 to it.
	/// </summary>
	void checkIfNeedChipCounter(DraggableChip chip){

		for(int index=0;index<(chipController.bettedChipsArray.Count-1);index++){
			GameObject currentChip = chipController.bettedChipsArray[index];
			if(currentChip.GetComponent<DraggableChip>().bettedCell.name == chip.bettedCell.name){
				if(chip.bettedCell.GetComponent<BetCell>().addedCounter){
					chip.bettedCell.GetComponent<BetCell>().addedCounter.GetComponent<ChipsCounter>().acceptValue(chip.cashAmount);
					break;
				}
				int newValue = currentChip.GetComponent<DraggableChip>().cashAmount+chip.cashAmount;
				chip.bettedCell.GetComponent<BetCell>().addedCounter = chipsCounterController.createNewCounter(chip.bettedCell, chip.bettedCell.transform.position, newValue);
				break;
			}
		}
	}

	#endregion

	#region gameplay methods called via itweens delegates

	/// <summary>
	/// Starts the spinning state.
	/// </summary>
	public void startSpinningState(){
		// Gestures are disabled so no input is taken while the wheel spins.
		enableSwipeGesture (false);
		enableDoubleTap (false);
		rebetController.resetRebetData ();
		hintsController.spinHintOn = false;
		hintsController.hideSpin (true);
		hintsController.hideRebet (true);
		gameState = GameState.gameSpinningState;
		hintsController.lastGameState = GameState.gameSpinningState;
		spinController.startSpining();
	}

	/// <summary>
	/// Starts the betting state.
	/// </summary>
	void startBettingState(){
		// Reached as the completion of the second delay tween. The board's return tween then calls
		// checkEventsBeforeBetting when it finishes.
		particleSystem.Stop();
		gameState = GameState.gameBettingState;
		hintsController.lastGameState = GameState.gameBettingState;
		spinController.resetAllBallParams();
		chipsCounterController.flushAllCounters();
		// Raises ScoreContainer by 100, undoing the -100 applied in lastBet.
		iTween.MoveBy(GameObject.Find("ScoreContainer"), new Vector3(0f,100f,0f), 1f);
		iTween.MoveTo(GameObject.Find("BetBoardSprite"), iTween.Hash("position", swipeController.betBoardOrgin, "time", 1, "oncomplete", "checkEventsBeforeBetting", "oncompletetarget", this.gameObject));
		spinController.roulette.transform.rotation = Quaternion.identity;
		boardController.resetBetCells();
		chipController.removeBettedChipsFormScene();
		hintsController.spinHint.resetComponents();
		// Cash already includes this round's payout from showTheResult, so zero or less ends the
		// game after the board is cleared.
		if(cashController.playerCurrentCashAmount<=0){
			timeOutController.showGameOver();
			gameState = GameState.gameEndedState;
		}
	}

	/// <summary>
	/// Roulettes the spining ended.
	/// </summary>
	public void rouleteSpiningEnded(){
		rebetController.updateRebetData ();
		// The result object's name is used both for scoring and for the history strip, which reads
		// its color and digits from that name.
		resultController.checkIfPlayerWon(spinController.rouletteResult.name);
		lastNumbersController.updateList (spinController.rouletteResult.name);
		itweenHashOnStartBetting["oncomplete"] = "showTheResult";
		iTween.MoveBy(spinController.roulette, itweenHashOnStartBetting);
	}

	/// <summary>
	/// Shows the the result.
	/// </summary>
	void showTheResult(){
		//playerHasWon
		if(resultController.deltaCashWon>0){
			// ResultsTextController splits this text after its first 8 characters, so the "You
			// win!" prefix must stay exactly as written.
			textResultsController.showText("You win!"+resultController.deltaCashWon+"$");
			particleSystem.Play();
			soundController.playCrowdWin();
			soundController.playAplausseSound();
			soundController.playParticle();
		}
		else{
			textResultsController.showText("You lost!");
			soundController.playLose();
		}
		cashController.updatePlayerCash(resultController.deltaCashWon);
		itweenHashOnStartBetting["oncomplete"] = "startBettingState";
		iTween.MoveBy(spinController.roulette, itweenHashOnStartBetting);
	}

	public void lastBet(){
		// Replays only if the previous total stake is affordable. Spinning starts at once, and the
		// board slides down by the distance between BetBoardVisionBorder and LastNumbers.
		if(rebetController.lastBetModel.lastBetTotalCashAmount<=cashController.playerCurrentCashAmount){
			GameObject  betBoard = GameObject.Find("BetBoardSprite");
			rebetController.lastBet();
			startSpinningState();
			float movementY = Vector2.Distance(GameObject.Find("BetBoardVisionBorder").transform.position, GameObject.Find("LastNumbers").transform.position);
			iTween.MoveBy(betBoard, new Vector3(0, -movementY, 0), 1);
			soundController.playSwipe ();
			iTween.MoveBy(GameObject.Find("ScoreContainer"), new Vector3(0f,-100f,0f), 1f);
		}

	}

	void checkEventsBeforeBetting(){
		chipController.checkPlayerCurrenCashAmount(cashController.playerCurrentCashAmount);
		achievementsController.checkIfAchievementUnlocked (resultController.playerHasWon, resultController.winningCellsTypeArray, resultController.deltaCashWon);
		hokerRandomizer.randWheelHokersPosition ();
		// Touch input is enabled after a 0.35 s delay only when there are no achievements to show;
		// otherwise this method does not trigger it.
		if(achievementsController.achievementsToShowCounter ==0){
			iTween.MoveBy (this.gameObject, iTween.Hash( "amount", Vector3.zero, "time", 0.35f, "oncomplete", "enableTouchInputOnBettingState", "oncompletetarget", this.gameObject));
		}
		rebetController.rebetUsed = false;
	}

	void enableTouchInputOnBettingState(){
		// Rebet is offered only if there was a previous bet, it is affordable, and the game has
		// not ended; swipe is then off and double-tap on. Otherwise only the chip hint is shown.
		if(rebetController.lastBetModel.lastBettedChips.Count>0 && rebetController.lastBetModel.lastBetTotalCashAmount <= cashController.playerCurrentCashAmount && gameState!=GameState.gameEndedState){
			enableSwipeGesture(false);
			enableDoubleTap(true);
			if(!hintsController.reBetHintOn&&hintsController.hintsEnabled)
				hintsController.showRebetHint();
		}
		else{
			if(!hintsController.chipsHintOn&&hintsController.hintsEnabled && gameState!=GameState.gameEndedState)
				hintsController.showChipHint();
		}
	}

	public void pauseSpinHint(){
		hintsController.pauseSpinHint ();
	}

	public void resumeSpinHint(){
		hintsController.resumeSpinHint ();
	}

	public void enableSwipeGesture(bool setActive){
		swipeController.setSwipeAreaActive (setActive);
	}

	public void enableDoubleTap(bool setActive){
		doubleTapController.setDoubleTapAreaActive (setActive);
	}
	#endregion
}
