using UnityEngine;
		 
		[RequireComponent(typeof(Camera))]  // Make sure the Main Camera has a camera component, no matter what. Without it, this code won't work.
		public class HeadCamera: MonoBehaviour
		{
		    public GameObject ObjectInCenterOfScreen()  // This function creates a Ray (an invisible line), originating
		                                    // at the center of the camera. The ray length is the maximum distance to an object.
		    {
				// Viewport point (0.5, 0.5) is the screen centre, so the ray follows the player's
				// gaze.
				Ray ray = camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

				RaycastHit hit;
				if (Physics.Raycast(ray, out hit, GameManager.Instance.maxDistanceToObject))
				{
					// While paused only HUD items count as hits, and they must carry EnableHover;
					// otherwise only grab-tagged objects count.
					if (!GameManager.Instance.gamePaused)
					{
						if (hit.collider.gameObject.tag == GameManager.Instance.GrabObjectTag)
							return hit.collider.gameObject;
					}
					else
					{

						if (hit.collider.gameObject.tag == "HUD")
						{
							hit.collider.gameObject.GetComponent<EnableHover>().EnableHoverChild();
							return hit.collider.gameObject;
					 	}
					}
				}
			
				// Null covers no hit, a hit beyond maxDistanceToObject, or a hit on an object with
				// the wrong tag.
				return null;
            }
		} 	
