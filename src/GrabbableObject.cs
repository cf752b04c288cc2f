/*
 * Tags the object with the manager's grab tag at start. Grabbed hides every child renderer and
 * switches the listed objects on and off, and Drop moves the object to the given point and shows
 * its renderers again.
 */
using UnityEngine;

public class GrabbableObject : MonoBehaviour
{
	public GameObject World1Object;

	public GameObject[] objectsToEnable;
	public GameObject[] objectsToDisable;

	private KeyCode changeWorldKey;

	private bool grabbed = false;

	private void Start()
	{
		// Needs GameManager.Instance, which the manager sets in its Awake.
		tag = GameManager.Instance.GrabObjectTag;
		changeWorldKey = GameManager.Instance.changeWorldKey;
	}

	private void Update()
	{
		if(grabbed)
		{
			if(Input.GetKeyDown(changeWorldKey))
			{

			}
		}
	}

	public void Grabbed()
	{
		Debug.Log("hej");
		grabbed = true;

		SetRenderersInChildren(false);

		EnableObjects();
		// Drop does not undo these activations.
		DisableObjects();
	}

	public void Drop(Vector3 _dropPosition)
	{
		transform.position = _dropPosition;
		grabbed = false;

		SetRenderersInChildren(true);
	}

	private void SetRenderersInChildren(bool _bool)
	{
		Renderer[] rends = GetComponentsInChildren<Renderer> ();
		
		foreach (Renderer rend in rends) 
		{
			rend.enabled = _bool;
		}
	}

	private void EnableObjects()
	{
		for (int i = 0; i < objectsToEnable.Length; i++)
		{
			objectsToEnable[i].SetActive(true);
		}
	}

	private void DisableObjects()
	{
		for (int i = 0; i < objectsToDisable.Length; i++)
		{
			objectsToDisable[i].SetActive(false);
		}
	}
}
