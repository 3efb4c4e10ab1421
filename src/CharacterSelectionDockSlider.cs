/*
 * Hides or shows the dock by setting its whole GameObject's active flag.
 */
using UnityEngine;

public class CharacterSelectionDockSlider : MonoBehaviour
{
	public void HideDockForIntroduction ()
	{
		gameObject.SetActive(false);
	}

	public void ShowDockAfterIntroduction ()
	{
		gameObject.SetActive(true);
	}
}
