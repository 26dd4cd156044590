/*
 * Makes a collectible vanish when the Player enters its trigger: it hides its renderers, plays a
 * sound, shows particles and destroys itself 0.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class PickupItem : MonoBehaviour {
	AudioSource _audioSource;
	public AudioClip _audioClip;
	public GameObject _particle;

	// Use this for initialization
	void Start ()
	{
		_audioSource = this.GetComponent<AudioSource> ();
		_particle.SetActive (false);
	}

	void FixedUpdate()
	{
		// While the particle is active, each physics step starts another ItemPick, which turns it
		// off 0.5 seconds later.
		if (_particle.activeSelf) {
		  StartCoroutine ("ItemPick");
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Player")) {
			foreach (Renderer r in this.GetComponentsInChildren<Renderer>()) {
				r.enabled = false;
			}
			_audioSource.PlayOneShot (_audioClip);
			_particle.SetActive (true);
			Destroy (this.gameObject, 0.5f);
		}
	}
	IEnumerator ItemPick()
	{
		yield return new WaitForSeconds (0.5f);
		_particle.SetActive (false);
	}
}
