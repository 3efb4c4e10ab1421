// The host's part: builds the hotel scene as the Unity editor would, then plays it on the stand-ins.
using System;
using UnityEngine;
using CalviLioKit;

/// <summary>
/// Wires every object and reference in code, then steps frames and prints positions, sounds and
/// flags so the intro can be followed in the console.
/// </summary>
public static class HotelScene
{
	/// <summary>
	/// Every call makes a fresh GameObject, so components from two Add calls never share an object,
	/// and GetComponent on one will not find the other.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// The body holds the CharacterProperty, the state controller, the interactable, the collider,
	/// the rigidbody and the shadow controller, while the Animator sits on a separate view object.
	/// CharacterStateController.SetState looks for the CharacterProperty on its own object and for
	/// the Animator on the view, so this split must be kept.
	/// </summary>
	static CharacterProperty Character (string name)
	{
		var character = Add<CharacterProperty>(name);
		var body = character.gameObject;
		character.view = new GameObject(name + " view");
		character.view.AddComponent<Animator>();
		character.stateController = body.AddComponent<CharacterStateController>();
		character.interactable = body.AddComponent<Interactable>();
		character.interactable.surfaceCollider = body.AddComponent<Collider>();
		character.interactable.interactableRigidbody = body.AddComponent<Rigidbody>();
		body.AddComponent<CharacterShadowController>().shadow = new GameObject(name + " shadow");
		return character;
	}

	/// <summary>
	/// AddComponent has already run each Awake before these fields are assigned, so the fields are
	/// only safe to use from Start onward. Nothing starts until the first frame is played, and then
	/// GameManager's Start begins the introduction.
	/// </summary>
	public static Introduction Build ()
	{
		// Creating the camera sets Camera.main, which is read below for intro.cameraTransform, so
		// the camera must be created first.
		Add<Camera>("Main Camera").aspect = 4f / 3f;
		Add<SceneSound>("SceneSound").backgroundMusic = new AudioClip { name = "hotel music" };
		Add<GameUIManager>("GameUI").gameIntroBars = new GameObject("Intro Bars");
		Add<SceneLocationController>("SceneLocation");
		var intro = Add<Introduction>("Introduction");
		intro.cameraTransform = Camera.main.transform;
		intro.dockSlider = Add<CharacterSelectionDockSlider>("Dock");
		intro.taxiController = Add<TaxiController>("Taxi");
		// The taxi waits inactive 24 units short of its stop on x, and CallTaxi activates it and
		// moves it there over three seconds.
		intro.taxiController.transform.position = new Vector3(-30f, 0, -12f);
		intro.taxiController.stopPosition = new Vector3(-6f, 0, -12f);
		intro.taxiController.gameObject.SetActive(false);
		intro.hotelTop = new GameObject("Hotel Top");
		intro.hotelDoorL = new GameObject("Door L").transform;
		intro.hotelDoorL.localPosition = new Vector3(-2.35f, 0, 0);
		intro.hotelDoorR = new GameObject("Door R").transform;
		intro.hotelDoorR.localPosition = new Vector3(2.35f, 0, 0);
		intro.father = Character("Father");
		intro.mother = Character("Mother");
		intro.son = Character("Son");
		intro.bellboy = Character("Bellboy");
		intro.closeDoorClip = new AudioClip { name = "close door" };
		intro.ambientLight = Add<AmbientLight>("Ambient Light");
		intro.ambientLight.dayColor = new Color(1, 1, 1);
		intro.ambientLight.introColor = new Color(0.25f, 0.25f, 0.5f);
		var gameManager = Add<GameManager>("GameManager");
		gameManager.introduction = intro;
		gameManager.soundKit = Add<SoundKit>("SoundKit");
		gameManager.soundKit.gameObject.AddComponent<AudioSource>();
		return intro;
	}

	/// <summary>
	/// Steps 60 frames a second for seconds*60 frames, for example 420 frames for 7 seconds. The
	/// frame counter restarts on each call, and now runs after frames 0, 30, 90, 150 and so on,
	/// which is eight times in 7 seconds.
	/// </summary>
	public static void Play (float seconds, Action now = null)
	{
		for (int frame = 0; frame < seconds * 60; frame++)
		{
			Time.PlayFrame(1f / 60f);
			if (frame % 60 == 30 || frame == 0)
				now?.Invoke();
		}
	}

	public static void Main ()
	{
		var intro = Build();
		// This array mixes Transforms and behaviours, and each entry prints its GameObject's name
		// and world position.
		var moving = new Component[] { intro.cameraTransform, intro.father, intro.mother, intro.son, intro.hotelDoorL, intro.hotelDoorR, intro.taxiController };
		Play(7f, () => Console.WriteLine($"{Time.time:F2}s camera turned {intro.cameraTransform.localEulerAngles} | music {SceneSound.instance.musicSource.volume:F2} | "
			+ string.Join(" | ", Array.ConvertAll(moving, c => $"{c.gameObject.name} {c.transform.position}"))));
		var music = SceneSound.instance.musicSource;
		// Casting hotelTop to bool gives false once the object has been destroyed.
		Console.WriteLine($"bars {GameUIManager.instance.gameIntroBars.activeSelf}, dock {intro.dockSlider.gameObject.activeSelf}, hotel top {(bool)intro.hotelTop}");
		// The count covers every clip played on the SoundKit's AudioSource, not only the door clip
		// whose name labels it.
		Console.WriteLine($"played: {music.played[0].name} (loop {music.loop}), {GameManager.instance.soundKit.GetComponent<AudioSource>().played.Count} x {intro.closeDoorClip.name}");
		foreach (var c in new[] { intro.father, intro.mother, intro.son, intro.bellboy })
			Console.WriteLine($"{c.gameObject.name}: collider {c.interactable.surfaceCollider.enabled}, gravity {c.interactable.interactableRigidbody.useGravity}, triggers {string.Join(" ", c.view.GetComponent<Animator>().triggers)}, state {c.stateController.state}");
		Console.WriteLine($"ambient light {RenderSettings.ambientLight}, location change over {SceneLocationController.instance.isLocationChangeTransitionEnded}");

		// As the physics engine would, two colliders enter the spot, then leave one by one.
		var spot = Add<BetweenInteractablesTrigger>("Spot");
		var suitcase = Add<Collider>("Suitcase");
		var bag = Add<Collider>("Bag");
		// SendMessage calls the named method on every component of the spot and passes the
		// collider, and the flag is printed after each step.
		foreach (var (message, other) in new[] { ("OnTriggerEnter", suitcase), ("OnTriggerEnter", bag), ("OnTriggerExit", suitcase), ("OnTriggerExit", bag) })
		{
			spot.gameObject.SendMessage(message, other);
			Console.WriteLine($"{message} {other.gameObject.name}: {spot.isTouchingOtherInteractableTrigger}");
		}
	}
}
