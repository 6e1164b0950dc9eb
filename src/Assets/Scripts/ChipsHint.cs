/*
 * Animates a hint chip with chained iTween callbacks. showHint grows the chip from zero to its
 * start scale, and that tween's completion sends dragChip. dragChip moves the chip by dragAmount
 * and names itself as its own completion, so the drag repeats until hideHint(true) stops the
 * tweens and restores the chip. animStepTwo skips the growing and starts the drag loop at once.
 * Both starting methods act only while the chip is inactive, so a second call does not start a
 * second loop.
 */
using UnityEngine;

public class ChipsHint : MonoBehaviour
{
	// Attributes 
	//------------------------------------------------------------------------------------
	public GameObject hintChip;
	public Vector3 dragAmount = new Vector3(0, 300, 0);
	public float dragTime = 1f;
	
	private Vector3 chipStartPosition;
	private Vector3 chipStartScale;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Awake()
	{
		// Read before hideHint runs, so every reset and every pass returns the chip to this
		// position and scale.
		this.chipStartPosition = this.hintChip.transform.localPosition;
		this.chipStartScale = this.hintChip.transform.localScale;
		this.hideHint(true);
	}
	
	//step one: the chip grows on the tray, then step two
	public void showHint()
	{
		if(!this.hintChip.activeSelf)
		{
			this.hintChip.transform.localPosition = this.chipStartPosition;
			this.hintChip.transform.localScale = Vector3.zero;
			this.hintChip.SetActive(true);
			iTween.ScaleTo(this.hintChip, iTween.Hash("scale", this.chipStartScale,
			                                          "time", 0.4f,
			                                          "easetype", iTween.EaseType.easeOutSine,
			                                          "oncomplete", "dragChip",
			                                          "oncompletetarget", this.gameObject));
		}
	}
	
	//step two: the chip goes from the tray up onto the bet board, again and again
	public void animStepTwo()
	{
		if(!this.hintChip.activeSelf)
		{
			this.hintChip.transform.localScale = this.chipStartScale;
			this.hintChip.SetActive(true);
			this.dragChip();
		}
	}
	
	private void dragChip()
	{
		// MoveBy is relative, so the chip is put back before each pass; with the default
		// dragAmount (0, 300, 0), every pass covers the same 300 units up from this spot rather
		// than adding 300 to wherever the last one ended.
		this.hintChip.transform.localPosition = this.chipStartPosition;
		iTween.MoveBy(this.hintChip, iTween.Hash("amount", this.dragAmount,
		                                         "time", this.dragTime,
		                                         "delay", 0.3f,
		                                         "easetype", iTween.EaseType.easeInOutSine,
		                                         "oncomplete", "dragChip",
		                                         "oncompletetarget", this.gameObject));
	}
	
	public void hideHint(bool hide)
	{
		if(hide)
		{
			iTween.Stop(this.hintChip);
			this.hintChip.transform.localPosition = this.chipStartPosition;
			this.hintChip.transform.localScale = this.chipStartScale;
			this.hintChip.SetActive(false);
		}
	}
}
