/*
 * Holds the collider and rigidbody references of an interactable object.
 */
using UnityEngine;

public class Interactable : MonoBehaviour
{
	public Collider surfaceCollider;
	public Rigidbody interactableRigidbody;
}
