using UnityEngine;

//helper script for activating the heavy ability on the player avatar
public class HeavyScript : abilityScript {
	public float jumpForce;
	float prevJumpforce;
	// Use this for initialization
	void Start () {
		m_abilityType = Ability.Heavy;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(m_active)
		{
		}
	}
	public override void activate()
	{
		m_active = true;
		rigidbody2D.mass = m_mass;
		rigidbody2D.drag = m_drag;
		rigidbody2D.gravityScale = m_gravityScale;
		
		SpriteRenderer sprRender = gameObject.GetComponentInChildren<SpriteRenderer>();
		sprRender.sprite = m_image;
		controlScript cs = gameObject.GetComponent<controlScript>();
		// Kept for deactivate; activating twice in a row would keep Heavy's own force.
		prevJumpforce = cs.m_jumpForce;
		cs.m_jumpForce = jumpForce;
	}
	
	public override void deactivate()
	{
		controlScript cs = gameObject.GetComponent<controlScript>();
		// Only the jump force is put back; mass, drag, gravity and sprite stay as set.
		cs.m_jumpForce = prevJumpforce;
		m_active = false;
	}
}
