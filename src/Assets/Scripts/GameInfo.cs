/*
 * Keeps one game-time holder across scene loads: each Awake destroys every other object tagged
 * gameinfo, so the most recently awakened instance survives.
 */
using UnityEngine;
 
public class GameInfo : MonoBehaviour {
	
	public int gameTimeInMinutes;
	public int gameTimeInSeconds;
 
	void Awake() 
	{
	     GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("gameinfo");
	     
	     for(int i = 0; i < gameObjects.Length; i++)
	     {
	          if(gameObjects[i] != gameObject)
	               Destroy(gameObjects[i]);
	     }
	
	     DontDestroyOnLoad(this);
	}
	
	void Start() {
		
	}
	
	void Update() {
		
	}
	
}
