/*
 * Plays achievement notifications: a text that slides across showing each unlocked name in turn,
 * and a separate label that scales in, waits and scales out. Both run as chains of iTween tweens
 * whose oncomplete entries name the next step method on this object, so those steps are reached by
 * name rather than by direct calls. When the queue runs out, the text jumps back to its start
 * position and the achievements controller is told the display has finished.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievmentsTextController : MonoBehaviour
{
    AchievementsController achievementsController;
    SoundsController soundController;

    public GameObject textContainer;
    public GameObject unlockedTextMesh;
    public GameObject achievementTextMesh;

    public int achievementsNotifications;
    public int notificationIndex;

    public List<string> achievementsToShow;

    private Vector3 textPosition;
    private float amt1 = 800;
    private float amt2 = 20;
    private string easeType = "linear";

    void Awake()
    {
        achievementsController = GameObject.Find("AchievementsController").GetComponent<AchievementsController>();
        soundController = GameObject.Find("SoundsController").GetComponent<SoundsController>();
    }

    // Use this for initialization
    void Start()
    {
        // Start collapses the label and records the text's start position, which every item and
        // the final reset return to.
        unlockedTextMesh.transform.localScale = Vector3.zero;
        textContainer.SetActive(false);
        textPosition = achievementTextMesh.transform.position;
    }

    public void showAchievement(List<string> achievements)
    {
        notificationIndex = 0;

        // Copies the list so that adding to or clearing the achievements controller's own list
        // does not change the queue being shown.
        achievementsToShow = new List<string>(achievements);
        achievementsNotifications = achievements.Count;

        textContainer.SetActive(true);
        // With no names nothing animates, and endedShowingAchievementText is not reached from
        // here.
        if (achievementsNotifications > 0)
        {
            // Stopping running tweens first keeps an earlier chain from firing its callbacks into
            // the new one.
            iTween.Stop(achievementTextMesh);
            iTween.Stop(unlockedTextMesh);

            showAchievementText();
            showUnlockedText();
        }
    }

    private void showAchievementText()
    {
        // Reached first from showAchievement and then from achievementTextAnimLastStep's callback;
        // with two names it shows index 0, then index 1, then finds the count at zero and resets.
        if (achievementsNotifications > 0)
        {
            achievementTextMesh.GetComponent<tk2dTextMesh>().text = achievementsToShow[notificationIndex];
            achievementTextMesh.GetComponent<tk2dTextMesh>().Commit();
            
            // Each item starts from the saved position because the previous item ended 1620 units
            // to the right (800 + 20 + 800).
            achievementTextMesh.transform.position = textPosition;
            notificationIndex++;
            soundController.playAchievementSound();
            
            //move text towards right (by amt1 value)
            iTween.MoveBy(achievementTextMesh,
                          iTween.Hash("amount", new Vector3(amt1, 0, 0),
                                      "time", 0.5f,
                                      "delay", 0,
                                      "oncomplete", "achievmentTextAnimSecondStep",
                                      "oncompletetarget", gameObject,
                                      "easetype", easeType));
        }
        else
        {
            resetTexPosition();
        }
    }
    
    private void achievmentTextAnimSecondStep()
    {
        //move text slightly further right (by amt2 value)
        
        iTween.MoveBy(achievementTextMesh, iTween.Hash("amount", new Vector3(amt2, 0, 0),
                                                       "time", 0.5f,
                                                       "oncomplete", "achievementTextAnimLastStep",
                                                       "oncompletetarget", gameObject,
                                                       "easetype", easeType));
    }

    private void achievementTextAnimLastStep()
    {
        // Each item takes 1.5 seconds: 0.5 s for the first slide, 0.5 s for the short nudge and
        // 0.5 s for this exit.
        if (achievementsNotifications > 0)
        {
            iTween.MoveBy(achievementTextMesh, iTween.Hash("amount", new Vector3(amt1, 0, 0),
                                                           "time", 0.5f,
                                                           "oncomplete", "showAchievementText",
                                                           "oncompletetarget", gameObject,
                                                           "easetype", easeType));
        }
        else
        {
            iTween.MoveBy(achievementTextMesh, iTween.Hash("amount", new Vector3(amt1, 0, 0),
                                                           "time", 0.5f,
                                                           "easetype", easeType,
                                                           "oncomplete", "resetTexPosition",
                                                           "oncompletetarget", gameObject));
        }

        // Runs as soon as the tween is scheduled, before its oncomplete fires, so the next
        // showAchievementText call already sees the reduced count.
        achievementsNotifications--;
    }
    
    void resetTexPosition()
    {
        achievementTextMesh.transform.position = textPosition;
        // Hands control back to the achievements controller, which clears its name list and
        // schedules re-enabling of touch input.
        achievementsController.endedShowingAchievementText();
    }

    private void showUnlockedText()
    {
        iTween.ScaleTo(unlockedTextMesh, iTween.Hash("scale", Vector3.one,
                                                     "time", 0.5f,
                                                     "oncomplete", "animWait",
                                                     "oncompletetarget", gameObject,
                                                     "easetype", iTween.EaseType.linear));
    }

    void animWait()
    {
        // Zero-distance move used as a pause of achievementsToShowCounter seconds (one per count)
        // before the label shrinks; a count of 0 gives no pause.
        iTween.MoveBy(gameObject, iTween.Hash("amount", Vector3.zero,
                                              "time", 1 * achievementsController.achievementsToShowCounter,
                                              "oncomplete", "animLastStep",
                                              "oncompletetarget", gameObject));
    }

    void animLastStep()
    {
        // Returns the label to zero scale, the state set in Start, so the next showing scales in
        // from nothing.
        iTween.ScaleTo(unlockedTextMesh, iTween.Hash("scale", Vector3.zero,
                                                     "time", 0.5f,
                                                     "easetype", iTween.EaseType.easeInExpo));
    }
}
