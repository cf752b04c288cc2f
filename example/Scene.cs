/*
 * Builds the maze scene in code and returns a Scene that holds the objects the host and the tests
 * read: a GameManager with its keys and reach, a player with body, rig, head camera and script,
 * two world roots with floor tiles, a relic, a portal, an ambience box, a level exit, a mirror
 * camera and a ring-shaped pause menu. Each GameObject adds itself to Engine.objects when it is
 * constructed, so a second call to Build adds a second full set. World2 is switched off last,
 * after all its children are placed.
 */
using System;
using UnityEngine;

/// <summary>
/// The maze scene, built in code with the objects and values that the Unity editor would hold.
/// </summary>
public class Scene
{
	/// <summary>
	/// The order sets each item's angle: index i sits at (i - 5) * 15 degrees. Resume (5) is
	/// straight ahead, SoundOptions (6) at +15, Exit (7) at +30 and DecrementMusic (0) at -75.
	/// </summary>
	static readonly string[] menuItems = { "DecrementMusic", "IncrementMusic", "MusicVolume", "AudioTitle", "Return",
		"Resume", "SoundOptions", "Exit", "AmbientVolume", "IncrementAmbient", "DecrementAmbient" };

	public GameObject player;
	public MazeCharacterController body;
	public OVRCameraController rig;
	public HeadCamera head;
	public GameObject menu;
	public GameObject relic;
	public WorldChangingTrigger portal;
	public LjudUppspelare ambience;
	public Transform mirror;

