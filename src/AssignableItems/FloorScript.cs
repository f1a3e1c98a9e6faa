/*
 * Swaps this floor tile's sprite to match the player's current ability, picking one of three
 * images set in the inspector.
 */
using UnityEngine;

public class FloorScript : MonoBehaviour {
	
	public Sprite normalImage;
	public Sprite bouncyImage;
	public Sprite floatImage;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setFloorImage(Ability newStyle)
	{
		SpriteRenderer mySprite = gameObject.GetComponent<SpriteRenderer>();
		switch(newStyle)
		{
			case Ability.Bouncy:
			{
				mySprite.sprite = bouncyImage;
				break;
			}
			case Ability.Light:
			{
				mySprite.sprite = floatImage;
				break;
			}
			// Sticky, Heavy and any other value fall through to the normal image.
			case Ability.None:
			default:
			{
				//normal tile
				mySprite.sprite = normalImage;
				break;
			}
		}
	}
}
