/*
 * End-of-round panel: show pauses the game, displays the score, a title and the round length, and
 * fills the nickname placeholder with the saved user name. restart and menu both send the score
 * first, unpause global audio and load a scene. SendScore settles the nickname and picks the
 * ranking bucket from the round length stored on GameInfo.
 */
using UnityEngine;
using System;

public class TimeoutController : MonoBehaviour
{
    public GameObject timeoutContainer;
    
    public PauseController pauseController;
    public tk2dTextMesh scoreMesh;
    public tk2dTextMesh titleMesh;
    public tk2dTextMesh infoMesh;
    
    public ServerRegisterUserController serverRegisterUserController;
    public tk2dUITextInput nickTextField;
    public ServerSendScoreController serverSendScoreController;
    
    private int gameScore;
    
    void Start ()
    {
    }
    
    void Update ()
    {
    }
    
    public void show(int score)
    {
        gameScore = score;
        
        pauseController.dimmer.SetActive(true);
        pauseController.pauseGame();
        timeoutContainer.SetActive(true);
        
        scoreMesh.text = "$" + score.ToString();
        scoreMesh.Commit();
        
        titleMesh.text = LanguageController.TranslateString("Time out!");
        titleMesh.Commit();

        String userName = serverRegisterUserController.GetUserName();
        
        tk2dTextMesh emptyDisplayLabel = nickTextField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.GetComponent<tk2dTextMesh>();
        tk2dTextMesh inputLabel = nickTextField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>();
        emptyDisplayLabel.text = userName;
        emptyDisplayLabel.Commit();
        
        // Stays 0 when no object named GameInfo is found.
        int time = 0;
        
        GameObject g = GameObject.Find("GameInfo");
        if (g)
        {
            GameInfo gameInfo = g.GetComponent<GameInfo>();
            time = gameInfo.gameTimeInMinutes;
        }
        
        infoMesh.text = time.ToString() + " " + LanguageController.TranslateString("min game");
        infoMesh.Commit();
    }
    
    public void showGameOver()
    {
        show(0);
        // show sets the time-out title first; this replaces it afterwards.
        titleMesh.text = LanguageController.TranslateString("Game Over!");
        titleMesh.Commit();
    }
    
    public void SendScore()
    {
        String nickName;
        // An empty field falls back to the saved name, which is what the placeholder shows.
        if (nickTextField.Text.Equals(String.Empty))
        {
            nickName = serverRegisterUserController.GetUserName();
        }
        else
        {
            nickName = nickTextField.Text;
        }
        
        // Only a changed name is saved.
        if (!serverRegisterUserController.GetUserName().Equals(nickName))
        {
            serverRegisterUserController.SaveUserName(nickName);
        }
        
        // Any duration other than 5 or 10, or a missing GameInfo, falls into the three-minute
        // bucket.
        MenuRankingsTableController.RankingTimeState rankingTime = MenuRankingsTableController.RankingTimeState.Three;
        
        GameObject g = GameObject.Find("GameInfo");
        if (g)
        {
            GameInfo gameInfo = g.GetComponent<GameInfo>();
            if (gameInfo.gameTimeInMinutes == 5)
            {
                rankingTime = MenuRankingsTableController.RankingTimeState.Five;
            }
            else if (gameInfo.gameTimeInMinutes == 10)
            {
                rankingTime = MenuRankingsTableController.RankingTimeState.Ten;
            }
        }
        
        serverSendScoreController.SendScore(rankingTime, gameScore);
    }
    
    public void restart()
    {
        SendScore();
        
        pauseController.resumeGame();
    
        AudioListener.pause = false;
        Application.LoadLevel("GameplayScene");
    }
    
    public void menu()
    {
        SendScore();
        AudioListener.pause = false;
        Application.LoadLevel("Menu");
    }
}
