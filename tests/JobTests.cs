/*
 * Drives the example scene through Engine.Frame, with keys, mouse and pad axes set as the host
 * sets them, and checks positions, active flags, labels and the sound lines in Engine.log. The
 * constructor clears the engine's statics and both static instances, because they would otherwise
 * carry over from the previous test. It then builds the scene and runs one frame, so that Awake
 * and Start have run before any test starts. Run, Press, Turn and Choose build on one another to
 * give held keys, single key-downs, head turns and menu picks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, through the example's scene, then the rules the jobs rest on.
/// </summary>
public class JobTests
{
	readonly Scene s;
	readonly PlayerScript ps;

	public JobTests()
	{
		// Without this, objects from earlier tests would stay in Engine.objects and keep getting
		// Update calls.
		Engine.Reset();
		GameManager.Instance = null;
		PlayerScript.instance = null;
		OVRGamepadController.axes.Clear();
		s = Scene.Build();
		ps = s.player.GetComponent<PlayerScript>();
		Run(1);
	}

	static void Run(int _frames, params KeyCode[] _keys)
	{
		Input.keys.UnionWith(_keys);
		for (int i = 0; i < _frames; i++)
			Engine.Frame();
		// Input.lastKeys still holds these keys until the next frame. That is why Press adds a
		// released frame, so that a second Press counts as a new key-down.
		Input.keys.Clear();
		Input.mouseX = 0;
	}

	static void Press(KeyCode _key)
	{
		Run(1, _key);
		Run(1);
	}

	static void Turn(float _degrees)
	{
		Input.mouseX = _degrees;
		Run(1);
	}

	/// <summary>
	/// F is the menu key set in Scene.Build. The items sit 15 degrees apart, so Choose(15) from
	/// Resume lands on SoundOptions.
	/// </summary>
	static void Choose(float _turn)
	{
		Turn(_turn);
		Press(KeyCode.F);
	}

	string Showing()
	{
		// Names come in creation order, so the expected strings follow the order of
		// Scene.menuItems.
		return string.Join(" ", s.menu.transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).Select(t => t.gameObject.name));
	}

	static string Label(string _name)
	{
		return GameObject.Find(_name).GetComponent<TextMesh>().text;
	}

	static bool Played(string _line)
	{
		return Engine.log.Any(l => l.StartsWith("sound: " + _line));
	}

	[Fact]
	public void ChangeWorldByKeySavesLeavesAndReturns()
	{
		Run(5, KeyCode.W);
		Press(KeyCode.Q);
		Assert.Equal(GameManager.WorldTypes.World2, GameManager.Instance.currentWorld);
		// Five held frames at 0.1 a frame moved the player to z = 0.5, which is where the second Q
		// returns it. The first Q placed it at World2's save spot.
		Assert.Equal("(20.00, 0.00, 0.00)", s.player.transform.position.ToString());
		Assert.True(!ps.World1.activeSelf && ps.World2.activeSelf && !RenderSettings.fog);
		Press(KeyCode.Q);
		Assert.Equal("(0.00, 0.00, 0.50)", s.player.transform.position.ToString());
		Assert.True(ps.World1.activeSelf && !ps.World2.activeSelf && RenderSettings.fog);
	}

	[Fact]
	public void PortalTakesThePlayerToItsExit()
	{
		// At 0.1 a frame, the 23rd frame puts x at 2.3, past the 2.25 where the body first
		// overlaps the portal.
		Run(23, KeyCode.D);
		Assert.Equal(GameManager.WorldTypes.World2, GameManager.Instance.currentWorld);
		Assert.Equal("(20.00, 0.00, 4.00)", s.player.transform.position.ToString());
		Assert.Equal("(20.00, 0.00, 4.00)", ps.World2SavePosition.transform.position.ToString());
	}

	[Fact]
	public void PortalIgnoresOtherCollidersAndWorksOnlyWhileEnabled()
	{
		CharacterController ball = new GameObject("Ball").AddComponent<CharacterController>();
		// The ball sits inside the portal's box. The engine sends OnTriggerEnter to disabled
		// behaviours too, so staying in World1 rests on how the trigger script itself treats the
		// ball and the enabled flag.
		ball.Move(new Vector3(3, 0, 0));
		Run(1);
		s.portal.enabled = false;
		Run(23, KeyCode.D);
		Assert.Equal(GameManager.WorldTypes.World1, GameManager.Instance.currentWorld);
	}

	[Fact]
	public void PauseMenuOpensGoesToSoundOptionsReturnsResumesAndExits()
	{
		Press(KeyCode.JoystickButton7);
		Assert.True(GameManager.Instance.gamePaused);
		Assert.Equal("Resume SoundOptions Exit", Showing());
		Choose(15);
		Assert.Equal("DecrementMusic IncrementMusic MusicVolume AudioTitle Return AmbientVolume IncrementAmbient DecrementAmbient", Showing());
		// The head is at 15 after the first pick, so turning -30 aims at -15, which is Return.
		// Choose(15) then aims at 0, which is Resume, and Choose(30) later aims at Exit.
		Choose(-30);
		Assert.Equal("Resume SoundOptions Exit", Showing());
		Choose(15);
		Assert.False(GameManager.Instance.gamePaused || s.menu.activeSelf);
		Press(KeyCode.JoystickButton7);
		Press(KeyCode.JoystickButton7);
		Assert.False(GameManager.Instance.gamePaused || s.menu.activeSelf);
		Press(KeyCode.JoystickButton7);
		Choose(30);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void VolumeButtonsStepByFiveAndRelabel()
	{
		Press(KeyCode.JoystickButton7);
		Choose(15);
		Choose(45);
		Assert.Equal("Ambient Volume: 10", Label("AmbientVolume"));
		// After the picks the head sits at 60 degrees, which is IncrementAmbient. Turning -135
		// brings it to -75, which is DecrementMusic.
		Choose(-135);
		Assert.Equal(0, GameManager.Instance.musicVolume);
		Assert.Equal("Music Volume: 0", Label("MusicVolume"));
	}

	[Fact]
	public void VolumeStopsAtZeroAndHundred()
	{
		Press(KeyCode.JoystickButton7);
		Choose(15);
		GameManager.Instance.ambientVolume = 95;
		Choose(45);
		Choose(0);
		// The head goes from 60 to -60, which is IncrementMusic.
		Choose(-120);
		Choose(0);
		Assert.Equal("Ambient Volume: 100", Label("AmbientVolume"));
		Assert.Equal("Music Volume: 15", Label("MusicVolume"));
		// The head goes to -75, which is DecrementMusic, and is pressed five times in all.
		Choose(-15);
		Choose(0);
		Choose(0);
		Choose(0);
		Choose(0);
		Assert.Equal("Music Volume: 0", Label("MusicVolume"));
		Assert.Equal("Ambient Volume: 100", Label("AmbientVolume"));
	}

	[Fact]
	public void HoverMarkGoesOutTwoTenthsOfASecondAfterTheGazeLeaves()
	{
		Press(KeyCode.JoystickButton7);
		GameObject mark = GameObject.Find("Resume").transform.FindChild("HoverThing").gameObject;
		Assert.True(mark.activeSelf);
		Turn(15);
		// The turn frame plus seven more is 0.16 seconds, so the mark is still lit. Two more
		// frames make 0.20 seconds.
		Run(7);
		Assert.True(mark.activeSelf);
		Run(2);
		Assert.False(mark.activeSelf);
	}

	[Fact]
	public void GrabHidesAndCarriesTheObjectAndDropLeavesItAtThePlayer()
	{
		GrabbableObject relic = s.relic.GetComponent<GrabbableObject>();
		Press(KeyCode.E);
		Assert.False(s.relic.GetComponent<Renderer>().enabled);
		Assert.True(relic.objectsToEnable[0].activeSelf && !relic.objectsToDisable[0].activeSelf);
		Run(5, KeyCode.W);
		Press(KeyCode.E);
		Assert.True(s.relic.GetComponent<Renderer>().enabled);
		Assert.Null(s.relic.transform.parent);
		Assert.Equal("(0.00, 0.00, 0.50)", s.relic.transform.position.ToString());
	}

	[Fact]
	public void GazePicksGrabbablesInReachWhilePlayingAndHudItemsWhilePaused()
	{
		Turn(90);
		Assert.Null(s.head.ObjectInCenterOfScreen());
		Press(KeyCode.E);
		Assert.True(s.relic.GetComponent<Renderer>().enabled);
		Turn(-90);
		// Fifteen frames back puts the head at z = -1.5, so the relic is 3.5 away, beyond the
		// reach of 3. Fifteen frames forward brings it back to 2.
		Run(15, KeyCode.S);
		Assert.Null(s.head.ObjectInCenterOfScreen());
		Run(15, KeyCode.W);
		Assert.Same(s.relic, s.head.ObjectInCenterOfScreen());
		Press(KeyCode.JoystickButton7);
		Assert.Equal("Resume", s.head.ObjectInCenterOfScreen().name);
		Choose(15);
		// The head is back at 0, where Resume sits, but Resume is hidden on the sound page.
		Turn(-15);
		Assert.Null(s.head.ObjectInCenterOfScreen());
	}

	[Fact]
	public void WalkRunFallAndJumpOnlyFromTheGround()
	{
		// Steps are scaled by the frame time: twice the frames at half the time go as far.
		Time.deltaTime = 0.01f;
		Run(20, KeyCode.W);
		Time.deltaTime = 0.02f;
		Run(10, KeyCode.UpArrow, KeyCode.LeftShift);
		OVRGamepadController.axes[0] = 0.5f;
		Run(10);
		OVRGamepadController.axes.Clear();
		// The three stretches each add their own part: 20 × 0.01 × 5 = 1, then 10 × 0.02 × 10 = 2
		// along z, and 10 × 0.02 × 5 × 0.5 = 0.5 along x.
		Assert.Equal("(0.50, 0.00, 3.00)", s.player.transform.position.ToString());
		Press(KeyCode.Space);
		Assert.True(s.player.transform.position.y > 0.1f);
		Run(2);
		Press(KeyCode.Space);
		Run(72);
		Assert.Equal(0, s.player.transform.position.y);
		// Standing builds up no fall speed, so a fall from a raised spot starts slowly.
		Run(100);
		ps.World2SavePosition.transform.position = new Vector3(20, 2, 0);
		Press(KeyCode.Q);
		// Press lasts two frames, and the player still stands near the raised spot at y = 2.
		Assert.True(s.player.transform.position.y > 1.9f);
	}

	[Fact]
	public void HeadTurnsAndTheBodyFollowsPastTheLimit()
	{
		Turn(100);
		OVRGamepadController.axes[2] = 5;
		Run(1);
		OVRGamepadController.axes.Clear();
		Run(30);
		float head = 0;
		s.rig.GetYRotation(ref head);
		Assert.Equal(105, head, 3);
		// The head ends at 105 and the body at 15, which leaves the head 90 degrees ahead of the
		// body.
		Assert.Equal(15, Vector3.Angle(new Vector3(0, 0, 1), s.player.transform.forward), 0);
	}

	[Fact]
	public void FootstepsPlayOnFloorByWorld()
	{
		// The sound was played during the constructor's frame, while the player stood on a World1
		// tile.
		Assert.True(Played("Player plays Step1 at volume 1"));
		Engine.log.Clear();
		Run(25, KeyCode.A);
		Assert.Empty(Engine.log);
		Press(KeyCode.Q);
		Assert.True(Played("Player plays Step2"));
	}

	[Fact]
	public void SoundPlayerLoopsAfterLengthAndDelayStopsAndResumes()
	{
		Assert.True(Played("Ambience plays Wind at volume 0.05"));
		Engine.log.Clear();
		// Clip length 4 plus the 2 set in Scene.Build makes 6 seconds, or 300 frames. There is no
		// repeat after 298 frames and one within four more.
		Run(298);
		Assert.False(Played("Ambience"));
		Run(4);
		Assert.True(Played("Ambience"));
		s.ambience.Stoppa();
		Engine.log.Clear();
		Run(400);
		Assert.False(Played("Ambience"));
		Run(25, KeyCode.A);
		Assert.True(Played("Ambience plays Wind at volume 0.05"));
		s.ambience.ljudTyp = LjudUppspelare.LjudTyp.Musik;
		GameManager.Instance.musicVolume = 40;
		s.ambience.Starta();
		Engine.log.Clear();
		Run(301);
		Assert.True(Played("Ambience plays Wind at volume 0.4"));
	}

	[Fact]
	public void LevelExitLoadsTheLevelAndOnlyTheKeptObjectStays()
	{
		// Eighty-five frames at 0.1 reach z = 8.5, past the 8.25 where the LevelExit box begins.
		// Children of destroyed roots count as destroyed and are dropped too.
		Run(85, KeyCode.W);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Same(GameManager.Instance.gameObject, Assert.Single(Engine.objects));
	}

	[Fact]
	public void SecondGameManagerDestroysItselfAndTheFirstKeepsItsSettings()
	{
		GameManager first = GameManager.Instance;
		first.ambientVolume = 30;
		Application.LoadLevel("Level2");
		Run(1);
		Scene level2 = Scene.Build();
		Run(1);
		Assert.Same(first, GameManager.Instance);
		Assert.Single(Engine.objects, g => g.GetComponent<GameManager>() != null);
		// The volume 0.3 comes from the first manager's setting of 30.
		Assert.True(Played("Ambience plays Wind at volume 0.3"));
		// The survivor takes over the new level's player and menu.
		Press(KeyCode.Q);
		Assert.True(level2.player.GetComponent<PlayerScript>().World2.activeSelf);
		Press(KeyCode.JoystickButton7);
		Assert.True(level2.menu.activeSelf);
	}

	[Fact]
	public void MirrorCameraFollowsAtItsOffsetAndTurnsWithTheHead()
	{
		Run(10, KeyCode.W);
		Turn(30);
		// Ten frames put the head at z = 1, so the mirror keeps its offset of three behind, at -2.
		Assert.Equal("(0.00, 1.60, -2.00)", s.mirror.position.ToString());
		Assert.Equal(s.head.transform.forward.ToString(), s.mirror.forward.ToString());
	}
}
