/*
 * A base component carries one ability's physics settings, which activate copies into the player's
 * Rigidbody2D before firing an animator trigger. Subclasses set m_abilityType in Start, and
 * controlScript matches components by that type when switching.
 */
using UnityEngine;
using System.Collections.Generic;

public enum Ability
{
	None,
	Bouncy,
	Sticky,
	Light,
	Heavy,
	/// <summary>
	/// A count sentinel, used as the capacity of s_colors rather than as a real ability.
	/// </summary>
	AbilitySize
	
};

public class abilityScript : MonoBehaviour {
	public float m_mass = 1.0f;
	public float m_drag;
	public float m_gravityScale = 1.0f;
	public Sprite m_image;
	
	protected bool m_active = false;
	protected Ability m_abilityType = Ability.None;
	public string m_animName = "normal";
	
	public static Dictionary<Ability,Color> s_colors = new Dictionary<Ability, Color>((int)Ability.AbilitySize){{Ability.None,Color.black},
																				  {Ability.Bouncy,Color.yellow},
																				  {Ability.Light,Color.cyan},
																				  {Ability.Heavy,Color.red},
																				  {Ability.Sticky,Color.green}};

	public static string[] m_animNames = {"normal","floater","bouncer"};

	public bool isActive
	{
		get {
			return m_active;
		}
	}
	public virtual void activate() 
	{
		m_active = true;
		rigidbody2D.mass = m_mass;
		rigidbody2D.drag = m_drag;
		rigidbody2D.gravityScale = m_gravityScale;
		SpriteRenderer sprRender = gameObject.GetComponentInChildren<SpriteRenderer>();
		// The m_animName trigger fires only when a child SpriteRenderer exists, and it goes to the
		// first child Animator.
		if(sprRender)
		{
		Animator anim = GetComponentInChildren<Animator>();
		anim.SetTrigger(m_animName);
		print("sprRender exists");
		}
		
	}
	public virtual void deactivate() 
	{
		m_active = false;
	}
	public Ability getAbilityType()
	{
		return m_abilityType;
	}
}
