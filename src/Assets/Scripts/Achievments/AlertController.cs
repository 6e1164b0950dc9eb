/*
 * Base behaviour for modal alerts: fills in title, message and button labels, and shows or
 * dismisses the panel by scaling it between zero and full size while optionally fading a dimmer
 * behind it. Fades run as iTween ValueTo tweens whose per-frame values come back through
 * OnUpdateTween and are applied as alpha to the dimmer and everything under it. The subclasses
 * shown call HideAlertOnStart from their Start so alerts begin collapsed and transparent.
 */
using UnityEngine;

public class AlertController : MonoBehaviour {

    public GameObject alertGO;
    public GameObject alertDimmer;
    public GameObject alertTitleGO;
    public GameObject alertMessageGO;
    public AlertMailController mailAlertController;
    public tk2dTextMesh normalButtonTitleTextMesh;
    public tk2dTextMesh pressedButtonTitleTextMesh;
    private float scalingTime = .5f;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Each text is written only when its target is assigned; the pressed-button mesh is written
    /// whenever the normal one is, so both button states show the same title.
    /// </summary>
    public void UpdateAlertInfo(string alertTitle, string alertMessage, string buttonTitle)
    {
        if (alertTitleGO != null)
        {
            tk2dTextMesh tm = alertTitleGO.GetComponent<tk2dTextMesh>();
            tm.text = alertTitle;
            tm.Commit();
        }

        if (alertMessageGO != null)
        {
            tk2dTextMesh tm = alertMessageGO.GetComponent<tk2dTextMesh>();
            tm.text = alertMessage;
            tm.Commit();
        }

        if (normalButtonTitleTextMesh != null)
        {
            normalButtonTitleTextMesh.text = buttonTitle;
            normalButtonTitleTextMesh.Commit();

            pressedButtonTitleTextMesh.text = buttonTitle;
            pressedButtonTitleTextMesh.Commit();
        }
        else
        {
            // Logged only when the normal button mesh is missing; title and message may still have
            // been updated above.
            Debug.Log("AlertController error");
        }
    }

    public void HideAlertOnStart()
    {
        Vector3 s = new Vector3(0f, 0f, 0f);

        // A zero-length tween snaps the dimmer to alpha 0 and the panel to zero scale with no
        // visible animation.
        iTween.ValueTo(alertDimmer, iTween.Hash("from", 1, "to", 0, "time", 0, "delay", 0, "includeChildren", false, "easeType", "easeInOutExpo", "onUpdate", "OnUpdateTween", "onUpdateTarget", gameObject));
        iTween.ScaleTo(alertGO, iTween.Hash("scale", s, "easeType", "easeInOutExpo", "time", 0.0f));
    }

    public void DismissAlertWithFadeOut(bool fadeOut)
    {
        Vector3 s = new Vector3(0f, 0f, 0f);

        // When fadeOut is false the dimmer keeps its current alpha, so another alert can open over
        // the same dim background.
        if (fadeOut)
        {
            iTween.ValueTo(alertDimmer, iTween.Hash("from", 1, "to", 0, "time", scalingTime, "delay", 0, "includeChildren", false, "easeType", "easeInOutExpo", "onUpdate", "OnUpdateTween", "onUpdateTarget", gameObject));
        }

        iTween.ScaleTo(alertGO, iTween.Hash("scale", s, "easeType", "easeInOutExpo", "time", scalingTime));
    }

    public void ShowAlertWithFadeIn(bool fadeIn)
    {
        Vector3 s = new Vector3(1f, 1f, 1f);

        if (fadeIn)
        {
            iTween.ValueTo(alertDimmer, iTween.Hash("from", 0, "to", 1, "time", scalingTime, "delay", 0, "includeChildren", false, "easeType", "easeInOutExpo", "onUpdate", "OnUpdateTween", "onUpdateTarget", gameObject));
        }

        iTween.ScaleTo(alertGO, iTween.Hash("scale", s, "easeType", "easeInOutExpo", "time", scalingTime));
    }

    void OnUpdateTween(float val)
    {
        ChangeAlphaColor(alertDimmer, val);
    }

    /// <summary>
    /// Sets alpha on the object's sprite and text mesh when present, then recurses into every child
    /// so the whole hierarchy fades together; text meshes need Commit to rebuild with the new
    /// color.
    /// </summary>
    void ChangeAlphaColor(GameObject g, float val)
    {
        tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
        tk2dTextMesh text = g.GetComponent<tk2dTextMesh>();

        if (sprite)
        {
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, val);
        }

        if (text)
        {
            text.color = new Color(text.color.r, text.color.g, text.color.b, val);
            text.Commit();
        }

        foreach (Transform t in g.transform)
        {
            ChangeAlphaColor(t.gameObject, val);
        }
    }
}
