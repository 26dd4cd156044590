/*
 * Shows an advert image on start. Both buttons load characterSelection, and PlayNow first calls
 * AGameUtils.advertisement_URL_Open.
 */
using UnityEngine;

public class InGame_Advert : MonoBehaviour {

	public GameObject advertisementImage;
	// Use this for initialization
	void Start () {
		advertisementImage.SetActive (true);
	}

	public void advertisement_PlayNow() {
		AGameUtils.advertisement_URL_Open();
		Application.LoadLevel("characterSelection");
	}
	
	public void advertisement_TryLater() {
		Application.LoadLevel("characterSelection");
	}
}
