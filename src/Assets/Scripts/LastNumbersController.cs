/*
 * Keeps a visible history of drawn numbers as colored markers. The color is chosen by whether the
 * result name contains "red" or "black", and otherwise green. The label comes from the name's
 * leading digits. Each new marker goes at the left edge of NumbersArea while older ones shift
 * right by 1.25 marker widths, and the list holds at most 9.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LastNumbersController : MonoBehaviour {

	GameplayController gameplayController;
	
	GameObject redNumber;
	
	GameObject blackNumber;

	GameObject greenNumber;

	GameObject lastNumbersArea;

	float 	numbersAreaSizeX;

	float	deltaPositionX;

	BoxCollider numberSize;
	
	public List<GameObject> lastNumbersList; 

	// Use this for initialization
	void Start () {
		gameplayController = GameObject.Find("GameplayController").GetComponent<GameplayController>();
		redNumber = GameObject.Find("LastRed");
		blackNumber = GameObject.Find("LastBlack");
		greenNumber = GameObject.Find("LastGreen");
		lastNumbersArea = GameObject.Find("NumbersArea");
		numbersAreaSizeX = lastNumbersArea.GetComponent<BoxCollider>().size.x;
		numberSize = GameObject.Find("NumberSize").GetComponent<BoxCollider>();
	}
	
	public void updateList(string LastNumberName){
		float deltaWidthX =  0;
		GameObject lastChip = null;
		
		if(LastNumberName.Contains("red")){
			lastChip  =  (GameObject) Instantiate(redNumber);
		}else if(LastNumberName.Contains("black")){
			lastChip  =  (GameObject) Instantiate(blackNumber);
		}else{
			lastChip  =  (GameObject) Instantiate(greenNumber);
		}
		setLastChipNumber (lastChip, LastNumberName);
		if(lastNumbersList.Count >0){
			// With 9 markers, the oldest is destroyed before adding, so the count returns to 9.
			if(lastNumbersList.Count>8){
				Destroy(lastNumbersList[0]);
				lastNumbersList.RemoveAt(0);
			}
			foreach(GameObject item in lastNumbersList){
				item.transform.position = item.transform.position + new Vector3(numberSize.size.x * 1.25f, 0f, 0f);
			}
			// Left edge: area center minus half the area width plus half a marker width, and 10
			// units lower in z. deltaWidthX is 0, so both branches give the same position.
			lastChip.transform.position = lastNumbersArea.transform.position - new Vector3(numbersAreaSizeX/2 -numberSize.size.x/2, 0f,10);
		}
		else{
			lastChip.transform.position = lastNumbersArea.transform.position - new Vector3(numbersAreaSizeX/2 -numberSize.size.x/2-deltaWidthX, 0f,10);
		}
		lastChip.transform.parent = GameObject.Find("LastNumbers").transform;
		lastNumbersList.Add(lastChip);
	}
	
	void setLastChipNumber(GameObject lastChip, string ObjectName){
		// The label length depends on the name length: lengths 1, 4 and 6 use one digit ("7red"
		// gives "7"), and lengths 5 and 7 use two ("17black" gives "17"). Any other length keeps
		// the template's text.
		if(ObjectName.Length == 4 ||ObjectName.Length == 6||ObjectName.Length == 1){
			lastChip.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = ObjectName.Substring(0,1);
		}else if(ObjectName.Length == 5 || ObjectName.Length == 7){
			lastChip.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = ObjectName.Substring(0,2);
		}
		lastChip.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit();

	}
}
