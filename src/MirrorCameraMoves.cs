using UnityEngine;

public class MirrorCameraMoves : MonoBehaviour {
	public Vector3 offset;
	public Transform mainCamera;
	public Transform thisCamera;
	// Use this for initialization
	void Start () {
		// The offset is fixed at start; afterwards this camera copies the main camera's motion and
		// rotation at that same distance.
		offset = mainCamera.position - thisCamera.position;
	}
	
	// Update is called once per frame
	void Update () {
		thisCamera.position = mainCamera.position - offset;
		thisCamera.rotation = mainCamera.rotation;
	}
}
