/*
 * Shows the win or loss banner as two text layers that slide in from opposite sides, drift
 * slightly, then slide out. The text's fixed English prefix is translated through
 * LanguageController.
 */
using UnityEngine;
using System;

public class ResultsTextController : MonoBehaviour {


	public GameObject container;

	public GameObject front;
	public GameObject back;

	public GameplayController gameController;

	Vector3 initialFrontPosition;
	Vector3 initialBackPosition;


	// Use this for initialization
	void Start () {
	}


	public void showText(string text){
		// Placed relative to RouletteSprite, with the front layer 10 units further along negative
		// z than the back layer.
		front.transform.position = GameObject.Find("RouletteSprite").transform.position - new Vector3(0, 0, 510);
		back.transform.position = GameObject.Find("RouletteSprite").transform.position - new Vector3(0, 0, 500);
		container.SetActive(true);
		showAnimation ();
		tk2dTextMesh frontMesh = front.GetComponent<tk2dTextMesh> ();
		tk2dTextMesh backMesh = back.GetComponent<tk2dTextMesh> ();
		if (text.Contains ("You win!")) {
			// "You win!" is exactly 8 characters, so "You win!350$" becomes the translated prefix,
			// a newline, then "350$".
			frontMesh.text = LanguageController.TranslateString (text.Substring (0, 8)) + "\n" + text.Substring (8);
			backMesh.text = LanguageController.TranslateString (text.Substring (0, 8)) + "\n" + text.Substring (8);
		} else if (text.Contains ("You lost!")) {
			frontMesh.text = LanguageController.TranslateString (text.Substring (0, 9));
			backMesh.text = LanguageController.TranslateString (text.Substring (0, 9));
		}
		frontMesh.Commit ();
		backMesh.Commit ();
	}

	void showAnimation(){
		float translate = 800;
		float second = 20;
		// Timeline: the layers start offset by ±800, slide back over 0.5 s, drift 20 over the next
		// second, then from 1.5 s slide a further 800 out. iTween.Stop cancels any earlier
		// banner's tweens first.
		front.transform.position += new Vector3(-translate, 0, 0);
		back.transform.position += new Vector3(translate, 0, 0);
		string easeType = "linear";
		iTween.Stop(front);
		iTween.Stop(back);
		iTween.MoveBy(front, iTween.Hash("amount", new Vector3(translate, 0 ,0), "easeType", easeType, "time", 0.5, "delay", 0));
		iTween.MoveBy(back, iTween.Hash("amount", new Vector3(-translate, 0, 0), "easeType", easeType, "time", 0.5, "delay", 0));
		iTween.MoveBy(front, iTween.Hash("amount", new Vector3(second, 0 ,0), "easeType", easeType, "time", 1, "delay", 0.5));
		iTween.MoveBy(back, iTween.Hash("amount", new Vector3(-second, 0, 0), "easeType", easeType, "time", 1, "delay", 0.5));
		iTween.MoveBy(front, iTween.Hash("amount", new Vector3(translate, 0 ,0), "easeType", easeType, "time", 0.5, "delay", 1.5));
		iTween.MoveBy(back, iTween.Hash("amount", new Vector3(-translate, 0, 0), "easeType", easeType, "time", 0.5, "delay", 1.5));
	}

}
