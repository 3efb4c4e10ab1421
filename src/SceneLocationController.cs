/*
 * A singleton flag that turns true when a location change transition reports its end; nothing
 * shown resets it.
 */
using CalviLioKit;

public class SceneLocationController : Singleton<SceneLocationController>
{
	public bool isLocationChangeTransitionEnded { get; private set; }

	public void OnLocationChangeTransitionEnded ()
	{
		isLocationChangeTransitionEnded = true;
	}
}
