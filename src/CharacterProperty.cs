/*
 * Holds a character's state controller, its separate view object and its interactable parts.
 */
using UnityEngine;

public class CharacterProperty : MonoBehaviour
{
	public CharacterStateController stateController;
	public GameObject view;
	public Interactable interactable;
}
