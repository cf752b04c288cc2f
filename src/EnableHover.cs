/*
 * Keeps the HoverThing child shown while EnableHoverChild keeps being called, and hides it once
 * 0.2 seconds pass without a call.
 */
using UnityEngine;

public class EnableHover : MonoBehaviour
{
	private GameObject myHover;
	private float timeSinceLastTriggered;

	private void Start()
	{
		myHover = transform.FindChild("HoverThing").gameObject;
	}

	private void Update()
	{
		if(myHover)
		{
			timeSinceLastTriggered += Time.deltaTime;

			// Once idle, hiding repeats every frame.
			if(timeSinceLastTriggered > 0.2f)
			{
				myHover.SetActive(false);
			}
		}
	}

	private void ResetTimer()
	{
		timeSinceLastTriggered = 0;
	}

	public void EnableHoverChild()
	{
		if(myHover)
		{
			myHover.SetActive(true);
			ResetTimer();
		}
	}
}
