/*
 * Shows or hides the assigned shadow object, which must be set before either call.
 */
using UnityEngine;

public class CharacterShadowController : MonoBehaviour
{
	public GameObject shadow;

	public void SetShadow (bool visible)
	{
		shadow.SetActive(visible);
	}
}
