using UnityEngine;

public class BetweenInteractablesTrigger : MonoBehaviour
{

	// This script is used on spots where we don't want to
	// player drag and pickup something.
	
    public bool isTouchingOtherInteractableTrigger { get { return overlaps > 0; } }

	/// <summary>
	/// Counts the overlapping colliders, so the flag stays true until the last one leaves.
	/// </summary>
	private int overlaps;

	void OnTriggerEnter(Collider other)
	{
		overlaps++;
	}


	void OnTriggerExit(Collider other)
	{
		overlaps--;
	}
}
