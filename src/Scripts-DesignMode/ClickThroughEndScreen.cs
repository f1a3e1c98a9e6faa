/*
 * Space, or a mouse click on this object, advances a two-step end screen: the first accepted press
 * shows the second sprite and the second press loads the named scene. Each accepted press sets
 * delay to 2 seconds, and input is ignored until it counts down below zero.
 */
using UnityEngine;

public class ClickThroughEndScreen : MonoBehaviour {
	[SerializeField]
	private Sprite endScreenTwo;
	private SpriteRenderer mySpriteRenderer;
	
	private int clickCount;
	private float delay;
	
	// Use this for initialization
	void Start () {
		mySpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		delay -= Time.deltaTime;
		if(Input.GetKeyDown(KeyCode.Space) && delay <0){
			delay = 2f;
			clickCount++;
			if(clickCount == 1 && mySpriteRenderer != null){
				mySpriteRenderer.sprite = endScreenTwo;
			}
			else if(clickCount == 2){
				Application.LoadLevel("IniatilizeSceneUnity");
			}
		}
	}
	void OnMouseDown(){
		if(delay < 0){
			delay = 2f;
			clickCount++;
			if(clickCount == 1 && mySpriteRenderer != null){
				mySpriteRenderer.sprite = endScreenTwo;
			}
			else if(clickCount == 2){
				Application.LoadLevel("IniatilizeSceneUnity");
			}
		}
	}
}
