/*
 * Shows, hides and marks entries in the achievements panel, where each achievement has a tick
 * object and a text mesh found by its name.
 */
using UnityEngine;

public class AchievementsViewController : MonoBehaviour {

	public GameObject achievementsContainer;
    public GameObject achievementsTextContainer;
    public GameObject achievementsTickContainer;
	void Awake () {
	}
	
	void Start () {
	}

    public AchievementsView view;

    public void showAchievements()
    {
        achievementsContainer.SetActive(true);

        view.setProperPosition();
    }

    public void hideAchievements()
    {
        achievementsContainer.SetActive(false);
    }

    public void unlockAchievement(string name)
    {
        // The name must match a child in both the tick and text containers; FindChild returns null
        // otherwise and the following member access throws.
        GameObject g = achievementsTickContainer.transform.FindChild(name).gameObject;
        g.SetActive(true);

        // Keeps the text's RGB and replaces only alpha; Commit is needed so the tk2d mesh rebuilds
        // with the new color.
        Color old = achievementsTextContainer.transform.FindChild(name).gameObject.GetComponent<tk2dTextMesh>().color;
        achievementsTextContainer.transform.FindChild(name).gameObject.GetComponent<tk2dTextMesh>().color = new Color(old.r, old.g, old.b, 255);
        achievementsTextContainer.transform.FindChild(name).gameObject.GetComponent<tk2dTextMesh>().Commit();
    }
}
