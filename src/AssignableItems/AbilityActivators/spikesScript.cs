using UnityEngine;

/// <summary>
/// Kills the player on touch: Respawn ignores repeat calls within one physics step, so overlapping
/// hazards count one death.
/// </summary>
public class spikesScript : MonoBehaviour {
	public AudioClip[] m_deathSounds;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.GetComponent<controlScript>().Respawn();
			// The integer form of Random.Range excludes the upper bound, so any clip index is
			// valid.
			audio.clip = m_deathSounds[Random.Range(0,m_deathSounds.Length)];
			audio.Play();
		}
	}	
	// Update is called once per frame
	void FixedUpdate () {
	
	}
}
