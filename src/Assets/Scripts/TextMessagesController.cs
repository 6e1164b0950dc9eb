/*
 * Shows a result message as a pop: setResultText fills the text mesh, then startResultText scales
 * it up over 0.45 s, holds it for 0.6 s and scales it back to zero over 0.45 s. Each step is
 * started by the previous tween's oncomplete.
 */
using UnityEngine;

public class TextMessagesController : MonoBehaviour
{
	public GameObject textMesh;
	
	void Awake ()
	{

 	}
	
	void Start () 
	{
		// Zero scale keeps the message invisible until startResultText runs.
		textMesh.transform.localScale = Vector3.zero;
	}
	
	void Update () 
	{
	}
	
	public void setResultText(string text)
	{
		textMesh.GetComponent<tk2dTextMesh>().text = text;
		textMesh.GetComponent<tk2dTextMesh>().Commit(); 
	}
	
	public void startResultText()
	{
		iTween.ScaleTo(textMesh, iTween.Hash ("scale", Vector3.one, "time", .45f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "holdResultText", "oncompletetarget", gameObject));
	}

	private void holdResultText()
	{
		// A zero-distance move serves only as a 0.6 s timer before hiding.
		iTween.MoveBy(textMesh, iTween.Hash ("amount", Vector3.zero, "time", .6f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "hideResultText", "oncompletetarget", gameObject));
	}
	
	private void hideResultText()
	{
		iTween.ScaleTo(textMesh, iTween.Hash ("scale", Vector3.zero, "time", .45f, "easetype", iTween.EaseType.easeInOutSine));
	}
}
