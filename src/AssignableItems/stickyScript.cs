using UnityEngine;

//helper script for activating the sticky ability on the player avatar
public class stickyScript : abilityScript {
	Rigidbody2D m_rigidbody;
	int m_contactCount;
	// Use this for initialization
	void Start () {
		m_rigidbody = gameObject.GetComponent<Rigidbody2D>();
		m_abilityType = Ability.Sticky;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		// Counted even while inactive, so gravity returns only after every touching collider has
		// left.
		m_contactCount++;
		if(m_active)
		{
			m_rigidbody.gravityScale = 0.0f;
		}
	}
	void OnCollisionExit2D(Collision2D coll)
	{
		m_contactCount--;
		if(m_active && m_contactCount == 0)
		{
			m_rigidbody.gravityScale = m_gravityScale;
		}
	}
}
