/*
 * Moves a CharacterController from keyboard and gamepad input and keeps the body turned toward
 * where the headset camera looks. Update rotates first and then moves: movement sums the direction
 * inputs, scales them by speed or runSpeed, adds a vertical fallspeed driven by jumping and
 * gravity, and applies the result per second through deltaTime. Start has to find exactly one
 * OVRCameraController among the children, because UpdateRotation reads it every frame.
 */
using UnityEngine;

public class MazeCharacterController : MonoBehaviour {

protected CharacterController characterController;
protected OVRCameraController cameraController;
public float speed = 1f;
public float runSpeed = 2f;

public float maxHeadRotation = 90f;

public bool canJump = true; // default = true
public float jumpheight = 10f; // default = 10f
public float gravityModifier = 0.4f; // default = 0.4f

public bool isGrounded;
private float fallspeed;

	void Start () 
	{
		characterController = gameObject.GetComponent<CharacterController>();		
		
		
		OVRCameraController[] cameraControllers = gameObject.GetComponentsInChildren<OVRCameraController>();
		
		if (cameraControllers.Length == 0)
			Debug.LogWarning("OVRPlayerController: No OVRCameraController attached.");
		else if (cameraControllers.Length > 1)
			Debug.LogWarning("OVRPlayerController: More then 1 OVRCameraController attached.");
		else
			cameraController = cameraControllers[0];  
	}
	
	void Update() 
	{		
		UpdateRotation();
		UpdateMovement();
	}
		
	void UpdateMovement()
	{
		CheckIfGrounded();

		Vector3 moveDir = Vector3.zero;
		
		// A held key adds full weight 1 in its direction, otherwise the gamepad axis magnitude is
		// used, so a half-tilted stick gives 0.5; opposite inputs can both add and cancel out.
		if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) || OVRGamepadController.GPC_GetAxis(1) > 0.0f)
			moveDir += transform.forward * (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) ? 1 : Mathf.Abs(OVRGamepadController.GPC_GetAxis(1)));
		
		if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow) || OVRGamepadController.GPC_GetAxis(1) < 0.0f)
			moveDir += -transform.forward * (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow) ? 1 : Mathf.Abs(OVRGamepadController.GPC_GetAxis(1)));
		
		if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow) || OVRGamepadController.GPC_GetAxis(0) > 0.0f)
			moveDir += transform.right * (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow) ? 1 : Mathf.Abs(OVRGamepadController.GPC_GetAxis(0)));
		
		if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow) || OVRGamepadController.GPC_GetAxis(0) < 0.0f)
			moveDir += -transform.right * (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow) ? 1 : Mathf.Abs(OVRGamepadController.GPC_GetAxis(0)));

		if (Input.GetKey(KeyCode.LeftShift) || OVRGamepadController.GPC_GetButton(1))
			moveDir *= runSpeed;
		else
			moveDir *= speed;
				
		// Simple JUMP with GRAVITY + SPEEDMODIFIER
        if (canJump)
        {
            if (Input.GetKeyDown(KeyCode.Space) || OVRGamepadController.GPC_GetButton(0))
            {
                // A jump replaces fallspeed with jumpheight and gravity below then lowers it each
                // frame; with gravity -9.81, gravityModifier 0.4 and a 0.02 s frame it drops by
                // about 0.078 per frame.
                if (isGrounded == true)
                {
                    fallspeed = 0;
                    fallspeed += jumpheight;

                    isGrounded = false;
                }
            }
        }
        
        // If above ground = GRAVITY
        fallspeed +=  Physics.gravity.y * Time.deltaTime * gravityModifier;
        moveDir += new Vector3(0, moveDir.y + fallspeed, 0);
				
		characterController.Move(moveDir * Time.deltaTime);
	}
	
	void UpdateRotation()
	{       
		// A positive y in the cross product means the camera faces to the right of the body, so
		// sign picks the turn direction.
		float sign = (Vector3.Cross(transform.forward, cameraController.GetLeftCamera().transform.forward).y > 0) ? 1 :- 1;
        float angle = Vector3.Angle(transform.forward, cameraController.GetLeftCamera().transform.forward);
		
        // Past maxHeadRotation the body turns one degree per frame toward the head; with the
        // default 90, a head at 100 degrees gains 1 degree each frame until it is within range.
        if (angle > maxHeadRotation)
		{
			if (sign > 0)
			{
				transform.Rotate(Vector3.up, 1);
			}
			else
			{
				transform.Rotate(Vector3.up, -1);
			}
		}			

		
		
		// Mouse X and gamepad axis 2 are summed and added to the camera controller's current Y
		// rotation as raw per-frame amounts, not scaled by deltaTime.
		float incrementRot = 0.0f;
		
		incrementRot += Input.GetAxisRaw("Mouse X");
		
		incrementRot += OVRGamepadController.GPC_GetAxis(2);
		
		float offset = 0.0f;
		cameraController.GetYRotation(ref offset);
				
		cameraController.SetYRotation(incrementRot + offset);
	}

    void CheckIfGrounded()
    {
        // Every frame on the ground resets fallspeed and isGrounded, so no fall speed builds up while
        // standing.
        if (characterController.isGrounded == true)
        {
			fallspeed = 0;
            isGrounded = true;
        }
    }

}
