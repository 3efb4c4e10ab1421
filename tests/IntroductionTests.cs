/*
 * These tests build the hotel scene, step frames, and check the intro's poses, UI flags, sounds
 * and animator triggers at its start and at its end. The door test times the close sound to a 0.2
 * second window. The last test sends trigger messages straight to a BetweenInteractablesTrigger
 * without playing any frame.
 */
using UnityEngine;
using Xunit;

// One scene per process: each test plays its intro to the end.
public class IntroductionTests
{
	/// <summary>
	/// Gives the world position and then the Euler angles, each formatted to two decimals.
	/// </summary>
	static string Pose (Transform t) => $"{t.position} {t.localEulerAngles}";

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void IntroPlaysToItsEnd (int seed)
	{
		// A fixed seed makes the Random.Range results repeat from run to run.
		Random.InitState(seed);
		var intro = HotelScene.Build();
		// One frame runs every Start, so GameManager's Start begins the introduction.
		Time.PlayFrame(1f / 60f);
		// This takes whichever of father and mother stands at negative x as left, so the final
		// check holds whichever side each one takes.
		var (left, right) = intro.father.transform.position.x < 0 ? (intro.father, intro.mother) : (intro.mother, intro.father);
		HotelScene.Play(7f);

		Assert.Equal("(-3.50, 0.00, -8.00) (-2.00, 0.00, -8.00) (-2.75, 0.00, -9.00)", $"{left.transform.position} {right.transform.position} {intro.son.transform.position}");
		Assert.Equal("(0.00, 5.00, -21.00) (22.00, 0.00, 0.00)", Pose(intro.cameraTransform));
		Assert.False(GameUIManager.instance.gameIntroBars.activeSelf);
		Assert.True(intro.dockSlider.gameObject.activeSelf);
		Assert.False(intro.hotelTop);
		// The volume is compared to three decimal places.
		Assert.Equal(0.7f, SceneSound.instance.musicSource.volume, 3);
		foreach (var c in new[] { intro.father, intro.mother, intro.son })
		{
			Assert.True(c.interactable.surfaceCollider.enabled && c.interactable.interactableRigidbody.useGravity);
			// [^1] is the last trigger fired, so the character ends in Idle whatever came before.
			Assert.Equal("Idle", c.view.GetComponent<Animator>().triggers[^1]);
		}
	}

	[Fact]
	public void StartPosesTheCameraAndFreezesTheFamily ()
	{
		var intro = HotelScene.Build();
		Time.PlayFrame(1f / 60f);

		Assert.Equal("(-31.60, 1.30, -16.00) (-7.00, 55.00, 0.00)", Pose(intro.cameraTransform));
		Assert.Equal(intro.ambientLight.introColor, RenderSettings.ambientLight);
		var music = SceneSound.instance.musicSource;
		// The music already loops and plays, but its volume is still below 0.7.
		Assert.True(music.loop && music.volume < 0.7f && music.played[0] == SceneSound.instance.backgroundMusic);
		foreach (var c in new[] { intro.father, intro.mother, intro.son })
		{
			Assert.False(c.interactable.surfaceCollider.enabled || c.interactable.interactableRigidbody.useGravity);
			Assert.Equal(new[] { "Walk" }, c.view.GetComponent<Animator>().triggers);
		}
		HotelScene.Play(7f);
	}

	[Fact]
	public void DoorSoundPlaysAtTheCloseNotTheOpen ()
	{
		var intro = HotelScene.Build();
		var played = GameManager.instance.soundKit.GetComponent<AudioSource>().played;
		// 234 frames pass without the close sound, and the next 12 frames must play it exactly
		// once.
		HotelScene.Play(3.9f);
		Assert.Empty(played);

		HotelScene.Play(0.2f);
		Assert.Equal(new[] { intro.closeDoorClip }, played);
		HotelScene.Play(3f);
	}

	[Fact]
	public void TriggerFlagHoldsUntilTheLastOverlapLeaves ()
	{
		// No scene is needed here, because AddComponent runs Awake and SendMessage calls the
		// trigger methods directly.
		var spot = new GameObject("Spot");
		var trigger = spot.AddComponent<BetweenInteractablesTrigger>();
		var suitcase = new GameObject("Suitcase").AddComponent<Collider>();
		var bag = new GameObject("Bag").AddComponent<Collider>();
		spot.SendMessage("OnTriggerEnter", suitcase);
		spot.SendMessage("OnTriggerEnter", bag);
		spot.SendMessage("OnTriggerExit", suitcase);
		Assert.True(trigger.isTouchingOtherInteractableTrigger);
		spot.SendMessage("OnTriggerExit", bag);
		Assert.False(trigger.isTouchingOtherInteractableTrigger);
	}
}
