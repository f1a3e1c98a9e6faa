/*
 * Drives the player avatar. Each physics step it reads input for movement and a decaying jump,
 * tracks ground contact through collisions, and stretches and flips the sprite. Tab cycles through
 * m_possibleAbilities, and Switch deactivates the old ability component, activates the new one and
 * restyles every platform, floor and hazard in the scene. Respawn is guarded so that several hits
 * in one physics step count as one death.
 */
using UnityEngine;
using System.Collections.Generic;

public class controlScript : MonoBehaviour {
	public AudioClip m_sJump,m_sHitGround,m_sShift;

	private bool m_isWalking;
	public float m_maxSpeed;
	public float m_moveForce;
	public float m_jumpForce;
	public float m_JumpLength = 10;
	public float idleScale = 1.0f;
	private int idleTimeCount;
	private bool m_jump;
	private bool m_grounded;
	private Vector3 m_startingPosition;
	private List<Collider2D> listOfColliders = new List<Collider2D>();
	public bool m_facingRight = true;
	
	public float m_streachFactor = 1.2f;
	
	public Ability[] m_possibleAbilities;
	public Ability m_currentAbility
	{
		get{ return m_possibleAbilities[m_currentAbilityIndex];
		}
		// A value missing from m_possibleAbilities stores index -1, which the getter cannot index,
		// so only listed abilities should be assigned.
		set{m_currentAbilityIndex = new List<Ability>(m_possibleAbilities).IndexOf(value);}
	}
	private int m_currentAbilityIndex = 0;
	
	public Collider2D m_bottomCollider;
	
	private float m_currentJumpFrame;
	private float m_currentJumpForce;
	
	public GUISkin m_skin;
	/// <summary>
	/// The count is static, so it lasts across scene loads.
	/// </summary>
	private static int m_deathCount;
	void Start () {
		m_startingPosition = transform.position;
		m_currentJumpForce = m_jumpForce;
		idleTimeCount = 0;
		updateLevelTiles();
	}
	
