/*
 * A singleton that shows or hides the intro bars object, which must be assigned before either
 * call.
 */
using UnityEngine;
using CalviLioKit;

public class GameUIManager : Singleton<GameUIManager>
{
	public GameObject gameIntroBars;

	public void ShowGameIntroBars ()
	{
		gameIntroBars.SetActive(true);
	}

	public void HideGameIntroBars ()
	{
		gameIntroBars.SetActive(false);
	}
}
