/*
 * Enables the child of levels that matches the stored 1-based LevelID and runs time at normal
 * speed. LevelComplete marks the level complete and loads GameOverScene after a given delay.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable 168
#pragma warning disable 219

public class GameplayController2 : MonoBehaviour {
	private int levelno;
public GameObject levels;
	public TimerPerLevel time_counter;
	void Start()
	{
		levelno = PlayerPrefs.GetInt ("LevelID");
		levels.transform.GetChild (levelno - 1).gameObject.SetActive (true);
		Time.timeScale = 1;

	}

	IEnumerator LevelComplete(float time)
	{
		yield return new WaitForSeconds (time);
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		Application.LoadLevel ("GameOverScene");
	}
}
