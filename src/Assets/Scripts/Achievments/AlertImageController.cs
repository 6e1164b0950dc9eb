/*
 * Alert that starts hidden and shows a texture on a plane; OK closes it but keeps the dimmer and
 * opens the mail alert without a new fade-in, while Cancel fades the dimmer out.
 */
using UnityEngine;

public class AlertImageController : AlertController
{
    public GameObject alertImagePlane;
    
    void Start()
    {
        HideAlertOnStart();
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    void CancelPressed()
    {
        Debug.Log("cancelPressed");
        DismissAlertWithFadeOut(true);
    }
    
    void OkPressed()
    {
        DismissAlertWithFadeOut(false);
        mailAlertController.ShowAlertWithFadeIn(false);
    }

    public void UpdateAlertImage(Texture2D texture)
    {
        Renderer r = alertImagePlane.renderer;
        r.material.mainTexture = texture;
    }
}
