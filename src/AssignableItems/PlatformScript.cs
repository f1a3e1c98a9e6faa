/*
 * Picks each platform tile's sprite for the player's ability. Plain tiles draw a random sprite
 * from that ability's list, and corner tiles take the sprite at their corner's index.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformScript : MonoBehaviour {
	public List<Sprite> tilesNormal; 
	public List<Sprite> tilesBouncy; 
	public List<Sprite> tilesFloat; 
	
	public List<Sprite> cornersNormal; 
	public List<Sprite> cornersBouncy; 
	public List<Sprite> cornersFloat; 
	
	public bool isCorner;
	public Corners corner = Corners.TopLeft;
	/// <summary>
	/// Corner values index the corners lists, from TopLeft 0 to BottomRight 3, so each corners list
	/// needs at least four sprites.
	/// </summary>
	public enum Corners {TopLeft, TopRight, BottomLeft, BottomRight, NumCorners};
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setPlatformTile(Ability newStyle)
	{
		SpriteRenderer mySprite = gameObject.GetComponent<SpriteRenderer>();
		switch(newStyle)
		{
			case Ability.Bouncy:
			{
				if(!isCorner)
				{
					// The integer Random.Range excludes its upper bound, so every list entry can
					// be chosen, and each call rerolls the choice.
					mySprite.sprite = tilesBouncy[Random.Range(0,tilesBouncy.Count)];
				}
				else
				{
					mySprite.sprite = cornersBouncy[(int)corner];
				}
				break;
			}
			case Ability.Light:
			{
				if(!isCorner)
				{
					mySprite.sprite = tilesFloat[Random.Range(0,tilesFloat.Count)];
				}
				else
				{
					mySprite.sprite = cornersFloat[(int)corner];
				}
				break;
			}
			case Ability.None:
			default:
			{
				//normal tile
				if(!isCorner)
				{
					mySprite.sprite = tilesNormal[Random.Range(0,tilesNormal.Count)];
				}
				else
				{
					mySprite.sprite = cornersNormal[(int)corner];
				}
				break;
			}
		}
	}
}
