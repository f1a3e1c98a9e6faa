using UnityEngine;

//helper script for deactivating all abilities on the player avatar
public class noabilityScript : abilityScript {
	// Use this for initialization
	void Start () {
		// Captures the body's starting values, so activating None restores them.
		m_mass = rigidbody2D.mass;
		m_drag = rigidbody2D.drag;
		m_gravityScale = rigidbody2D.gravityScale;
		m_abilityType = Ability.None;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
