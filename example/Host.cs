// The start: does Unity's part for the game's scripts. It builds each scene in code, runs the frames
// and feeds them the keys, clicks and contacts typed on standard input, one frame a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Objects already sent Start; never cleared, so an object kept through a level load gets Start
	/// only once.
	/// </summary>
	static HashSet<GameObject> s_started = new HashSet<GameObject>();
	/// <summary>
	/// Objects touching the player: sent Stay each physics frame, added by touch, removed by leave,
	/// emptied by Load.
	/// </summary>
	static HashSet<GameObject> s_contacts = new HashSet<GameObject>();
	/// <summary>
	/// Names typed after touch and leave; cleared after the line's first frame, so a repeated line
	/// enters or leaves only once.
	/// </summary>
	static List<string> s_touches = new List<string>();
	static List<string> s_leaves = new List<string>();

	/// <summary>
	/// Prints a block before any input, then one per line, until input ends or a frame calls
	/// Application.Quit.
	/// </summary>
	static void Main()
	{
		Load("IniatilizeSceneUnity");
		Console.WriteLine(Block());
		string line;
		while(!Application.s_quit && (line = Console.ReadLine()) != null)
		{
			Line(line);
			Console.WriteLine(Block());
		}
	}

	//one typed line: the words set this frame's input, a number at the end repeats the frame
	public static void Line(string line)
	{
		// Reset per line: the block shows only this line's log, and an arrow counts as held only
		// for its own line, through all its repeats.
		Debug.s_output.Clear();
		Input.s_horizontal = Input.s_vertical = 0;
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int times = 1;
		for(int i = 0; i < words.Length; i++)
		{
			switch(words[i])
			{
				case "left": Input.s_horizontal = -1; break;
				case "right": Input.s_horizontal = 1; break;
				case "up": Input.s_vertical = 1; break;
				case "down": Input.s_vertical = -1; break;
				case "tab": Input.s_keysDown.Add(KeyCode.Tab); break;
				case "esc": Input.s_keysDown.Add(KeyCode.Escape); break;
				case "space": Input.s_keysDown.Add(KeyCode.Space); break;
				// A line that ends before the words these cases read throws.
				case "click": GUI.s_click = new Vector2(float.Parse(words[++i]), float.Parse(words[++i])); break;
				case "touch": s_touches.Add(words[++i]); break;
				case "leave": s_leaves.Add(words[++i]); break;
				// An integer sets the repeat count, the last one winning, and other words are
				// ignored: "right 30" runs 30 frames with the axis at 1, and "0" runs none.
				default: times = int.TryParse(words[i], out int n) ? n : times; break;
			}
		}
		for(int frame = 0; frame < times && !Application.s_quit; frame++)
		{
			Frame();
			//keys, clicks and contacts only in the first frame
			Input.s_keysDown.Clear();
			GUI.s_click = null;
			s_touches.Clear();
			s_leaves.Clear();
		}
	}

	/// <summary>
	/// Order: Start for objects new to the scene, then, unless paused, FixedUpdate, movement and
	/// contacts, then OnMouseDown on a click, Update, OnGUI, and last any level load asked for in
	/// the frame.
	/// </summary>
	static void Frame()
	{
		// A copy, since scripts may create objects mid-frame; those get no messages until the next
		// frame.
		List<GameObject> scene = GameObject.s_scene.ToList();
		foreach(GameObject g in scene)
		{
			if(s_started.Add(g))
			{
				g.SendMessage("Start");
			}
		}
		// A time scale of 0 skips the physics while Update and OnGUI still run, so the pause menu
		// works; touches typed on a paused line are dropped.
		if(Time.timeScale != 0)
		{
			Send(scene, "FixedUpdate");
			foreach(Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D)))
			{
				// At deltaTime 0.02 a velocity of (5, 0) moves the body 0.1 a frame; nothing here
				// adds gravity or drag.
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			Contacts();
		}
		if(GUI.s_click.HasValue)
		{
			// Sent to every object, not only the one clicked.
			Send(scene, "OnMouseDown");
		}
		Send(scene, "Update");
		GUI.s_drawn.Clear();
		Send(scene, "OnGUI");
		// Loaded after the frame, which still ran on the old scene.
		if(Application.s_levelToLoad != null)
		{
			Load(Application.s_levelToLoad);
		}
	}

	static void Send(List<GameObject> scene, string message)
	{
		foreach(GameObject g in scene)
		{
			g.SendMessage(message);
		}
	}

	//stands in for the physics engine: the contacts between the player and the objects typed
	static void Contacts()
	{
		// Stay goes to older contacts first, then Enter, then Exit: a new contact gets no Stay in
		// its first frame, and one touched and left on the same line gets Enter then Exit
		// together. Unknown names, repeated touches and leaves of objects not in contact are
		// ignored.
		GameObject player = GameObject.Find("Player");
		if(!player)
		{
			return;
		}
		foreach(GameObject other in s_contacts.ToList())
		{
			Contact(player, other, "Stay");
		}
		foreach(GameObject other in s_touches.Select(GameObject.Find).Where(g => g && !s_contacts.Contains(g)))
		{
			s_contacts.Add(other);
			Contact(player, other, "Enter");
		}
		foreach(GameObject other in s_leaves.Select(GameObject.Find).Where(g => g && s_contacts.Contains(g)))
		{
			Contact(player, other, "Exit");
			s_contacts.Remove(other);
		}
	}

	//a trigger's or a collision's message to both objects, a new Collision2D each time; none passes through a collider that is off or missing
	static void Contact(GameObject player, GameObject other, string phase)
	{
		Collider2D mine = player.GetComponent<Collider2D>();
		Collider2D theirs = other.GetComponent<Collider2D>();
		// An off collider silences Stay and Exit too, yet a leave still removes the object from
		// the contacts.
		if(!theirs || !mine.enabled || !theirs.enabled)
		{
			return;
		}
		// Only the other collider decides. A trigger sends each side the other's collider; a solid
		// sends both the same Collision2D, holding the other's collider and the player's velocity
		// as the relative one.
		if(theirs.isTrigger)
		{
			player.SendMessage("OnTrigger" + phase + "2D", theirs);
			other.SendMessage("OnTrigger" + phase + "2D", mine);
		}
		else
		{
			Collision2D collision = new Collision2D();
			collision.collider = theirs;
			collision.relativeVelocity = player.GetComponent<Rigidbody2D>().velocity;
			collision.contacts = new[]{new ContactPoint2D{otherCollider = mine}};
			player.SendMessage("OnCollision" + phase + "2D", collision);
			other.SendMessage("OnCollision" + phase + "2D", collision);
		}
	}

	//replaces the scene with the level's objects, keeping what DontDestroyOnLoad kept
	public static void Load(string level)
	{
		// Cleared so the next frame does not load again; an unknown name leaves only the kept
		// objects.
		Application.s_levelToLoad = null;
		Application.loadedLevelName = level;
		GameObject.s_scene.RemoveAll(g => !g.m_keep);
		s_contacts.Clear();
		if(level == "IniatilizeSceneUnity")
		{
			GameObject music = new GameObject("Music");
			music.AddComponent<AudioSource>().clip = new AudioClip{name = "music"};
			Set(new GameObject("title").AddComponent<IniatilizeSceneScript>(), "audioSource", music);
		}
		else if(level == "tutLevel1")
		{
			BuildTutLevel1();
		}
		else if(level == "winScene")
		{
			GameObject end = new GameObject("endScreen");
			end.AddComponent<SpriteRenderer>().sprite = Art("endScreenOne");
			Set(end.AddComponent<ClickThroughEndScreen>(), "endScreenTwo", Art("endScreenTwo"));
		}
	}

	static void BuildTutLevel1()
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<AudioSource>();
		controlScript control = player.AddComponent<controlScript>();
		control.m_bottomCollider = player.AddComponent<BoxCollider2D>();
		// Tab cycles this array in order and wraps back to None, as the switch test checks.
		control.m_possibleAbilities = new[]{Ability.None, Ability.Bouncy, Ability.Light, Ability.Sticky, Ability.Heavy};
		control.m_maxSpeed = 5;
		control.m_moveForce = 20;
		control.m_jumpForce = 100;
		control.m_sJump = Sound("jump");
		control.m_sHitGround = Sound("hitGround");
		control.m_sShift = Sound("shift");
		control.m_skin = new GUISkin{name = "gameSkin"};
		player.AddComponent<noabilityScript>();
		bouncyScript bouncy = player.AddComponent<bouncyScript>();
		bouncy.m_animName = "bouncer";
		bouncy.m_bounciness = 0.8f;
		bouncy.m_Bounces = new[]{Sound("bounce")};
		lightScript light = player.AddComponent<lightScript>();
		light.m_animName = "floater";
		light.m_mass = 0.5f;
		light.m_gravityScale = 0.2f;
		light.m_FloatSound = Sound("float");
		stickyScript sticky = player.AddComponent<stickyScript>();
		sticky.m_drag = 5;
		HeavyScript heavy = player.AddComponent<HeavyScript>();
		heavy.m_mass = 3;
		heavy.m_gravityScale = 2;
		heavy.jumpForce = 60;
		heavy.m_image = Art("playerHeavy");
		GameObject look = new GameObject("playerSprite");
		look.transform.parent = player.transform;
		look.AddComponent<SpriteRenderer>().sprite = Art("playerNormal");
		look.AddComponent<Animator>();

		FloorScript floor = Solid("floor", false).AddComponent<FloorScript>();
		floor.normalImage = Art("floorNormal");
		floor.bouncyImage = Art("floorBouncy");
		floor.floatImage = Art("floorFloat");
		PlatformScript platform = Solid("platform", false).AddComponent<PlatformScript>();
		platform.tilesNormal = new List<Sprite>{Art("tileNormal")};
		platform.tilesBouncy = new List<Sprite>{Art("tileBouncy")};
		platform.tilesFloat = new List<Sprite>{Art("tileFloat")};
		GameObject hazard = Solid("hazard", true);
		hazard.AddComponent<Animator>();
		HazardScript hazardScript = hazard.AddComponent<HazardScript>();
		hazardScript.canDisable = true;
		hazardScript.m_deathSounds = new[]{Sound("burn")};
		Solid("spikes", true).AddComponent<spikesScript>().m_deathSounds = new[]{Sound("stab")};
		GameObject current = Solid("current", true);
		current.tag = "Current";
		// Up turned 30 degrees by the stub rotation is (-0.5, 0.866), the direction the light test
		// expects from the current.
		current.transform.rotation = new Quaternion{m_degreesAboutZ = 30};
		current.AddComponent<currentScript>();
		Solid("door", true).AddComponent<doorScript>();
		new GameObject("menu").AddComponent<ingameMenu>().skin = new GUISkin{name = "menuSkin"};
	}

	//a level object with its sprite, its sound and its collider
	static GameObject Solid(string name, bool trigger)
	{
		GameObject solid = new GameObject(name);
		solid.AddComponent<SpriteRenderer>().sprite = Art(name);
		solid.AddComponent<AudioSource>();
		// Hazard, spikes, current and door are triggers; floor and platform are solid, so they get
		// collision messages.
		solid.AddComponent<BoxCollider2D>().isTrigger = trigger;
		return solid;
	}

	static Sprite Art(string name)
	{
		return new Sprite{name = name};
	}

	static AudioClip Sound(string name)
	{
		return new AudioClip{name = name};
	}

	//sets a [SerializeField] private field, as the scene file would
	static void Set(object target, string field, object value)
	{
		// A name that is no private instance field makes GetField return null and SetValue throw.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	//the level, the player, each object and its sprite, what the last frame drew and what the line played, logged or loaded
	public static string Block()
	{
		List<string> lines = new List<string>{"level " + Application.loadedLevelName};
		GameObject player = GameObject.Find("Player");
		if(player)
		{
			Rigidbody2D body = player.GetComponent<Rigidbody2D>();
			// A Player without a Rigidbody2D or a controlScript makes this throw.
			lines.Add("player at " + player.transform.position + " velocity " + body.velocity + " " + player.GetComponent<controlScript>().m_currentAbility
				+ " mass " + body.mass + " gravity " + body.gravityScale);
		}
		foreach(GameObject g in GameObject.s_scene)
		{
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			Animator anim = g.GetComponent<Animator>();
			// Name, sprite name or hidden, local scale and position for children only, then the
			// animator state and the bool parameters that are true; integers show only inside the
			// state, as in "hazard: hazard anim transitionInt=1".
			lines.Add(g.name + (sprite ? ": " + (sprite.enabled ? sprite.sprite.name : "hidden") : "")
				+ (g.transform.parent ? " scale " + g.transform.localScale + " at " + g.transform.localPosition : "")
				+ (anim ? " anim " + anim.m_state + string.Concat(anim.m_parameters.Where(p => true.Equals(p.Value)).Select(p => " " + p.Key)) : ""));
		}
		lines.AddRange(GUI.s_drawn);
		lines.AddRange(Debug.s_output);
		// With WriteLine's own newline this leaves a blank line between blocks.
		return string.Join("\n", lines) + "\n";
	}
}
