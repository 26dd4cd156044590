/*
 * Drives the level grid, where buttons named 1 to 15 each have a first child that marks the level
 * as locked. Start unlocks at least level 1, hides the marks up to the saved UnlockedLevel and
 * preselects that level. Picking an open level highlights it, stores it as LevelID and loads the
 * GamePlay scene through the scene loader.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 168
#pragma warning disable 219

public class LevelSelectionScene : MonoBehaviour {
	
	public GameObject loadImage;
	
	public GameObject lockImage;
	public GameObject okBtn;

	public bl_SceneLoader sceneLoader;

	public AudioClip clickSound;
	private AudioSource audioSource;
	

	void Start () 
	{
		lockImage.SetActive (false);
		audioSource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
		SetDefaultLevel ();
		sceneLoader.GetComponent<bl_SceneLoader>();
	}
	
	void SetDefaultLevel()
	{
		loadImage.SetActive (false);
	    // A missing key reads as 0, so the first launch records level 1 as unlocked.
	    if(PlayerPrefs.GetInt ("UnlockedLevel") == 0)
		{
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
		}
		
		for (int i = 1; i <= PlayerPrefs.GetInt ("UnlockedLevel"); i++) 
		{
			// GameObject.Find needs a scene object named after each unlocked number. For example,
			// UnlockedLevel 3 hides the lock child on buttons 1, 2 and 3.
			GameObject.Find (i.ToString ()).transform.GetChild (0).gameObject.SetActive (false);
		}
		PlayerPrefs.SetInt ("LevelID",PlayerPrefs.GetInt ("UnlockedLevel"));
		GameObject.Find (PlayerPrefs.GetInt ("UnlockedLevel").ToString ()).GetComponent<Image> ().sprite = Resources.Load <Sprite> ("2D/LevelSelection/" + PlayerPrefs.GetInt ("UnlockedLevel").ToString () + "_2");


	}
	
	public void SelectLevel(Button button)
	{
		audioSource.PlayOneShot (clickSound);
		// An inactive first child means the level is open; an active one shows the lock notice
		// instead.
		if (!GameObject.Find (button.name).transform.GetChild (0).gameObject.activeSelf) 
		{
			PlayerPrefs.SetInt ("LevelID", int.Parse (button.name));
			GameObject.Find (button.name).GetComponent<Image> ().sprite = Resources.Load <Sprite> ("2D/LevelSelection/" + button.name + "_2");
			// Every other button from 1 to 15 is reset to its _1 sprite, so only the chosen button
			// shows _2.
			for( int i= 1; i<= 15; i++)
			{
				if( i == int.Parse (button.name))
				{
					continue;
				}
				else
				{
					GameObject.Find (i.ToString()).GetComponent<Image> ().sprite = Resources.Load <Sprite> ("2D/LevelSelection/" + i.ToString() + "_1");
				}
			}
			if(PlayerPrefs.GetInt("LevelID") <= PlayerPrefs.GetInt("UnlockedLevel"))
			{
				OnSelect();
			}
		}
		else {
			lockImage.SetActive (true);
		}
		
	}
	

	public void OnBack()
	{
		audioSource.PlayOneShot (clickSound);
		Application.LoadLevel("characterSelection");
	}

	public void okBtnOnClick() {
		audioSource.PlayOneShot (clickSound);
		lockImage.SetActive (false);

	}
	public void OnSelect() {
		audioSource.PlayOneShot (clickSound);
		sceneLoader.LoadLevel("GamePlay");
		AdsNetwork.ShowNonIncentiveAd("chartboost");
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
	
}
