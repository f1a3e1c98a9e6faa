// Stands in for the Unity engine: bodies, colliders, sprites, sounds and animators.
// No physics world, no rendering and no sound: the host moves the bodies and reports the contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float mass = 1;
		/// <summary>
		/// Only stored here; nothing applies gravity or drag, as Unity's physics would.
		/// </summary>
		public float drag;
		public float gravityScale = 1;
		public Vector2 velocity;

		//changes the velocity by force / mass over one physics step
		public void AddForce(Vector2 force)
		{
			velocity = velocity + force * (Time.deltaTime / mass);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
	}

	public struct ContactPoint2D
	{
		public Collider2D otherCollider;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.s_output.Add("play " + clip.name);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool enabled = true;
	}

	//no state machine: a trigger moves straight to the state of its name, Update to the parameters as they stand
	public class Animator : Behaviour
	{
		public Dictionary<string, object> m_parameters = new Dictionary<string, object>();
		public string m_state = "";

		public void SetBool(string name, bool value)
		{
			m_parameters[name] = value;
		}
		public void SetInteger(string name, int value)
		{
			m_parameters[name] = value;
		}
		public void SetTrigger(string name)
		{
			m_state = name;
		}
		public void Update(float deltaTime)
		{
			m_state = string.Join(" ", m_parameters.Select(p => p.Key + "=" + p.Value));
		}
	}
}
