/*
 * Plays a looping music clip on this object's AudioSource, adding an AudioSource if there is none.
 * At Start it reads the "music" PlayerPrefs flag, storing 1 on the first run, and plays only when
 * the flag is non-zero. turnOn and turnOff start and stop playback but never write the flag.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
	// Attributes 
	//------------------------------------------------------------------------------------
	public AudioClip music;
	
	private AudioSource musicSource;
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	void Awake()
	{
		this.musicSource = this.gameObject.GetComponent<AudioSource>();
		if(this.musicSource == null)
		{
			this.musicSource = this.gameObject.AddComponent<AudioSource>();
		}
		if(this.music != null)
		{
			this.musicSource.clip = this.music;
		}
		this.musicSource.loop = true;
	}
	
	void Start()
	{
		//the very first start: music on
		if(!PlayerPrefs.HasKey("music"))
		{
			PlayerPrefs.SetInt("music", 1);
		}
		
		if(PlayerPrefs.GetInt("music") != 0)
		{
			this.turnOn();
		}
	}
	
	public void turnOn()
	{
		if(!this.musicSource.isPlaying)
		{
			this.musicSource.Play();
		}
	}
	
	public void turnOff()
	{
		this.musicSource.Stop();
	}
}
