/*
 * Swaps default graphics for a server-provided branded image. Start shows the defaults, then asks
 * the server for the image's date. When that reply differs from the date stored in PlayerPrefs,
 * the new date is saved and the PNG is downloaded. A successful download goes onto every branded
 * plane with the tk2d/BlendVertexColor shader and is written to card.png under the persistent data
 * path, and the defaults are hidden. Requests run as coroutines, and errors are only logged,
 * leaving the defaults visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class ServerBrandedGraphicsController : ServerController 
{
	// Attributes
	//------------------------------------------------------------------------------------
	
	public GameObject[] brandedImagePlane;
	public GameObject[] defaultGraphic;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Start() 
	{
		foreach(GameObject graphic in this.defaultGraphic)
		{
			graphic.SetActive(true);
		}
		PlayerPrefs.DeleteKey ("imageDate");
		if(PlayerPrefs.HasKey("imageDate"))
		{
			// Cached-image path: reads card.png from persistent storage. LoadImage replaces the
			// 114x114 starting size with the image's own size.
			byte[] pngPic = File.ReadAllBytes(CardFilePath());
			Texture2D texture = new Texture2D(114, 114);
			texture.LoadImage(pngPic);
			
			foreach(GameObject plane in this.brandedImagePlane)
			{
				plane.SetActive(true);
				plane.renderer.material.mainTexture = texture;
				plane.renderer.material.shader = Shader.Find("tk2d/BlendVertexColor");
			}
			foreach(GameObject graphic in this.defaultGraphic)
			{
				graphic.SetActive(false);
			}
		}
		else
		{
			this.CheckIfNewBrandedGraphicsAppeared();
		}
	}
	
	void Update() 
	{
		
	}
	
	public void GetBrandedGraphicsImage()
	{
		string imageResource = "http://scores.example/img/brand/2/brandedGraphic.png";			
		WWW loadImageRequest = new WWW(imageResource);
		StartCoroutine(this.WaitForImageResponse(loadImageRequest));	
	}
	
	public void CheckIfNewBrandedGraphicsAppeared()
	{
		string imageDateResource = "http://scores.example/index.php/ajax/Common/Settings/getBrandImgDate?app_id=2";
		WWW loadDateRequest = new WWW(imageDateResource);		
		StartCoroutine(this.WaitForInfoResponse(loadDateRequest));	
	}
	
	IEnumerator WaitForInfoResponse(WWW www)
	{
        yield return www;
		    
        if (www.error == null)
        {
			string response = www.text;
			string imageDate = PlayerPrefs.GetString("imageDate");
			
			// This is an exact string match against the stored date, and a missing key reads as an
			// empty string. Any non-matching reply triggers a download.
			if(response.Equals(imageDate))		
			{
				Debug.Log("don't download image");
			}
			else		
			{
				PlayerPrefs.SetString("imageDate", response);
				Debug.Log("download image");
				this.GetBrandedGraphicsImage();
			}
        } 
		else
		{
            Debug.Log("WWW Error: "+ www.error);
        }			
    } 
		    
    IEnumerator WaitForImageResponse(WWW www)
    {
        yield return www;
		    
        if (www.error == null)
        {
			foreach(GameObject plane in this.brandedImagePlane)
			{
				plane.SetActive(true);
				plane.renderer.material.mainTexture = www.texture;
				plane.renderer.material.shader = Shader.Find("tk2d/BlendVertexColor");
			}
			
			// The texture is re-encoded to PNG before saving, so card.png holds the decoded image,
			// not the raw response bytes.
			byte[] imageBytes = www.texture.EncodeToPNG();
			File.WriteAllBytes(CardFilePath(), imageBytes);
			
			foreach(GameObject graphic in this.defaultGraphic)
			{
				graphic.SetActive(false);
			}
			
			Debug.Log("saving new graphics");
        } 
		else
		{
            Debug.Log("WWW Error: "+ www.error);
        }			
    } 
	
	string CardFilePath()
	{
		return Application.persistentDataPath + "/card.png";
	}
	
}
