/*
 * Stores the state and fires the Animator trigger of the same name on the view of the
 * CharacterProperty that shares this object.
 */
using UnityEngine;

public enum CharacterState { Idle }

public class CharacterStateController : MonoBehaviour
{
	public CharacterState state { get; private set; }

	public void SetState (CharacterState state)
	{
		this.state = state;
		GetComponent<CharacterProperty>().view.GetComponent<Animator>().SetTrigger(state.ToString());
	}
}
