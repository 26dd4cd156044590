/*
 * Sets up and watches a level run. Start moves the player to the first spawn transform and writes
 * the objective text for the saved LevelID. A trigger tagged level_completed ends the level as
 * won, and Update ends it as failed once the player's vCharacter health reaches zero. Both
 * outcomes store a GameOver string in PlayerPrefs and then load GameOverScene after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Invector;

public class Objectives : MonoBehaviour {
	public GameObject player;
	public Text objectiveText;
	public Transform[] player_position;
	public AudioSource audio_source;
	private int levelno; 
	
	void Start () 
	{
		levelno = PlayerPrefs.GetInt ("LevelID");
		// Only player_position[0] is used, so the array needs at least one entry.
		player.transform.position= player_position [0].transform.position; 
		player.gameObject.transform.eulerAngles = player_position [0].transform.eulerAngles;
		Debug.Log ("Player Health::" + player.gameObject.GetComponent<vCharacter>().currentHealth);
		// Levels 1 to 15 each set a text; any other LevelID leaves the text as it was set in the
		// scene.
		if (PlayerPrefs.GetInt ("LevelID") == 1) 
		{
			objectiveText.GetComponent<Text>().text = "Complete your basic army training and then move to advance training course";
		}	
		if (PlayerPrefs.GetInt ("LevelID") == 2) 
		{
			objectiveText.GetComponent<Text>().text = "Complete all challenging hurdles. Earn your way to being a special force solider.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 3) {
			objectiveText.GetComponent<Text>().text = "Complete all boot camp solider training within time.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 4) {
			objectiveText.GetComponent<Text>().text = "Fullfil all challenging obstacle course exercises using extreme height jumping skills";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 5) {
			objectiveText.GetComponent<Text>().text = "In Advance level complete all track and reach on time with running and action skills.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 6) {
			objectiveText.GetComponent<Text>().text = "Real military school obstacle course, carefull from pendulum obstacle";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 7) {
			objectiveText.GetComponent<Text>().text = "Test your physical fitness and mental disciplinary level by playing and completing all obstacles.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 8) {
			objectiveText.GetComponent<Text>().text = "Finish all military school obstacle.  Avoid yourself from mud.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 9) {
			objectiveText.GetComponent<Text>().text = "Clear all obstacles and complete your training by climbing and crouching.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 10) {
			objectiveText.GetComponent<Text>().text = "Test your physical fitness level and completing all obstacles.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 11) {
			objectiveText.GetComponent<Text>().text = "In Advance level finish all track and reach on time with running and action skills.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 12) {
			objectiveText.GetComponent<Text>().text = "Finish all military school obstacle. Avoid yourself from get killed by obstacles.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 13) {
			objectiveText.GetComponent<Text>().text = "Clear all obstacles and complete your training by climbing and crouching.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 14) {
			objectiveText.GetComponent<Text>().text = "Complete all challenging hurdles. Earn your way to being a special force solider.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 15) {
			objectiveText.GetComponent<Text>().text = "Fullfil all challenging obstacle course exercises using extreme height jumping skills";
		}


		
		
	}
	void OnTriggerEnter (Collider collider) 
	{
		// Only a collider tagged level_completed counts. The coroutine is started by its name
		// string, so the method must keep the name LevelComplete.
		if (collider.gameObject.tag == "level_completed") {
			StartCoroutine ("LevelComplete");
		}
	}

	IEnumerator LevelComplete() 
	{
		// WaitForSeconds runs on scaled time, so the 0.6 second delay does not run out while
		// Time.timeScale is 0.
		yield return new WaitForSeconds (0.6f);
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		Application.LoadLevel ("GameOverScene");
	}
	IEnumerator GameFail() 
	{
		// The fail scene loads 2 seconds of game time after health first reaches zero.
		yield return new WaitForSeconds (2f);
		PlayerPrefs.SetString ("GameOver", "GameFail");
		Application.LoadLevel ("GameOverScene");
	}
	void Update()
	{
		if (player.gameObject.GetComponent<vCharacter>().currentHealth <= 0)
		{
		StartCoroutine(GameFail());
			// Adding one to health stops the check from starting GameFail again when health was
			// exactly 0, because 0 becomes 1. A value such as -3 stays at or below zero for three
			// more frames, and each of those frames starts another GameFail.
			player.gameObject.GetComponent<vCharacter>().currentHealth++;
		}
		Debug.Log ("Player Health in Update::" + player.gameObject.GetComponent<vCharacter>().currentHealth);
	}
}
