using UnityEngine;

public class IniatilizeSceneScript : MonoBehaviour {
	
	[SerializeField]
	private GameObject audioSource;
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space))
		{
			// Keeps the audio object alive through the load, so it carries into tutLevel1.
			DontDestroyOnLoad(audioSource);
			Application.LoadLevel("tutLevel1");
		}
	}
}
