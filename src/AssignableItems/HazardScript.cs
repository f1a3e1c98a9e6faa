/*
 * Kills the player on contact with a respawn and a random death sound. When told the player's
 * ability, it picks an animator transition code and may hide the hazard entirely.
 */
using UnityEngine;

public class HazardScript : MonoBehaviour {
	public AudioClip[] m_deathSounds;
	public bool canBeFire = false;
	public bool canDisable = false;
	public bool isVoid = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.GetComponent<controlScript>().Respawn();
			audio.clip = m_deathSounds[Random.Range(0,m_deathSounds.Length)];
			audio.Play();
		}
	}
	public void setHazardAnim(Ability newStyle)
	{
		Debug.Log("setHazardAnim: "+newStyle);
		int transInt = 0;
		SpriteRenderer mySprite = gameObject.GetComponent<SpriteRenderer>();
		// Sprite and collider are turned back on first, so a hazard hidden by an earlier Bouncy
		// switch returns for any other ability.
		mySprite.enabled = true;
		BoxCollider2D myCollider = gameObject.GetComponent<BoxCollider2D>();
		myCollider.enabled = true;
		
		if(newStyle == Ability.Bouncy && !isVoid && canDisable)
		{
			transInt = 4;
			mySprite.enabled = false;
			myCollider.enabled = false;
		}
		else
		{
			switch(newStyle)
			{
				case Ability.Bouncy:
				{
					transInt = 2;
					break;
				}
				case Ability.Light:
				{
					transInt = 3;
					break;
				}
				case Ability.None:
				default:
				{
					//normal tile
					if(!canBeFire)
					{
						transInt = 1;
					}
					break;
				}
			}
		}
		Animator myAnimator = gameObject.GetComponent<Animator>();
		myAnimator.SetInteger("transitionInt",transInt);
		// Update(0) makes the Animator act on the new integer at once. Setting it back to -1
		// afterwards stops the same transition from firing again on later frames.
		myAnimator.Update(0);
		myAnimator.SetInteger("transitionInt",-1);
	}
}
