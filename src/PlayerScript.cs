/*
 * Handles player interaction and world switching. While GameManager reports the game as paused,
 * Update looks through HeadCamera for a menu object and, on the interact key, passes its name to
 * mm.RecieveObjectName; otherwise the grab key toggles between picking up the object in view and
 * dropping the carried one. ChangeWorld moves the player to a position, stores it in that world's
 * save marker, activates only that world's root object and applies its fog setting.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    // Singleton
    public static PlayerScript instance;

    #region Variable Declaration

    //Saving the position inside each world.
    public GameObject World1SavePosition;
	public GameObject World2SavePosition;

	public GameObject World1;
    public bool world1HasFog;

	public GameObject World2;
    public bool world2HasFog;

	public GameObject head;
	
	KeyCode grabObjectInput;
	
	GameObject grabbedObject; // The object that player is picking up.
    GameObject menuButton;

    public GameObject rayTraceObject;
    #endregion

    void Start()
    {
        // The first instance to start becomes the shared one; later ones leave it unchanged.
        if (instance == null)
        {
            instance = this;
        }

        // The key is read once here, so later changes to GameManager.grabObjectKey are not picked
        // up.
        grabObjectInput = GameManager.Instance.grabObjectKey;
    }

    void Update()
    {
        if (GameManager.Instance.gamePaused)
        {
            menuButton = head.GetComponent<HeadCamera>().ObjectInCenterOfScreen();
            if (menuButton != null)
            {
                if (Input.GetKeyDown(GameManager.Instance.interractWithMenuKey))
                    GameManager.Instance.mm.RecieveObjectName(menuButton.name);
            }
        }
        else
        {
            // The objects that player grabs will flow with the player.
            if (grabbedObject != null)
                grabbedObject.transform.position = transform.position;

            // Can pick up objects.
            if (Input.GetKeyDown(grabObjectInput))
            {
                if (grabbedObject == null)
                {
                    PickUpObject();
                }
                else
                {
                    DropObject();
                    // DropObject uses grabbedObject, so the reference is cleared only after it
                    // returns.
                    grabbedObject = null;
                }
            }
        }
    }

    public void SavePosition(GameManager.WorldTypes _world)
    {
        // Any world value other than World1 is treated as World2, here and in both ChangeWorld
        // overloads.
        if (_world == GameManager.WorldTypes.World1)
            World1SavePosition.transform.position = transform.position;
        else
            World2SavePosition.transform.position = transform.position;
    }

    public void ChangeWorld(GameManager.WorldTypes _world)
    {
        if (_world == GameManager.WorldTypes.World1)
            ChangeWorld(_world, World1SavePosition.transform.position);
        else
            ChangeWorld(_world, World2SavePosition.transform.position);
    }

    public void ChangeWorld(GameManager.WorldTypes _world, Vector3 _position)
    {
        if (_world == GameManager.WorldTypes.World1)
        {
            // The position goes into the save marker first, so a later ChangeWorld without a
            // position returns the player to this spot.
            World1SavePosition.transform.position = _position;
            transform.position = World1SavePosition.transform.position;
            if (World1 != null)
                World1.SetActive(true);
            if (World2 != null)
                World2.SetActive(false);

            RenderSettings.fog = world1HasFog;
        }
        else
        {
            World2SavePosition.transform.position = _position;
            transform.position = World2SavePosition.transform.position;
            if (World1 != null)
                World1.SetActive(false);
            if (World2 != null)
                World2.SetActive(true);

            RenderSettings.fog = world2HasFog;
        }

    }

    // Drops an object that character is carrying.
    void DropObject()
    {
        grabbedObject.GetComponent<GrabbableObject>().Drop(transform.position);
        grabbedObject.transform.parent = null;
    }

    // Pick up objects with the grab object tag.
    void PickUpObject()
    {
        // ObjectInCenterOfScreen returns null unless the ray hits an object carrying GameManager's
        // grab tag within maxDistanceToObject, and in that case nothing is grabbed.
        grabbedObject = head.GetComponent<HeadCamera>().ObjectInCenterOfScreen();
        if (grabbedObject)
        {
            grabbedObject.GetComponent<GrabbableObject>().Grabbed();
            grabbedObject.transform.parent = transform;
        }
    }
}
