/*
 * Shows a running chip total in a label and stretches a background strip to fit the digits.
 * setOrginVector must run before the first repositionCounter, because the strip is offset from
 * those saved origins, which are zero until then.
 */
using UnityEngine;

public class ChipsCounter : MonoBehaviour 
{
	// Attributes 
	//------------------------------------------------------------------------------------
	public GameObject left;
	public GameObject center;
	public GameObject pivotPoint;
	
	public int totalAmount;
	public tk2dTextMesh countText;
	
	[HideInInspector]
	public GameObject assignedBetCell;
	
	private Vector3 anchorPoint;
	private Vector3 centerOrginPosition;
	private Vector3 leftOrginPosition;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Start() 
	{
		
	}

	
	public void setOrginVector()
	{
		this.centerOrginPosition = this.center.transform.position;
		this.leftOrginPosition = this.left.transform.position;
	}
	
	public void acceptValue(int val)
	{
		this.totalAmount += val;
		
		this.countText.text = this.totalAmount.ToString();
		// Commit rebuilds the text mesh so NumTotalCharacters counts the new string. Single-digit
		// totals keep the original layout.
		this.countText.Commit();
		if(this.countText.NumTotalCharacters() > 1)
		{
			this.repositionCounter();
		}
	}
	
	public void repositionCounter()
	{
		int numTotalCharacters = this.countText.NumTotalCharacters();
		// Example: a total of 250 has 3 characters, so the centre strip is scaled to 4.5 on x and
		// moved 25.5 right of its origin. The left piece is then set on the strip's right edge.
		this.center.transform.localScale = new Vector3(numTotalCharacters*1.5f,1,1);
		this.center.transform.position = new Vector3(this.centerOrginPosition.x + numTotalCharacters * 8.5f, this.center.transform.position.y, this.center.transform.position.z);
		this.left.transform.position = new Vector3(this.center.transform.position.x + this.center.renderer.bounds.size.x/2, this.left.transform.position.y, this.left.transform.position.z);	
	}
	
	public void setBetCellPosition(Vector3 cellPosition)
	{
	    // The offset from pivotPoint to this object is taken from the current positions, so the
	    // pivot lands on cellPosition, with z lowered by 20.
	    this.anchorPoint = (this.gameObject.transform.position - this.pivotPoint.transform.position);
		this.gameObject.transform.position = cellPosition + anchorPoint - new Vector3(0,0,20);
	}
}
