/*
 * Nudges each wheel object by a random integer offset, retrying draws until the new position lies
 * within 100 units of the position recorded in Start. A companion object named with a "q" suffix
 * moves by the same offset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HokerPositionRandController : MonoBehaviour {

	public List<GameObject> wheelHokersArray;
	public List<GameObject> betboardHokersArray;
	public List<Vector3> hokersOrigin;
	int loopCounter=0;

	void Awake(){

	}

	void Start () {
		foreach (GameObject hoker in wheelHokersArray) {
			// Origins are stored in list order, so hokersOrigin[index] matches
			// wheelHokersArray[index]; Start must run before randWheelHokersPosition.
			hokersOrigin.Add(hoker.transform.position);
		}
	}

	public void randWheelHokersPosition(){
		int index = 0;
		foreach (GameObject hokers in wheelHokersArray) {
			int row;
			int colon;
			Vector3 randedPosition;
			float deltaDistance =0;
			do{
				// The object named "5" moves mostly along x (-80..79) and others mostly along y
				// (-50..49); the integer Range excludes its maximum.
				if(hokers.name =="5"){
					row = UnityEngine.Random.Range(-80,80);
					colon = UnityEngine.Random.Range(-5,5);				
				}else{
					row = UnityEngine.Random.Range(-5,5);
					colon = UnityEngine.Random.Range(-50,50);
				}
				randedPosition = hokers.transform.position+new Vector3(row, colon,0 );
				deltaDistance = Vector3.Distance(randedPosition, hokersOrigin[index]);
				loopCounter+=1;
			}while(deltaDistance>=100&&loopCounter<=120);
			loopCounter=0;
			index+=1;
			hokers.transform.position+=new Vector3(row,colon,0);
			if(GameObject.Find(hokers.name+"q")){
				GameObject.Find(hokers.name+"q").transform.position+=new Vector3(row,colon,0);
			}
		}
	}


}
