/*
 * Drives a looping hand-swipe hint with iTween. animHintStart activates the hand and starts
 * swipeAnimation. swipeAnimation names itself as the tween's completion, so it runs pass after
 * pass. pauseAnimation and resumeAnimation freeze the tween and continue it from where it stopped.
 * hideHint(true) and resetComponents stop the tween, return the hand to its start spot and
 * deactivate it.
 */
using UnityEngine;

public class SpinHint : MonoBehaviour
{
	// Attributes 
	//------------------------------------------------------------------------------------
	public GameObject hintHand;
	public Vector3 swipeAmount = new Vector3(0, -250, 0);
	public float swipeTime = 1f;
	
	private Vector3 handStartPosition;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Awake()
	{
		this.handStartPosition = this.hintHand.transform.localPosition;
		this.resetComponents();
	}
	
	public void animHintStart()
	{
		if(!this.hintHand.activeSelf)
		{
			this.hintHand.SetActive(true);
			this.swipeAnimation();
		}
	}
	
	//the hand swipes down over the swipe area, again and again
	private void swipeAnimation()
	{
		// MoveBy is relative, so the hand is reset before each pass; with the default swipeAmount
		// (0, -250, 0), every pass covers the same 250 units down from the start.
		this.hintHand.transform.localPosition = this.handStartPosition;
		iTween.MoveBy(this.hintHand, iTween.Hash("amount", this.swipeAmount,
		                                         "time", this.swipeTime,
		                                         "delay", 0.3f,
		                                         "easetype", iTween.EaseType.easeInOutSine,
		                                         "oncomplete", "swipeAnimation",
		                                         "oncompletetarget", this.gameObject));
	}
	
	public void pauseAnimation()
	{
		iTween.Pause(this.hintHand);
	}
	
	public void resumeAnimation()
	{
		iTween.Resume(this.hintHand);
	}
	
	public void hideHint(bool hide)
	{
		if(hide)
		{
			this.resetComponents();
		}
	}
	
	public void resetComponents()
	{
		iTween.Stop(this.hintHand);
		this.hintHand.transform.localPosition = this.handStartPosition;
		this.hintHand.SetActive(false);
	}
}
