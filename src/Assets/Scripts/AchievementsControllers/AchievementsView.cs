/*
 * Centres an achievements logo and text vertically between two border objects, stacking the logo
 * above a shared midline and the text below it. Start records the original positions before the
 * first layout is applied. That lets resetPositions restore them, and setProperPosition can then
 * be run again from the restored x and z.
 */
using UnityEngine;

public class AchievementsView : MonoBehaviour 
{
	public GameObject upperBorderFirstObject;
	public GameObject upperBorderSecondObject;
	public GameObject achievementsLogo;
	public GameObject achievementsText;
	public Vector3 achievementsLogoInitialPosition;
	public Vector3 achievementsTextInitialPosition;
	
	void Start () 
	{	
		this.achievementsLogoInitialPosition = this.achievementsLogo.transform.position;
		this.achievementsTextInitialPosition = this.achievementsText.transform.position;	
		this.setProperPosition();	
	}
	
	public void setProperPosition()
	{
		// lowerPoint is the bottom edge of the first border (centre y minus half its rendered
		// height) and upperPoint is the top edge of the second border. Passing both to
		// Vector2.Distance drops z.
		Vector3 lowerPoint = new Vector3(this.upperBorderFirstObject.transform.position.x,this.upperBorderFirstObject.transform.position.y - (this.upperBorderFirstObject.renderer.bounds.size.y)/2,this.upperBorderFirstObject.transform.position.z);
		Vector3 upperPoint = new Vector3(this.upperBorderSecondObject.transform.position.x,this.upperBorderSecondObject.transform.position.y + (this.upperBorderSecondObject.renderer.bounds.size.y)/2,this.upperBorderSecondObject.transform.position.z);
		
		float distanceBetweenPoints = Vector2.Distance (lowerPoint,upperPoint);
		
		// Example: a first border centred at y=100 and a distance of 80 give y=60. The logo is
		// placed one logo height above that, and the text half a text height below it.
		this.achievementsLogo.transform.position = new Vector3(this.achievementsLogo.transform.position.x,this.upperBorderFirstObject.transform.position.y - distanceBetweenPoints/2 + this.achievementsLogo.renderer.bounds.size.y,this.achievementsLogo.transform.position.z);
		this.achievementsText.transform.position = new Vector3(this.achievementsText.transform.position.x,this.upperBorderFirstObject.transform.position.y - distanceBetweenPoints/2  - this.achievementsText.renderer.bounds.size.y/2 ,this.achievementsText.transform.position.z);
	
	}
	public void resetPositions()
	{
		this.achievementsLogo.transform.position = this.achievementsLogoInitialPosition;	
		this.achievementsText.transform.position = this.achievementsTextInitialPosition;	
	}
}
