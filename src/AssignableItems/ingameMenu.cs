/*
 * Escape toggles a pause menu by setting Time.timeScale to 0 or 1. While paused, OnGUI draws three
 * stacked buttons to resume, respawn the player or quit.
 */
using UnityEngine;

public class ingameMenu : MonoBehaviour {
	
	private bool showMenu = false;
	public GUISkin skin;
	// Use this for initialization
	void Start () {
	
	}
	
	 void OnGUI () {
		GUI.skin = skin;
		if(showMenu )
		{
			Vector2 buttonDimensions = new Vector2(600,300);
			// Each button is 600 by 100 and centred horizontally. The tops sit at screen centre
			// minus 150, then plus 100 and plus 200, so on a 1080-high screen they fall at y 390,
			// 490 and 590.
			if(GUI.Button(new Rect(Screen.width/2-buttonDimensions.x/2,Screen.height/2-buttonDimensions.y/2,
				buttonDimensions.x,buttonDimensions.y/3),"Resume Game"))
			{
				showMenu = false;
				Time.timeScale = 1;
			}
			if(GUI.Button(new Rect(Screen.width/2-buttonDimensions.x/2,
				Screen.height/2-buttonDimensions.y/2+100,
				buttonDimensions.x,buttonDimensions.y/3),"Reset Level"))
			{
				GameObject player = GameObject.Find("Player");
				player.GetComponent<controlScript>().Respawn();				
				showMenu = false;
				Time.timeScale = 1;
			}
			if(GUI.Button(new Rect(Screen.width/2-buttonDimensions.x/2,
				Screen.height/2-buttonDimensions.y/2+200,
				buttonDimensions.x,buttonDimensions.y/3),"Exit Game"))
			{
				Application.Quit();
			}
		}

	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!showMenu)
			{
				showMenu = true;
				Time.timeScale = 0;
			}
			else if(showMenu)
			{
				showMenu = false;
				Time.timeScale = 1;
			}
		}

	}
}