	public static Scene Build()
	{
		Scene s = new Scene();
		// A root object with no parent, so it is one of the objects a level load can destroy
		// unless DontDestroyOnLoad marks it.
		GameManager manager = Make("GameManager", null, 0, 0, 0).AddComponent<GameManager>();
		manager.changeWorldKey = KeyCode.Q;
		manager.grabObjectKey = KeyCode.E;
		manager.interractWithMenuKey = KeyCode.F;
		manager.GrabObjectTag = "Grabbable";
		manager.maxDistanceToObject = 3;

		s.player = Make("Player", null, 0, 0, 0);
		s.player.tag = "Player";
		s.player.AddComponent<CharacterController>().size = new Vector3(0.5f, 2, 0.5f);
		s.player.AddComponent<AudioSource>();
		Footsteps steps = s.player.AddComponent<Footsteps>();
		steps.world1steps = new AudioClip { name = "Step1", length = 0.3f };
		steps.world2steps = new AudioClip { name = "Step2", length = 0.3f };
		s.body = s.player.AddComponent<MazeCharacterController>();
		s.body.speed = 5;
		s.body.runSpeed = 10;
		s.body.jumpheight = 3;
		s.rig = Make("CameraRig", s.player.transform, 0, 1.6f, 0).AddComponent<OVRCameraController>();
		GameObject head = Make("Head", s.rig.transform, 0, 1.6f, 0);
		head.AddComponent<Camera>();
		s.head = head.AddComponent<HeadCamera>();

		PlayerScript ps = s.player.AddComponent<PlayerScript>();
		ps.head = head;
		ps.World1 = Make("World1", null, 0, 0, 0);
		ps.World2 = Make("World2", null, 0, 0, 0);
		ps.world1HasFog = true;
		RenderSettings.fog = true;
		ps.World1SavePosition = Make("World1SavePosition", null, 0, 0, 0);
		// Placed 20 along x from World1's origin, so a change to World2 with this save spot puts
		// the player at (20, 0, 0).
		ps.World2SavePosition = Make("World2SavePosition", null, 20, 0, 0);

		// Floor tiles: ahead of the start and on the way to the portal in World1, around the saved spot in World2.
		for (int z = 0; z <= 8; z += 2)
		{
			// Five 2-by-2 trigger tiles per world at z = 0, 2, 4, 6 and 8, covering z from -1 to
			// 9. Box returns its object, so the tag is set on the tile itself.
			Box(Make("Floor", ps.World1.transform, 0, 0, z), 2, 0.2f, 2, true).tag = "Floor";
			Box(Make("Floor", ps.World2.transform, 20, 0, z), 2, 0.2f, 2, true).tag = "Floor";
		}
		// The extra tile at x = 2 covers the way from the start tile to the portal.
		Box(Make("Floor", ps.World1.transform, 2, 0, 0), 2, 0.2f, 2, true).tag = "Floor";

		// At eye height two ahead of the head, and not a trigger, so walking into it raises no
		// OnTriggerEnter. A ray from the head still finds it.
		s.relic = Make("Relic", ps.World1.transform, 0, 1.6f, 2);
		Box(s.relic, 0.5f, 0.5f, 0.5f, false);
		s.relic.AddComponent<Renderer>();
		GrabbableObject grabbable = s.relic.AddComponent<GrabbableObject>();
		grabbable.objectsToEnable = new GameObject[] { Make("RelicGlow", ps.World1.transform, 0, 1, 2) };
		// The glow starts off, and the stand starts on.
		grabbable.objectsToEnable[0].SetActive(false);
		grabbable.objectsToDisable = new GameObject[] { Make("RelicStand", ps.World1.transform, 0, 1, 2) };

		// The player's 0.5-wide body at height 0 overlaps this 1-by-2 box once its x passes 2.25,
		// since the half-widths add up to 0.75.
		GameObject portal = Box(Make("Portal", ps.World1.transform, 3, 1, 0), 1, 2, 1, true);
		s.portal = portal.AddComponent<WorldChangingTrigger>();
		s.portal.exitPoint = Make("PortalExit", ps.World2.transform, 20, 0, 4);

		// Overlapped once the player's x drops below -1.75, because the half-widths 1 and 0.25 add
		// up to 1.25.
		GameObject ambience = Box(Make("Ambience", ps.World1.transform, -3, 1, 0), 2, 2, 2, true);
		ambience.AddComponent<AudioSource>();
		s.ambience = ambience.AddComponent<LjudUppspelare>();
		s.ambience.ljudKlipp = new AudioClip { name = "Wind", length = 4 };
		s.ambience.fördröjning = 2;

		// Overlapped once the player's z passes 8.25, because the half-depths 0.5 and 0.25 add up
		// to 0.75.
		Box(Make("LevelExit", ps.World1.transform, 0, 1, 9), 2, 2, 1, true).AddComponent<LevelChanger>().levelName = "Level2";

		// Starts three behind the head's first position at the same height.
		GameObject mirror = Make("MirrorCamera", ps.World1.transform, 0, 1.6f, -3);
		mirror.AddComponent<Camera>();
		MirrorCameraMoves moves = mirror.AddComponent<MirrorCameraMoves>();
		moves.mainCamera = head.transform;
		moves.thisCamera = s.mirror = mirror.transform;

		// The pause menu: an item every 15 degrees of the head's turn, 1.5 ahead at eye height, Resume straight ahead.
		s.menu = Make("MainMenu", s.player.transform, 0, 1.6f, 0);
		s.menu.AddComponent<MainMenuObject>();
		manager.mainMenu = s.menu;
		for (int i = 0; i < menuItems.Length; i++)
		{
			// Example: for i = 6 the yaw is 15 degrees, giving x ≈ 0.39 and z ≈ 1.45, which is 1.5
			// from the player's axis.
			double yaw = (i - 5) * 15 * Math.PI / 180;
			float x = 1.5f * (float)Math.Sin(yaw), z = 1.5f * (float)Math.Cos(yaw);
			GameObject item = Box(Make(menuItems[i], s.menu.transform, x, 1.6f, z), 0.2f, 0.2f, 0.2f, false);
			item.AddComponent<EnableHover>();
			Make("HoverThing", item.transform, x, 1.6f, z).SetActive(false);
			// Only MusicVolume and AmbientVolume get a TextMesh to show their numbers.
			if (menuItems[i].EndsWith("Volume"))
				item.AddComponent<TextMesh>();
		}

		// Done last so the World2 children above are still placed while World2 is active. From
		// here on, its colliders are left out of ray and trigger tests.
		ps.World2.SetActive(false);
		return s;
	}

	static GameObject Make(string _name, Transform _parent, float _x, float _y, float _z)
	{
		GameObject g = new GameObject(_name);
		g.transform.parent = _parent;
		// The position is set after the parent and in world space, so the numbers passed are world
		// coordinates. For example, Head at (0, 1.6, 0) under the rig at the same point gets a
		// zero local offset.
		g.transform.position = new Vector3(_x, _y, _z);
		return g;
	}

	static GameObject Box(GameObject _g, float _x, float _y, float _z, bool _trigger)
	{
		Collider c = _g.AddComponent<Collider>();
		// Full extents, centred on the object's position, with the box not turned with it.
		c.size = new Vector3(_x, _y, _z);
		c.isTrigger = _trigger;
		return _g;
	}
}
