using UnityEngine;

public class doorScript : MonoBehaviour {
	/// <summary>
	/// Loaded when the player touches the door; Application.LoadLevel needs it in the build
	/// settings.
	/// </summary>
	public string m_sceneName = "winScene";
	private AudioSource myAudioSource;
	private bool ended = false;
	// Use this for initialization
	void Start () {
		myAudioSource = gameObject.GetComponent<AudioSource>();
	}
	// Update is called once per frame
	void FixedUpdate () {
		if(myAudioSource != null && ended == true)
		{
			if(!myAudioSource.isPlaying)
			{
				Application.LoadLevel(m_sceneName);
			}
		}
	}
	//end player if they reach the door
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "Player")
		{
			Application.LoadLevel(m_sceneName);
		}
	}
}
