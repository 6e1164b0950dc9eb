/*
 * Makes a rebet text throb with iTween. fadeIn activates the text and tweens alpha from 0 to 1.
 * Each fade names the opposite fade as its completion, so after the first rise alpha swings
 * between 1 and 0.3, one leg every fadeTime seconds. OnUpdateTween writes each tweened value into
 * the alpha of the object's text mesh or sprite, or both, and keeps their colour channels.
 */
using UnityEngine;

public class RebetHint : MonoBehaviour
{
	// Attributes 
	//------------------------------------------------------------------------------------
	public GameObject rebetText;
	public float fadeTime = 0.6f;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Awake()
	{
		this.hideReBet(true);
	}
	
	public void fadeIn()
	{
		// Only an inactive text starts a fade, so calling fadeIn while the text shows does not
		// start a second chain.
		if(!this.rebetText.activeSelf)
		{
			this.rebetText.SetActive(true);
			this.fade(0f, 1f, "fadeOutStep");
		}
	}
	
	//the text keeps pulsing until it is hidden
	private void fadeOutStep()
	{
		this.fade(1f, 0.3f, "fadeInStep");
	}
	
	private void fadeInStep()
	{
		this.fade(0.3f, 1f, "fadeOutStep");
	}
	
	private void fade(float from, float to, string nextStep)
	{
		iTween.ValueTo(this.rebetText, iTween.Hash("from", from,
		                                           "to", to,
		                                           "time", this.fadeTime,
		                                           "onupdate", "OnUpdateTween",
		                                           "onupdatetarget", this.gameObject,
		                                           "oncomplete", nextStep,
		                                           "oncompletetarget", this.gameObject));
	}
	
	//invoked by itween
	private void OnUpdateTween(float val)
	{
		tk2dTextMesh text = this.rebetText.GetComponent<tk2dTextMesh>();
		tk2dBaseSprite sprite = this.rebetText.GetComponent<tk2dBaseSprite>();
		
		if(text)
		{
			text.color = new Color(text.color.r, text.color.g, text.color.b, val);
			// The text mesh needs Commit to rebuild with the new colour; the sprite call here has
			// no such step.
			text.Commit();
		}
		if(sprite)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, val);
		}
	}
	
	public void hideReBet(bool hide)
	{
		if(hide)
		{
			iTween.Stop(this.rebetText);
			this.rebetText.SetActive(false);
		}
	}
}
