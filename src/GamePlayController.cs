/*
 * Runs the in-level UI. On start it freezes time behind the objective dialog and applies the saved
 * body and props materials to the player. Its button handlers switch Time.timeScale between 0 and
 * 1 for pause, help and continue. Restart and main menu destroy the player before loading a scene,
 * and most handlers first play the click sound through the main camera's AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;


public class GamePlayController : MonoBehaviour {
	
	public GameObject pauseGameDialogueBg,gameObjectiveDialog, okBtn,playContinueBtn;
	public GameObject reload_image;
	private GameObject player;
	public AudioClip clickSound;
	private AudioSource audiosource;

	public Material[] bodyMaterials;
	public Material[] propsMaterials;


	void Start () {
		audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
		gameObjectiveDialog.SetActive (true);
		
		
		okBtn.SetActive (false);
		player = GameObject.FindGameObjectWithTag ("Player");
		reload_image.SetActive (false);
		pauseGameDialogueBg.SetActive (false);
		// Time is frozen only when it is running at normal speed. Play resumes when
		// playBtnContinueOnCliCk or OkBtnOnClickToHideHelpDialgue sets it back to 1.
		if (Time.timeScale == 1) 
		{
			Time.timeScale = 0f;
		}

		// Saved ids are 1-based and default to 1, so a fresh install gets the first body and the
		// first props material.
		SetPlayerMaterials(PlayerPrefs.GetInt ("BodyId", 1),PlayerPrefs.GetInt ("PropsId", 1));
	}
	void SetPlayerMaterials(int _bodyId, int _propsId)
	{
	
		// The body and props meshes are found by child index 3 and 4, so the order of the player's
		// children must stay as it is.
		SkinnedMeshRenderer bodyMesh = player.transform.GetChild (3).GetComponent<SkinnedMeshRenderer>();
		SkinnedMeshRenderer propsMesh = player.transform.GetChild (4).GetComponent<SkinnedMeshRenderer>();

		bodyMesh.material = bodyMaterials [_bodyId - 1];
		// Unity's materials getter returns a copy, so the array is edited and then assigned back
		// whole. Only slot 1 changes; for example, PropsId 2 puts propsMaterials[1] there.
		Material[] materialarray = propsMesh.materials;
		materialarray [1] = propsMaterials [_propsId - 1];

		propsMesh.materials = materialarray;

	}
	public void puaseBtnOnClick(){
		audiosource.PlayOneShot (clickSound);
		pauseGameDialogueBg.SetActive (true);
		Time.timeScale = 0f;
		AdsNetwork.ShowNonIncentiveAd("unity");
	}

	public void resumeBtnOnClick() {
		audiosource.PlayOneShot (clickSound);
		
		pauseGameDialogueBg.SetActive (false);
		Time.timeScale = 1f;
	}


	public void restartBtnOnClick() {
		audiosource.PlayOneShot (clickSound);
		reload_image.SetActive (true);
		pauseGameDialogueBg.SetActive (false);
		Destroy(player);

		Application.LoadLevel (Application.loadedLevel);
		AdsNetwork.ShowNonIncentiveAd("admob");
	}
	public void mainMenuBtnOnClick() {
		audiosource.PlayOneShot (clickSound);
Destroy(player);
		Application.LoadLevel("MainMenuScene");

		AdsNetwork.ShowNonIncentiveAd("adcolony");
    }
	
	public void helpBtnOnClick() {
		audiosource.PlayOneShot (clickSound);
		gameObjectiveDialog.SetActive (true);
		okBtn.SetActive (true);
		playContinueBtn.SetActive (false);
		Time.timeScale = 0f;

		AdsNetwork.ShowNonIncentiveAd("chartboost");
	}
	public void playBtnContinueOnCliCk()
	{
		audiosource.PlayOneShot (clickSound);
		Time.timeScale = 1f;
		gameObjectiveDialog.gameObject.SetActive (false);

	}
	public void OkBtnOnClickToHideHelpDialgue() {
		audiosource.PlayOneShot (clickSound);
		okBtn.SetActive (false);
		gameObjectiveDialog.gameObject.SetActive (false);
		Time.timeScale = 1f;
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
