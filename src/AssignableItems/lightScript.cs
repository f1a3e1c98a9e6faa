using UnityEngine;

//helper script for activating the light ability on the player avatar
public class lightScript : abilityScript {
	private bool m_isFloating;
		
	public AudioClip m_FloatSound;
	/// <summary>
	/// Changed only inside a current, so it keeps the last current's force until another one is
	/// entered.
	/// </summary>
	private Vector2 m_floatForce = Vector2.up;
	// Use this for initialization
	void Start () {
		m_abilityType = Ability.Light;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		//float player up
		if(m_active && m_isFloating)
		{
			rigidbody2D.AddForce(m_floatForce);
		}
	}
	void OnTriggerStay2D(Collider2D collider)
	{
		//change floating behavior upon entering a floating zone
		if(m_active && collider.gameObject.tag == "Current")
		{
			// Strength along the current's local up: strength 10 with a 90 degree z rotation
			// pushes left at 10.
			m_floatForce = collider.gameObject.transform.rotation * (collider.gameObject.GetComponent<currentScript>().m_Strength * Vector2.up);
			
			//make a noise when entering a floating zone
			if(!m_isFloating)
			{
				audio.clip = m_FloatSound;
				audio.Play();
			}
			m_isFloating = true;
		}
	}
	//deactivates the light ability and stops floating
	public override void deactivate() 
	{
		m_active = false;
		m_isFloating = false;
	}
	void OnTriggerExit2D(Collider2D collider)
	{
		//stop floating upon exiting a current zone
		if(m_active && collider.gameObject.tag == "Current")
		{
			m_isFloating = false;
			
			//make a noise upon exiting a floating zone
			audio.clip = m_FloatSound; 
			audio.Play();
		}
		
	}
}
