/*
 * Drives the scenes through Host.Load and Host.Line, then checks the player's components found by
 * name, the drawn GUI lines, the log and the loaded level. Play loads a level and runs one empty
 * line so the new objects get Start before the typed lines run. The numbers follow from the stub's
 * fixed deltaTime of 0.02 and the values BuildTutLevel1 sets. The scene list and any objects kept
 * through loads carry over from test to test, since Load removes only what is not kept.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

//each test plays typed lines through the example's scenes and frame loop; they share the engine's statics, so they run one at a time
public class GameTests
{
	/// <summary>
	/// Undoes what an earlier test may leave: a pause, a quit that would stop Line from running
	/// frames, and keys not yet cleared.
	/// </summary>
	public GameTests()
	{
		Time.timeScale = 1;
		Application.s_quit = false;
		Input.s_keysDown.Clear();
	}

	static Rigidbody2D Body { get { return GameObject.Find("Player").GetComponent<Rigidbody2D>(); } }
	static controlScript Control { get { return GameObject.Find("Player").GetComponent<controlScript>(); } }
	static GameObject Look { get { return GameObject.Find("playerSprite"); } }

	static void Play(string level, params string[] lines)
	{
		Host.Load(level);
		Host.Line("");
		foreach(string line in lines)
		{
			Host.Line(line);
		}
	}

	static string Sprite(string name)
	{
		SpriteRenderer sprite = GameObject.Find(name).GetComponent<SpriteRenderer>();
		return sprite.enabled ? sprite.sprite.name : "hidden";
	}

	static bool Walking()
	{
		// False when the parameter is missing or is not the bool true.
		return true.Equals(Look.GetComponent<Animator>().m_parameters.GetValueOrDefault("walk"));
	}

	/// <summary>
	/// The second word of the first label drawn, so "label 002" reads as 2; throws if the last
	/// frame drew no label.
	/// </summary>
	static int Deaths()
	{
		return int.Parse(GUI.s_drawn.First(l => l.StartsWith("label")).Split(' ')[1]);
	}

	[Fact]
	public void Title_SpaceLoadsTheLevelAndKeepsTheMusic()
	{
		Play("IniatilizeSceneUnity", "space");
		Assert.Equal("tutLevel1", Application.loadedLevelName);
		Assert.Contains("Music", Host.Block());
		Assert.True(GameObject.Find("Player"));
	}

	[Fact]
	public void Door_LoadsTheWinScene()
	{
		Play("tutLevel1", "touch door");
		Assert.Equal("winScene", Application.loadedLevelName);
		Assert.Equal("endScreenOne", Sprite("endScreen"));
	}

	[Theory]
	[InlineData("space")]
	[InlineData("click 640 360")]
	public void EndScreen_PagesOnceEveryTwoSeconds(string page)
	{
		Play("winScene", page);
		Assert.Equal("endScreenTwo", Sprite("endScreen"));
		// The ignored page and 99 idle frames are 100 frames of 0.02 s, two seconds after the
		// first page, so the following page is accepted.
		Host.Line(page);
		Host.Line("99");
		Assert.Equal("winScene", Application.loadedLevelName);
		Host.Line(page);
		Assert.Equal("IniatilizeSceneUnity", Application.loadedLevelName);
	}

	[Fact]
	public void Walk_PushesUpToTheMaxSpeedAndFacesTheWay()
	{
		Play("tutLevel1", "right 2");
		Assert.False(Walking());
		Host.Line("right");
		Assert.True(Walking());
		Assert.True(Look.transform.localScale.x > 0);
		Host.Line("right 30");
		// The speed stops exactly at m_maxSpeed, 5 here, so the floats compare without tolerance.
		Assert.Equal(Control.m_maxSpeed, Body.velocity.x);
		Host.Line("left");
		Assert.True(Look.transform.localScale.x < 0);
		// A spike touch sends the player back, and the walk flag is off by the next frame.
		Host.Line("touch spikes");
		Host.Line("");
		Assert.False(Walking());
	}

	[Fact]
	public void Jump_OnlyFromTheGroundWeakeningUntilItEnds()
	{
		Play("tutLevel1", "up");
		Assert.Equal(0, Body.velocity.y);
		Host.Line("touch floor");
		Host.Line("up");
		float first = Body.velocity.y;
		// One push of m_jumpForce over a step at mass 1: 100 × 0.02 = 2.
		Assert.Equal(Control.m_jumpForce * Time.deltaTime, first, 3);
		Host.Line("up");
		Assert.InRange(Body.velocity.y - first, 0.01f, first - 0.01f);
		Host.Line("up 8");
		float top = Body.velocity.y;
		Host.Line("up 5");
		// The jump has ended by now, and with no gravity in the host the vertical speed then stays
		// put.
		Assert.Equal(top, Body.velocity.y);

		//let go: the jump ends, and up does not start another in mid-air
		Play("tutLevel1", "touch floor", "up 2", "");
		float letGo = Body.velocity.y;
		Host.Line("up 3");
		Assert.Equal(letGo, Body.velocity.y);

		//jump off the floor, land on the platform and walk off it: no jump in mid-air
		Play("tutLevel1", "touch floor", "up", "leave floor", "touch platform", "leave platform", "");
		float offLedge = Body.velocity.y;
		Host.Line("up");
		Assert.Equal(offLedge, Body.velocity.y);
	}

	[Fact]
	public void Jump_LightPushesAFifthAndBouncyNotWhileMoving()
	{
		Play("tutLevel1", "tab", "tab", "touch floor", "up");
		// Two tabs give Light, mass 0.5: 100 × 0.2 × 0.02 / 0.5 = 0.8.
		Assert.Equal(Control.m_jumpForce * 0.2f * Time.deltaTime / Body.mass, Body.velocity.y, 3);
		Play("tutLevel1", "tab", "right 5", "touch floor", "up");
		// One tab gives Bouncy, and while moving, up does not jump.
		Assert.Equal(0, Body.velocity.y);
	}

	static string Styles()
	{
		// Floor sprite, platform sprite, hazard sprite or hidden, and the hazard animator's state.
		return Sprite("floor") + " " + Sprite("platform") + " " + Sprite("hazard") + " " + GameObject.Find("hazard").GetComponent<Animator>().m_state;
	}

	[Fact]
	public void Switch_CyclesTheAbilitiesAndRestylesTheLevel()
	{
		Play("tutLevel1");
		Assert.Equal("floorNormal tileNormal hazard transitionInt=1", Styles());
		Host.Line("tab");
		Assert.Equal(Ability.Bouncy, Control.m_currentAbility);
		Assert.False(GameObject.Find("Player").GetComponent<noabilityScript>().isActive);
		Assert.True(GameObject.Find("Player").GetComponent<bouncyScript>().isActive);
		Assert.Equal("bouncer", Look.GetComponent<Animator>().m_state);
		Assert.Equal("floorBouncy tileBouncy hidden transitionInt=4", Styles());
		Host.Line("tab");
		Assert.Equal(Ability.Light, Control.m_currentAbility);
		Assert.Equal(new[]{0.5f, 0.2f}, new[]{Body.mass, Body.gravityScale});
		Assert.Equal("floorFloat tileFloat hazard transitionInt=3", Styles());
		Host.Line("tab");
		Host.Line("tab");
		Assert.Equal(Ability.Heavy, Control.m_currentAbility);
		Host.Line("tab");
		Assert.Equal(Ability.None, Control.m_currentAbility);
		Assert.Equal("floorNormal tileNormal hazard transitionInt=1", Styles());
	}

	[Fact]
	public void Bouncy_ThrowsBackOffSolidsAndPassesHazards()
	{
		Play("tutLevel1", "tab", "touch floor", "up");
		Vector2 hit = Body.velocity;
		Host.Line("touch platform");
		// Bouncing off the solid platform flips y and scales by m_bounciness 0.8: (0, 2) becomes
		// (0, -1.6).
		Assert.Equal(new Vector2(hit.x, -hit.y) * 0.8f, Body.velocity);
		Assert.Contains("play bounce", Debug.s_output);
		int deaths = Deaths();
		Host.Line("touch hazard");
		Assert.Equal(deaths, Deaths());
	}

	[Fact]
	public void Sticky_HasNoGravityWhileTouchingAnything()
	{
		Play("tutLevel1");
		// A non-zero gravity scale so the restore can be seen; three tabs then give Sticky.
		GameObject.Find("Player").GetComponent<stickyScript>().m_gravityScale = 0.5f;
		Host.Line("tab");
		Host.Line("tab");
		Host.Line("tab");
		Host.Line("touch floor touch platform");
		Assert.Equal(0, Body.gravityScale);
		Host.Line("leave floor");
		Assert.Equal(0, Body.gravityScale);
		Host.Line("leave platform");
		Assert.Equal(0.5f, Body.gravityScale);
	}

	[Fact]
	public void Light_FloatsAlongTheCurrentAndBobsStandingStill()
	{
		Play("tutLevel1", "tab", "tab", "");
		// Standing still as Light bobs the child sprite off its rest position.
		Assert.NotEqual(Vector3.zero, Look.transform.localPosition);
		Host.Line("touch current 2");
		Assert.Contains("play float", Debug.s_output);
		Host.Line("");
		// The float sound plays on entering the current, not while staying in it.
		Assert.DoesNotContain("play float", Debug.s_output);
		float push = GameObject.Find("current").GetComponent<currentScript>().m_Strength * Time.deltaTime / Body.mass;
		// The stub turns up by 30 degrees to (-0.5, 0.866), scaled by one push at mass 0.5.
		Assert.Equal(-0.5f * push, Body.velocity.x, 3);
		Assert.Equal(0.866f * push, Body.velocity.y, 3);
		Host.Line("leave current");
		Vector2 left = Body.velocity;
		Host.Line("3");
		Assert.Equal(left, Body.velocity);
		Host.Line("tab");
		Assert.Equal(Vector3.zero, Look.transform.localPosition);
	}

	[Fact]
	public void Heavy_SetsTheJumpForceAndSpriteAndGivesTheForceBack()
	{
		Play("tutLevel1");
		float normal = Control.m_jumpForce;
		Host.Line("tab");
		Host.Line("tab");
		Host.Line("tab");
		Host.Line("tab");
		// Four tabs reach Heavy, whose jumpForce of 60 replaces the player's 100; the fifth tab
		// restores it.
		Assert.Equal(GameObject.Find("Player").GetComponent<HeavyScript>().jumpForce, Control.m_jumpForce);
		Assert.Equal("playerHeavy", Sprite("playerSprite"));
		Host.Line("tab");
		Assert.Equal(normal, Control.m_jumpForce);
	}

	[Fact]
	public void Hazards_SendThePlayerBackAndCountOneDeathAFrame()
	{
		Play("tutLevel1", "right 5");
		int deaths = Deaths();
		Host.Line("touch hazard");
		Assert.Equal(Vector3.zero, GameObject.Find("Player").transform.position);
		Assert.Equal(Vector2.zero, Body.velocity);
		Assert.Equal(deaths + 1, Deaths());
		Assert.Contains("play burn", Debug.s_output);
		Host.Line("leave hazard");
		Host.Line("right 5");
		// Spikes and hazard on one line add a single death, two in all since the first, and the
		// label pads the count to three digits.
		Host.Line("touch spikes touch hazard");
		Assert.Contains("play stab", Debug.s_output);
		Assert.Contains("label " + (deaths + 2).ToString("D3"), Host.Block());
	}

	[Fact]
	public void Pause_StopsThePhysicsAndItsButtonsWork()
	{
		Play("tutLevel1", "esc", "right 5");
		Assert.Equal(0, Body.velocity.x);
		Assert.Equal(3, GUI.s_drawn.Count(l => l.StartsWith("button")));
		Host.Line("esc");
		Assert.Equal(1, Time.timeScale);
		Host.Line("esc");
		Host.Line("click 10 10");
		Assert.Equal(0, Time.timeScale);
		// On the 1280 × 720 screen the buttons at y 260, 360 and 460 resume, send the player back
		// and quit.
		Host.Line("click 640 260");
		Assert.Equal(1, Time.timeScale);
		Host.Line("right 5");
		int deaths = Deaths();
		Host.Line("esc");
		Host.Line("click 640 360");
		Assert.Equal(Vector3.zero, GameObject.Find("Player").transform.position);
		// The death from sending the player back shows in the count one line later.
		Host.Line("");
		Assert.Equal(deaths + 1, Deaths());
		Host.Line("esc");
		Host.Line("click 640 460");
		Assert.True(Application.s_quit);
	}
}
