using UnityEngine;

public class BetweenInteractablesTrigger : MonoBehaviour
{

	// This script is used on spots where we don't want to
	// player drag and pickup something.
	
    public bool isTouchingOtherInteractableTrigger { get; private set; }

	/// <summary>
	/// A single flag, not a count: leaving any collider clears it even while another still
	/// overlaps.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		isTouchingOtherInteractableTrigger = true;
	}


	void OnTriggerExit(Collider other)
	{
		isTouchingOtherInteractableTrigger = false;
	}
}
