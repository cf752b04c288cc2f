// Stand-in for the Oculus Rift SDK (OVR): the camera rig's yaw and the gamepad, as the host sets it.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rig's yaw is the head's turn in world space: the body turning under the rig does not drag it along.
/// </summary>
public class OVRCameraController : MonoBehaviour
{
	float yRotation;

	public Camera GetLeftCamera()
	{
		return GetComponentsInChildren<Camera>()[0];
	}

	public void GetYRotation(ref float _yRotation)
	{
		_yRotation = yRotation;
	}

	public void SetYRotation(float _yRotation)
	{
		yRotation = _yRotation;
		transform.rotation = Quaternion.AngleAxis(_yRotation, Vector3.up);
	}
}

public static class OVRGamepadController
{
	public static readonly Dictionary<int, float> axes = new Dictionary<int, float>();
	public static readonly HashSet<int> buttons = new HashSet<int>();

	public static float GPC_GetAxis(int _axis)
	{
		float value;
		axes.TryGetValue(_axis, out value);
		return value;
	}

	public static bool GPC_GetButton(int _button)
	{
		return buttons.Contains(_button);
	}
}
