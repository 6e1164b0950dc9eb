/*
 * Tracks which of three hints (spin, rebet, chips) is visible through its flags, and whether hints
 * are enabled at all. Awake finds each hint by scene name and forces hints on, writing 1 to the
 * "hints" preference. enableHints restores the hint that suits the betting state and pauses its
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;


public class HintsController : MonoBehaviour {

	public bool spinHintOn;

	public bool reBetHintOn;

	public bool chipsHintOn;

	public bool hintsEnabled;

	[HideInInspector]
	public List<GameObject>	hintsArray;

	public	SpinHint		spinHint;

	public	RebetHint		rebetHint;

	public ChipsHint		chipHint;

	public bool rebetEnded = true;

	public GameState lastGameState;

	GameplayController gameplay;

	void Awake(){
		spinHint = GameObject.Find("SpinHint").GetComponent<SpinHint>();
		rebetHint = GameObject.Find("ReBetHint").GetComponent<RebetHint>();
		chipHint = GameObject.Find("ChipsHint").GetComponent<ChipsHint>();
		gameplay = GameObject.Find("GameplayController").GetComponent<GameplayController>();
		hintsEnabled = true;
		PlayerPrefs.SetInt("hints", 1);
	}

	void Start () {
	}
	
	public void showSpinHint(){
		spinHint.animHintStart();
		spinHintOn = true;
	}

	/// <summary>
	/// When rebetEnded is true, which is its initial value and is never changed here, the chip hint
	/// is shown instead of the rebet hint.
	/// </summary>
	public void showRebetHint(){
		if (rebetEnded) {
			chipHint.showHint();
			chipsHintOn = true;
		}else{
			rebetHint.fadeIn();
			reBetHintOn = true;
		}
	}

	public void showChipHint(){
		chipHint.animStepTwo();
		chipsHintOn = true;
	}

	public void pauseSpinHint(){
		spinHint.pauseAnimation ();
	}

	public void resumeSpinHint(){
		spinHint.resumeAnimation ();
	}

	public void hideSpin(bool valu){
		spinHint.hideHint(valu);
		spinHintOn = false;
	}
	
	public void hideRebet(bool valu){
		rebetHint.hideReBet (valu);
		reBetHintOn = false;
	}

	public void hideChipHint(bool valu){
		chipHint.hideHint (valu);
		chipsHintOn = false;
	}

	public void enableHints(){
		hintsEnabled = true;

		// Acts only in the betting state. Priority order: rebet if there is an affordable previous
		// bet and the board is empty, then spin if chips are placed, otherwise the chip hint.
		if (lastGameState == GameState.gameBettingState) {
			if (gameplay.rebetController.lastBetModel.lastBettedChips.Count > 0 && gameplay.rebetController.lastBetModel.lastBetTotalCashAmount <= gameplay.cashController.playerCurrentCashAmount && gameplay.chipController.bettedChipsArray.Count==0) {
				showRebetHint ();
				iTween.Pause (rebetHint.rebetText);
				iTween.Pause (chipHint.hintChip);
			} else if (gameplay.chipController.bettedChipsArray.Count > 0) {
				showSpinHint ();
				pauseSpinHint ();
			} else {
				showChipHint ();
				iTween.Pause (chipHint.hintChip);
			}
		}
	}

	/// <summary>
	/// Hides only the hints whose flags say they are showing, then disables hints.
	/// </summary>
	public void disableHints(){
		if (chipsHintOn)
			hideChipHint(true);
		if (spinHintOn)
			hideSpin(true);
		if (reBetHintOn)
			hideRebet(true);
		hintsEnabled=false;
	}
}
