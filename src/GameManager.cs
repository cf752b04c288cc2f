/*
 * Holds global settings and the current world in one instance that survives scene loads. Pressing
 * changeWorldKey saves the player's position for the old world, flips the world, then tells the
 * player the new one; joystick button 7 toggles pause and the main menu.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	// ------------------ DECLARATIONS ------------------

	public static GameManager Instance;
	public enum WorldTypes {World1, World2};
	public WorldTypes currentWorld;

	public KeyCode changeWorldKey;
	public KeyCode grabObjectKey;
	public KeyCode interractWithMenuKey;

	public string GrabObjectTag;
	public float maxDistanceToObject;
	public bool useOculus;

	public int musicVolume = 5;
	public int ambientVolume = 5;

	public bool gamePaused = false;

	private GameObject player;

	public GameObject mainMenu;
	[HideInInspector]
	public MainMenuObject mm;

	public string oculusLevel;
	public string normalLevel;

	// ------------------ FUNCTIONS ------------------

	private void Awake()
	{
		// The first instance survives scene loads; later copies hand it their level's player and menu
		// and destroy their own object.
		if(Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Instance.mainMenu = mainMenu;
			Destroy(gameObject);
		}
		
		// Runs for both the kept and the discarded copy, so each newly loaded scene's player is
		// looked up again.
		Instance.player = GameObject.FindWithTag ("Player");
		if(Instance.player == null)
		{
			Debug.Log("No player found with tag 'Player'");
		}
		
		// Uses this copy's mainMenu, which the else branch has already handed to Instance.
		Instance.mm = mainMenu.GetComponent<MainMenuObject>();
	}

	private void Update()
	{
		// ------------------ CHANGE WORLD WHEN KEY IS PRESSED

		if(Input.GetKeyDown(changeWorldKey))
		{
			PlayerScript _ps = player.GetComponent<PlayerScript>();

			// Saving must come before ChangeWorld so the position is stored under the world being
			// left.
			_ps.SavePosition(currentWorld);

			ChangeWorld();

			_ps.ChangeWorld(currentWorld);
		}

		if(Input.GetKeyDown(KeyCode.JoystickButton7))
		{
			gamePaused = !gamePaused;

			mainMenu.SetActive(gamePaused);

			mm.EnableMenu();
		}
	}

	public void ChangeWorld()
	{
		if(currentWorld == WorldTypes.World1)
		{
			currentWorld = WorldTypes.World2;
		}
		else
		{
			currentWorld = WorldTypes.World1;
		}
	}
}
