/*
 * Pause menu: it freezes every running iTween target, the timer and all audio, then restores them
 * on resume. show records the game state before switching to the pause state. The hints and music
 * toggles save their value to preferences and relabel the menu through LanguageController.
 */
using UnityEngine;
using System.Collections;

public class PauseController : MonoBehaviour {

	public GameObject pauseContainer;
	public GameObject pauseButton;
	public GameObject dimmer;

	public tk2dTextMesh hintsMesh;
	public tk2dTextMesh musicMesh;

	public GameplayController gameplayController;
	public TimerController timerController;
	private GameState lastGameState;
	public MusicController musicController;
	public HintsController hintsController;
	public SoundsController soundsController;
	bool hintsEnabled = true;
	bool musicEnabled = true;

	// Use this for initialization
	void Start () {
		musicController = GameObject.Find("MusicController").GetComponent<MusicController>();
	}
	
	public void pauseGame() {
		// Each entry in iTween.tweens is a Hashtable; entries whose "target" is null are skipped.
		for (int i=0; i < iTween.tweens.Count; i++) {
			Hashtable tween = iTween.tweens[i];

			GameObject go = (GameObject)tween["target"];

			if (go != null) {
				iTween.Pause(go);
			}
		}

		timerController.pauseTime();
		soundsController.pauseSounds (true);
	}
	
	public void resumeGame() {
		for (int i=0; i < iTween.tweens.Count; i++) {
			Hashtable tween = iTween.tweens[i];
			
			GameObject go = (GameObject) tween["target"];
			if (go != null) {
				iTween.Resume(go);
			}
		}

		timerController.resumeTime();
		soundsController.pauseSounds (false);
	}
	
	public void show() {
		// GetInt returns 0 for a missing key, so music reads as off unless it was saved as 1.
		musicEnabled = (PlayerPrefs.GetInt ("music") == 1);
		hintsEnabled = (PlayerPrefs.GetInt ("hints") == 1);
		pauseGame ();
		// Saved before the state is replaced, so resume can restore it and enableHints sees the
		// pre-pause state.
		lastGameState = gameplayController.gameState;
		hintsController.lastGameState = gameplayController.gameState;
		gameplayController.gameState = GameState.gamePauseState;
		updateMeshes ();
		pauseContainer.SetActive(true);
		pauseButton.SetActive(false);
	}

	void updateMeshes(){
		hintsMesh.text = hintsEnabled ? LanguageController.TranslateString("hints on") : LanguageController.TranslateString("hints off");
		musicMesh.text = musicEnabled ? LanguageController.TranslateString("music on") : LanguageController.TranslateString("music off");
		hintsMesh.Commit ();
		musicMesh.Commit ();
	}
	
	public void resume() {
		pauseContainer.SetActive(false);
		pauseButton.SetActive(true);
		gameplayController.gameState = lastGameState;
		resumeGame();
	}

	public void hintsToggle() {
		hintsEnabled = !hintsEnabled;
		PlayerPrefs.SetInt ("hints", hintsEnabled?1:0);
		updateMeshes ();
		if (hintsEnabled)
			hintsController.enableHints ();
		else
			hintsController.disableHints ();
	}

	public void musicToggle() {
		musicEnabled = !musicEnabled;
		PlayerPrefs.SetInt ("music", musicEnabled?1:0);
		updateMeshes ();
		if (musicEnabled)
			musicController.turnOn ();
		else
			musicController.turnOff ();
	}

	public void menu() {
		// AudioListener.pause is a global flag, so without this it would stay set after the scene
		// change.
		AudioListener.pause = false;
		Application.LoadLevel("Menu");
	}
	
}
