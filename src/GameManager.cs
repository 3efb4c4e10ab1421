/*
 * On its first Start, begins the introduction assigned before that, and holds the shared SoundKit.
 */
using CalviLioKit;

public class GameManager : Singleton<GameManager>
{
	public SoundKit soundKit;
	public Introduction introduction;

	void Start ()
	{
		introduction.ShowIntroduction();
	}
}
