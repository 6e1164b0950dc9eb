/*
 * Counts the round down from GameInfo's seconds and updates the time text on each unpaused frame.
 * When the whole seconds left reach zero, it opens the time-out panel with the player's cash.
 */
using UnityEngine;

public class TimerController : MonoBehaviour
{
    public TimeoutController timeoutController;
    public GameplayController gameplayController;
    public tk2dTextMesh timeMesh;
    
    private float timer = 0f;
    public float gameTime;
    
    private bool paused = false;
    
    void Start()
    {
        GameObject g = GameObject.Find("GameInfo");
        if (g)
        {
            GameInfo gameInfo = g.GetComponent<GameInfo>();
            Debug.Log("game with time: " + gameInfo.gameTimeInSeconds);
            // Without GameInfo, the inspector value of gameTime is used.
            gameTime = gameInfo.gameTimeInSeconds;
        }
    }
    
    void updateMeshes()
    {
        // Truncates, so 375.4 s left shows 6:15; seconds are zero-padded.
        int time = (int)(gameTime - timer);
        
        int minutes = time / 60;
        int seconds = time % 60;
        
        timeMesh.text = minutes.ToString() + ":" +seconds.ToString("00");
        timeMesh.Commit();
    }
    
    void Update()
    {
        if (!paused)
        {
            timer += Time.deltaTime;
            updateMeshes();
        }
        
        int time = (int)(gameTime - timer);
        // Because the cast truncates, this fires with under one second left. It repeats every
        // frame until pauseTime is called.
        if (time <= 0 && !paused)
        {
            Debug.Log("Time up");
            timeoutController.show(gameplayController.cashController.playerCurrentCashAmount);
        }
    }
    
    public void pauseTime()
    {
        paused = true;
    }
    
    public void resumeTime()
    {
        paused = false;
    }
}
