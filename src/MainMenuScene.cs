/*
 * Handles the main menu: play, exit, rating and link buttons, plus an exit dialog that Escape
 * opens. Start hides the loading image and the exit dialog and keeps the screen awake.
 */
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219

public class MainMenuScene : MonoBehaviour {
	
	public GameObject moreAppBtn,playBtn;

	public GameObject exitDialogue;

	public GameObject loadingImage;

	public GameObject logoImage;
	public AudioClip clickSound;
	private AudioSource audiosource;

	void Start () 
	{
		loadingImage.gameObject.SetActive (false);
		exitDialogue.gameObject.SetActive (false);

		audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Pausing in gameplay sets timeScale to 0 before the main menu button loads this scene, so
		// it is reset to 1 here.
		Time.timeScale = 1;
		
	}	
	
	// Update is called once per frame
	void Update () {
		
			// Each Escape press shows the exit dialog and requests an ad, even when the dialog is
			// already open.
			if (Input.GetKeyDown (KeyCode.Escape)) {
			exitDialogue.gameObject.SetActive (true);
			AdsNetwork.ShowNonIncentiveAd("unity");   
			}
		
		}

	public void YesButtonOnClick()
	{
		audiosource.PlayOneShot (clickSound);
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}
	public void NoButtonOnClick()
	{
		audiosource.PlayOneShot (clickSound);
		exitDialogue.gameObject.SetActive (false);
	}
	public void playPressed()
	{
		audiosource.PlayOneShot (clickSound);
		// The logo and buttons are hidden before the InGame_Adverts scene loads, and the ad
		// request comes after the load call.
		logoImage.SetActive (false);
		moreAppBtn.SetActive (false);
		playBtn.SetActive (false);
		Application.LoadLevel ("InGame_Adverts");
		AdsNetwork.ShowNonIncentiveAd("admob");
	}
	public void moreAppsPressed()
	{
		audiosource.PlayOneShot (clickSound);
		AGameUtils.moreAppsLink();
	}
	public void RateUsPressed()
	{
		audiosource.PlayOneShot (clickSound);
		AGameUtils.rateUsLink();
	}
	public void app_1_btn() {
		AGameUtils.app_1();  
	}
	
	public void app_2_btn() {
		AGameUtils.app_2();  
	}
	
	public void app_3_btn() {
		AGameUtils.app_3();  
	}
	
	public void app_4_btn() {
		AGameUtils.app_4();  
	}
	
	public void app_5_btn() {
		AGameUtils.app_5();  
	}
	
	public void app_6_btn() {
		AGameUtils.app_6();  
	}
	public void app_7_btn() {
		AGameUtils.app_7();  
	}
	public void app_8_btn() {
		AGameUtils.app_8();  
	}
	public void privacy_policy_Open()
	{
		AGameUtils.privacy_policy();
	}
	public void facebook_Link_Open()
	{
		AGameUtils.facebook_open ();
	}
}