	// Update is called once per frame
	bool m_respawning;
	void Update () {
		if(Input.GetKeyDown(KeyCode.Tab))
		{
			// The index wraps around: with three abilities, index 2 goes to 0.
			Ability newAbility = m_possibleAbilities[(m_currentAbilityIndex+1)%m_possibleAbilities.Length];
			Switch(newAbility);
		}
	}
	void FixedUpdate()
	{
		// The flag is cleared each physics step, so Respawn counts at most one death between
		// steps.
		m_respawning = false;
		GetComponentInChildren<Animator>().SetBool("blink",Random.Range(0f,1f) > 0.99f);
		
		float h = Input.GetAxis("Horizontal");
		
		//move the player horizontally
		if(h * rigidbody2D.velocity.x < m_maxSpeed)
		{
			// Force is added unless the player already moves in the input direction at m_maxSpeed
			// or faster. Pushing against the current motion always gets force because h times the
			// velocity is then negative.
			rigidbody2D.AddForce(h*Vector2.right*m_moveForce);
		}
		//set animation boolean for "walking"
		if(Mathf.Abs(rigidbody2D.velocity.x) > 1.0f && !m_isWalking)
		{
			GetComponentInChildren<Animator>().SetBool("walk",true);
			m_isWalking = true;
		}
		//stop walking animation if moving too slow
		if(m_isWalking)
		{
			if(Mathf.Abs(rigidbody2D.velocity.x) < 0.1f)
			{
				GetComponentInChildren<Animator>().SetBool("walk",false);
				m_isWalking = false;
			}
		}
	
		//cap player horizontal velocity
		if(Mathf.Abs(rigidbody2D.velocity.x)>m_maxSpeed)
		{
			rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x)*m_maxSpeed,rigidbody2D.velocity.y);
		}
		
		//check if player jumps
		float v = Input.GetAxis("Vertical");
		if(v > 0.0f && m_grounded)
		{
			// Light starts its jump with a fifth of m_jumpForce.
			m_currentJumpForce = m_currentAbility == Ability.Light? m_jumpForce*0.2f :m_jumpForce;
			//start jump
			m_jump = true;
			//play jump sound
			
			audio.clip = m_sJump;
			audio.Play();
			
			//player is no longer grounded
			m_grounded = false;
		}
		//jump up for the remaining frames
		if(m_jump)
		{
			//bouncy and moving too fast, don't jump
			if(m_currentAbility != Ability.Bouncy || rigidbody2D.velocity.magnitude <= 0.1)
			{
				// Mathf.Sign gives -1 for negative v, so holding down during a jump pushes the
				// player downward.
				rigidbody2D.AddForce(Vector2.up * m_currentJumpForce*Mathf.Sign(v));
			}
		}
		if(v>0.0f && m_jump)
		{
			m_currentJumpFrame++;
			// The force decays on each held step. With m_jumpForce 100, the pushes are about 100,
			// 83, 69, 58 and so on.
			m_currentJumpForce/=1.2f;
		}
		//end player jump, if let go of jump key or spent too many frames jumping
		if(m_jump)
		{
			// The jump ends on release, or once the counter reaches m_JumpLength (10 by default).
			// The force is then reset for the next jump.
			if(v == 0 || m_currentJumpFrame == m_JumpLength)
			{
				m_jump = false; 
				m_currentJumpFrame = 0;
				m_currentJumpForce = m_jumpForce;
			}
		}
		
		//animation choices
		float streach = Mathf.Lerp(1.0f,m_streachFactor,Mathf.Abs(rigidbody2D.velocity.y)/7);
		// The stretch runs from 1 at rest to m_streachFactor at a vertical speed of 7 or more, and
		// x is scaled by its inverse. At speed 3.5 with factor 1.2, y becomes 1.1 and x about
		// 0.91.
		GetComponentInChildren<SpriteRenderer>().transform.localScale= new Vector3(1.0f/streach,streach,1.0f);
		
		//check to change orientation of the graphical representation of the player
	    if(!(h>=0) || m_facingRight || (h<0 && m_facingRight) )
		{
			Vector3 scale = GetComponentInChildren<SpriteRenderer>().transform.localScale; 
			scale.x *= -1;
            GetComponentInChildren<SpriteRenderer>().transform.localScale = scale;
			m_facingRight = scale.x > 0f;

		}
		
		//light ability idle animation
		if(m_currentAbility == Ability.Light && rigidbody2D.velocity == Vector2.zero)
		{
			// x = sin(2t/100) and y = cos(t/100) trace a figure-eight of size idleScale while
			// Light is at rest.
			float xScale = Mathf.Sin(2*((float) idleTimeCount/100));
			float yScale = Mathf.Sin((float)idleTimeCount/100 + Mathf.PI/2);
			Vector3 newPosition = new Vector3(xScale*idleScale,yScale*idleScale,0);
			GetComponentInChildren<SpriteRenderer>().transform.localPosition = newPosition;
			idleTimeCount++;
		}
	}
	
	//display death counter
	public void OnGUI()
	{
		// The death count is drawn zero-padded to three digits, so 7 shows as 007.
		GUI.skin = m_skin;
		
		//death counter
		GUI.Label(new Rect(Screen.width * 0.06f,Screen.height * 0.09f,200,200),m_deathCount.ToString("D3"));
	}
	
	//switch abilities
	public void Switch(Ability to_ability)
	{
		if(m_currentAbility == Ability.Light)
		{
			GetComponentInChildren<SpriteRenderer>().transform.localPosition = Vector3.zero;
		}
	 	var abilities = new List<abilityScript>(GetComponents<abilityScript>());
		
		//turn off current ability
		abilityScript currentAbility = abilities.Find(delegate(abilityScript a){ return a.getAbilityType() == m_currentAbility; });
		// Ability components are matched by getAbilityType, so each ability needs one component
		// whose Start set that type.
		if(currentAbility)
		{
			currentAbility.deactivate();
		}
		
		//turn on new ability
		abilityScript newAbilityScript = abilities.Find(delegate(abilityScript a){ return a.getAbilityType() == to_ability; });
		if(newAbilityScript)
		{
			newAbilityScript.activate();
			// The current ability and the level styling change only when a component for the new
			// ability is found.
			m_currentAbility = to_ability;
			updateLevelTiles();
		}
	}
	
	//respawn player
	public void Respawn()
	{
		if(!m_respawning)
		{
			m_respawning = true;
			m_deathCount++;
			rigidbody2D.velocity = Vector2.zero;
			transform.position = m_startingPosition;
		}
	}
	private void updateLevelTiles()
	{
		// Passes the current ability to every platform, floor and hazard in the scene. Start calls
		// this too, so the level matches the starting ability.
		PlatformScript[] tiles = (PlatformScript[])FindObjectsOfType(typeof(PlatformScript));
		foreach(var tile in tiles)
		{
			tile.setPlatformTile(m_currentAbility);

		}
		FloorScript[] floors = (FloorScript[]) FindObjectsOfType(typeof(FloorScript));
		foreach(var floor in floors)
		{
			floor.setFloorImage(m_currentAbility);
		}
		HazardScript[] hazards = (HazardScript[]) FindObjectsOfType(typeof(HazardScript));
		foreach(var hazard in hazards)
		{
			hazard.setHazardAnim(m_currentAbility);
		}
	}
	void OnCollisionEnter2D(Collision2D collision)
	{
		//only make a noise on hitting hard ground
		if(collision.relativeVelocity.magnitude > 2)
		{
			audio.clip = m_sHitGround;
			audio.Play();
		}
		
		listOfColliders.Add(collision.collider);
		// Grounded is set only when the first contact point's otherCollider is m_bottomCollider.
		if(collision.contacts[0].otherCollider == m_bottomCollider)
		{
			m_grounded = true;				
	
		}
	}
	
	void OnCollisionExit2D(Collision2D collision)
	{
		listOfColliders.Remove(collision.collider);
		if(m_grounded == true && collision.contacts[0].otherCollider == m_bottomCollider)
		{
			//only the floor it is still grounded
			if(listOfColliders.Count == 0)
			{
				// Grounded clears only after every tracked contact has ended, so leaving one
				// surface while still touching another keeps the player grounded.
				m_grounded = false;
			}
		}
	}
}
