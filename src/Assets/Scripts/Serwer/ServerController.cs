/*
 * Base for the server request components. It supplies the stored user id; GetString yields an
 * empty string when no userId is saved, which subclasses check before sending.
 */
using UnityEngine;
using MiniJSON;

public class ServerController : MonoBehaviour 
{
	// Implementation
	//------------------------------------------------------------------------------------		
	
	void Start() 
	{	
	}
	
	void Update() 
	{	
	}
	
	public static string GetUniqueIdentifier()
	{
		Debug.Log ("getting unique id: " + PlayerPrefs.GetString("userId"));
		return PlayerPrefs.GetString("userId");
	}

}
