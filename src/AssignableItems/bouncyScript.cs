/*
 * While Bouncy is active, each new collision sets the velocity from the relative velocity and
 * plays a random bounce clip.
 */
using UnityEngine;

public class bouncyScript : abilityScript {
	
	public AudioClip[] m_Bounces;
	public float m_bounciness = 1.0f;
	public float m_bounceJumpFactor = 0.2f;
	// Use this for initialization
	void Start () {
		m_abilityType = Ability.Bouncy;
	}

	// Update is called once per frame
	void FixedUpdate () {
	
	}

	void OnCollisionEnter2D(Collision2D collision) 
	{
		if(m_active)
		{
			Vector2 bounceVec = collision.relativeVelocity*m_bounciness;
			// For example, with m_bounciness 1 a relative velocity of (2, 6) becomes a velocity of
			// (2, -6).
			bounceVec.y *= -1;
			rigidbody2D.velocity = bounceVec;
			
			audio.clip = m_Bounces[Random.Range(0,m_Bounces.Length)];
			audio.Play();
		}
	}
}
