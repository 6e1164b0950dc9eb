using UnityEngine;

public class AlertActivateController : MonoBehaviour {

    public GameObject alertContainer;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Shows the alert with the dimmer fading in. alertContainer must carry an AlertController.
	/// </summary>
	void ShowAlertPressed () {
		alertContainer.GetComponent<AlertController>().ShowAlertWithFadeIn(true);
	}
}
