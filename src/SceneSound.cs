/*
 * Holds the scene's shared audio clips, grouped by header, and makes them reachable through the
 * singleton instance, as Introduction does with SceneSound.instance. It also owns the looping
 * background music. Start creates the music AudioSource at runtime, so musicSource is null until
 * then. Introduction.EndIntroduction later fades this source's volume from the 0.3 set here up to
 * 0.7.
 */
using UnityEngine;
using CalviLioKit;

public class SceneSound : Singleton<SceneSound>
{
	[Header("Music & Ambiance Sounds")]
	public AudioClip backgroundMusic;

	/// <summary>
	/// Hidden from the Inspector because Start builds the source with AddComponent rather than
	/// taking an assigned reference; anything reading musicSource before Start runs gets null.
	/// </summary>
	[HideInInspector]
	public AudioSource musicSource;
	[HideInInspector]
	public AudioSource ambianceSource;

	/// <summary>
	/// These clip fields are only references: nothing in this class plays them, so other scripts
	/// read and play them themselves.
	/// </summary>
	[Header("Generic Sounds")]
	public AudioClip OnLiquidRefill;
	public AudioClip OnTapSound;
	public AudioClip OnSuccess;
	public AudioClip OnDrag;
	public AudioClip OnDrop;
	public AudioClip busHorn;
	public AudioClip smokeBurst;
	public AudioClip runningWater;

	[Header("UI Sounds")]
	public AudioClip GenericButton;
	public AudioClip OpenWindow;
	public AudioClip CloseWindow;
	public AudioClip ParentalGateRightButton;
	public AudioClip ParentalGateWrongButton;
	public AudioClip ParentalGateSuccess;
	public AudioClip ChangeRoom;

	[Header("Character Generic Sounds")]
	public AudioClip characterClap;
	public AudioClip characterCaptured;

	[Header("Character Open Mouth Sounds")]
	public AudioClip adultMaleOpenMouth;
	public AudioClip adultFemaleOpenMouth;
	public AudioClip teenMaleOpenMouth;
	public AudioClip teenFemaleOpenMouth;
	public AudioClip kidMaleOpenMouth;
	public AudioClip kidFemaleOpenMouth;

	[Header("Character Generic Sounds")]
	public AudioClip characterDrinking;
	public AudioClip characterEating;

	[Header("Character Pickup Sounds")]
	public AudioClip adultMalePickup;
	public AudioClip adultFemalePickup;
	public AudioClip teenMalePickup;
	public AudioClip teenFemalePickup;
	public AudioClip kidMalePickup;
	public AudioClip kidFemalePickup;
	public AudioClip babyPickup;

	[Header("Character Dubious Sounds")]
	public AudioClip adultMaleDubious;
	public AudioClip adultFemaleDubious;
	public AudioClip teenMaleDubious;
	public AudioClip teenFemaleDubious;
	public AudioClip kidMaleDubious;
	public AudioClip kidFemaleDubious;
	public AudioClip babyDubious;

	[Header("Hotel")]
	public AudioClip brushingTeeth;
	public AudioClip openCashRegister;
	public AudioClip closeCashRegister;
	public AudioClip elevatorOnFloor;
	public AudioClip taxiOpensDoor;
	public AudioClip taxiOpensTrunk;
	public AudioClip taxiClosesDoor;
	public AudioClip taxiClosesTrunk;
	public AudioClip taxiDrivesAway;
	public AudioClip busTourDeparting;
	public AudioClip atmOnTap;
	public AudioClip flushToilet;
	public AudioClip slime;

	[Header("Snow")]
	public AudioClip fireStocking;
	public AudioClip iceCracking;

	[Header("Park")]
	public AudioClip rollercoasterSafetyBar;
	public AudioClip rollercoasterBeep;
	public AudioClip rollercoasterWagon;
	public AudioClip rollercoasterStops;
	public AudioClip onVendingMachineServed;
	public AudioClip wrapGift;

	[Header("Beach")]
	public AudioClip beachParrot;

	[Header("Forest")]
	public AudioClip squirrelCameOut;
	public AudioClip squirrelOnTap;
	public AudioClip hiveOnTap;
	public AudioClip hiveOnFall;
	public AudioClip hiveWithBees;
	public AudioClip bearEatsAndSleeps;
	public AudioClip bearOpensMouth;
	public AudioClip bearLookSides;
	public AudioClip forestOwlTap;
	public AudioClip fireOff;
	public AudioClip treeLeaves;
	public AudioClip mushroomCooking;
	public AudioClip mushroomCooked;

	void Start ()
	{
		// Each Start call adds a new AudioSource to this GameObject. The volume starts low at 0.3,
		// and looping makes the track repeat until the source is stopped or removed.
		musicSource = gameObject.AddComponent<AudioSource>();
		musicSource.clip = backgroundMusic;
		musicSource.loop = true;
		musicSource.volume = 0.3f;
		musicSource.Play();
	}
}
