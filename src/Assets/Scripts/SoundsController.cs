/*
 * Plays one-shot clips, each on a new AudioSource added to this object and destroyed 5 seconds
 * after the clip's length. Array variants pick one clip at random. Pausing uses the global
 * AudioListener.pause flag.
 */
using UnityEngine;

public class SoundsController : MonoBehaviour {

	public AudioClip[]	winCrowdSound;
	public AudioClip[]	winAplausseSound;
	public AudioClip[]	loseSound;
	public AudioClip[]	chipFewSound;
	public AudioClip[]	chipManySound;
	public AudioClip	chipParticleSound;
	public AudioClip[]	rouletteBallBounce;
	public AudioClip	rouletteSpinWheel;
	public AudioClip	rouletteSpinBall;
	public AudioClip[]	achievementUnlocked;
	public AudioClip	kcnockSound;
	public AudioClip	swipeSound;


	// Use this for initialization
	void Start ()
	{
	
	}


	public void pauseSounds(bool gamePaused){
		if(gamePaused){
			AudioListener.pause = true;
		}else{
			AudioListener.pause = false;
		}
	}

	void playArray(AudioClip[] soundsArray){
		// The integer Range excludes its maximum, giving a valid index; an empty array would make
		// the next line throw.
		int whichToPlay = Random.Range (0, soundsArray.Length);
		AudioClip	chosenSound = soundsArray[whichToPlay];
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.PlayOneShot(chosenSound);
		Destroy(audio, chosenSound.length + 5);
	}

	void playSound(AudioClip sound){
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.PlayOneShot(sound);
		Destroy(audio, sound.length + 5);
	}

	public void playParticle(){
		playSound (chipParticleSound);
	}

	public void playCrowdWin(){
		playArray (winCrowdSound);
	}

	public void playAplausseSound(){
		playArray (winAplausseSound);
	}

	public void playLose(){
		playArray (loseSound);
	}

	public void playChipForPickUp(){
		playArray (chipFewSound);
	}

	public void playChipForRelease(){
		playArray (chipManySound);
	}

	public void playKnock(){
		playSound (kcnockSound);
	}

	public void playSwipe(){
		playSound (swipeSound);
	}

	public void playRoulleteSpin(){
		playSound (rouletteSpinBall);
	}

	public void playRoulleteWheelSpin(){
		playSound (rouletteSpinWheel);
	}

	public void playRouletteBounce(){
		playArray (rouletteBallBounce);
	}

	public void playAchievementSound(){
		playArray (achievementUnlocked);
	}
}
