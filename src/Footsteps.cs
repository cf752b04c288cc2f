/*
 * Plays a step sound when this collider's trigger contact starts with a Floor-tagged collider.
 */
using UnityEngine;
[RequireComponent (typeof (AudioSource))]

public class Footsteps : MonoBehaviour
{
	public AudioClip world1steps;
	public AudioClip world2steps;

	private void OnTriggerEnter(Collider _other)
	{
		if(_other.tag == "Floor")
		{
			// Any world other than World1 gets the world 2 clip.
			if(GameManager.Instance.currentWorld == GameManager.WorldTypes.World1)
			{
				audio.PlayOneShot(world1steps);
			}
			else
			{
				audio.PlayOneShot(world2steps);
			}
		}
	}
}
