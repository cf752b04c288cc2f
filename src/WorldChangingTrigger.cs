/*
 * On a Player-tagged enter while enabled, GameManager switches worlds first, so currentWorld names
 * the destination the player is moved into at exitPoint.
 */
using UnityEngine;

public class WorldChangingTrigger : MonoBehaviour
{
    
    public GameObject exitPoint;
    public bool enabled = true;

    void OnTriggerEnter(Collider _other)
    {
        if(_other.tag == "Player" && enabled == true)
        {
            GameManager.Instance.ChangeWorld();
            PlayerScript.instance.ChangeWorld(GameManager.Instance.currentWorld, exitPoint.transform.position);
        }
    }
}
