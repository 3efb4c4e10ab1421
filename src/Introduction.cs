/*
 * Plays the opening cutscene: the family walks out of the hotel while the camera swings from a
 * side view to the play view. Start stages the scene by placing the camera, hiding the dock,
 * setting the ambient light to its starting level, starting the walk animations and turning off
 * the characters' surface colliders and gravity. ShowIntroduction then launches every timed
 * DOTween tween and delayed call at once. When the 6-second camera rotation completes, it calls
 * EndIntroduction, which restores the UI, physics and music volume.
 */
using System;

using UnityEngine;
using DG.Tweening;
using CalviLioKit;

public class Introduction : MonoBehaviour
{
	public Transform cameraTransform;

	[Space(12)][Header("Dock")]
	public CharacterSelectionDockSlider dockSlider;

	[Space(12)][Header("References")]
	public TaxiController taxiController;

	[Space(12)][Header("Hotel")]
	public GameObject hotelTop;
	public Transform hotelDoorL;
	public Transform hotelDoorR;

	[Space(12)][Header("Characters")]
	public CharacterProperty father;
	public CharacterProperty mother;
	public CharacterProperty son;
	public CharacterProperty bellboy;

	[Space(12)][Header("AudioClips")]
	public AudioClip closeDoorClip;

	[Space(12)][Header("Ambient Light Reference")]
	public AmbientLight ambientLight;

	/// <summary>
	/// Waypoints for whichever adult starts at x -0.5; adult2Path has the same shape, shifted 1.5
	/// units to the right, for the adult who starts at x 1.5.
	/// </summary>
	private Vector3[] adult1Path = new []{

		new Vector3(-0.75f, 0, -4f),
		new Vector3(-3f, 0, -6f),
		new Vector3(-3.5f, 0, -7f),
		new Vector3(-3.5f, 0, -8f),
	};

	private Vector3[] adult2Path = new []{

		new Vector3(0.75f, 0, -4f),
		new Vector3(-1.5f, 0, -6f),
		new Vector3(-2f, 0, -7f),
		new Vector3(-2f, 0, -8f),
	};

	private Vector3[] kidPath = new []{

		new Vector3(0f, 0, -5f),
		new Vector3(-2.3f, 0, -7f),
		new Vector3(-2.75f, 0, -8f),
		new Vector3(-2.75f, 0, -9f),
	};

	/// <summary>
	/// Tweened from 1 to 0 in ShowIntroduction and passed to ambientLight on each update; Start
	/// applies the starting value of 1 so the light is already right before the tween begins.
	/// </summary>
	private float introLightKnobPosition = 1f;

    public void ShowIntroduction()
    {
    	// show 'cinematic bars'
		GameUIManager.instance.ShowGameIntroBars();

		// turn shadows on
		father.GetComponent<CharacterShadowController>().SetShadow(true);
		mother.GetComponent<CharacterShadowController>().SetShadow(true);
		son.GetComponent<CharacterShadowController>().SetShadow(true);

		// Picks at random, with equal chance, which parent starts on the left and follows
		// adult1Path; the other takes the right start and adult2Path.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			father.transform.position = new Vector3(-0.5f, 0, -1f);
			mother.transform.position = new Vector3(1.5f, 0, -1f);

			father.transform.DOPath(adult1Path, 5f, PathType.CatmullRom, PathMode.Full3D, 1, Color.green).SetLookAt(0.01f, Vector3.back).SetDelay(1f).SetEase(Ease.Linear).SetDelay(0.5f).OnComplete(() => father.stateController.SetState(CharacterState.Idle));

			mother.transform.DOPath(adult2Path, 5f, PathType.CatmullRom, PathMode.Full3D, 1, Color.green).SetLookAt(0.01f, Vector3.back).SetDelay(1f).SetEase(Ease.Linear).SetDelay(1f).OnComplete(() => mother.stateController.SetState(CharacterState.Idle));
		}
		else
		{
			mother.transform.position = new Vector3(-0.5f, 0, -1f);
			father.transform.position = new Vector3(1.5f, 0, -1f);

			father.transform.DOPath(adult2Path, 5f, PathType.CatmullRom, PathMode.Full3D, 1, Color.green).SetLookAt(0.01f, Vector3.back).SetDelay(1f).SetEase(Ease.Linear).SetDelay(1f).OnComplete(() => father.stateController.SetState(CharacterState.Idle));

			mother.transform.DOPath(adult1Path, 5f, PathType.CatmullRom, PathMode.Full3D, 1, Color.green).SetLookAt(0.01f, Vector3.back).SetDelay(1f).SetEase(Ease.Linear).SetDelay(0.5f).OnComplete(() => mother.stateController.SetState(CharacterState.Idle));
		}

		// The son's walk lasts 4 s instead of the parents' 5 s.
		son.transform.DOPath(kidPath, 4f, PathType.CatmullRom, PathMode.Full3D, 1, Color.green).SetLookAt(0.01f, Vector3.back).SetDelay(1f).SetEase(Ease.Linear).OnComplete(() => son.stateController.SetState(CharacterState.Idle));

		// Hotel doors open
		hotelDoorL.DOLocalMoveX(-4.6f, 0.5f).SetDelay(1f).SetEase(Ease.InOutQuad);
		hotelDoorR.DOLocalMoveX(4.6f, 0.5f).SetDelay(1f).SetEase(Ease.InOutQuad);

		// The doors open at 1 s and slide back to ±2.35 at 4 s. PlayDoorSound fires when this
		// closing tween starts, not when it is scheduled.
		hotelDoorL.DOLocalMoveX(-2.35f, 0.5f).SetDelay(4f).SetEase(Ease.InOutQuad).OnStart(PlayDoorSound);
		hotelDoorR.DOLocalMoveX(2.35f, 0.5f).SetDelay(4f).SetEase(Ease.InOutQuad);

		// Move Camera
		cameraTransform.DOLocalMove(new Vector3(0, 5f, -21f), 6f).SetEase(Ease.InOutQuad);
		// This is the only tween here with a completion callback, so EndIntroduction runs once,
		// when the 6-second rotation finishes.
		cameraTransform.DOLocalRotate(new Vector3(22f, 0f, 0f), 6f).SetEase(Ease.InOutQuad).OnComplete(EndIntroduction);

		SceneLocationController.instance.OnLocationChangeTransitionEnded();

		// Start Ambient Light Animation
		DOTween.To(() => introLightKnobPosition, x => introLightKnobPosition = x , 0f, 6f).OnUpdate(UpdateIntroLight).SetEase(Ease.InOutQuint);

		// Show Taxi
		DOVirtual.DelayedCall(1f, taxiController.CallTaxi);
		// The bellboy's thank-you comes at 4 s, the same moment the doors start closing.
		DOVirtual.DelayedCall(4f, BellboyThankYou);
    }

    void UpdateIntroLight()
    {
    	ambientLight.UpdateLight(introLightKnobPosition);
    }

    void PlayDoorSound()
    {
    	GameManager.instance.soundKit.PlayClip(closeDoorClip);
    }

    void BellboyThankYou()
    {
    	bellboy.view.GetComponent<Animator>().SetTrigger("ThankYou");
    }

    /// <summary>
    /// Reverses what Start turned off for the walk, so the characters' colliders and gravity work
    /// again. It also brings the dock back and destroys hotelTop, so it is meant to run a single
    /// time.
    /// </summary>
    void EndIntroduction()
    {
    	GameUIManager.instance.HideGameIntroBars();

    	dockSlider.ShowDockAfterIntroduction();

    	Destroy(hotelTop);

    	// Characters dynamics back on
		father.interactable.surfaceCollider.enabled = true;
		mother.interactable.surfaceCollider.enabled = true;
		son.interactable.surfaceCollider.enabled = true;
		father.interactable.interactableRigidbody.useGravity = true;
		mother.interactable.interactableRigidbody.useGravity = true;
		son.interactable.interactableRigidbody.useGravity = true;

		// Background Music Volume up
		SceneSound.instance.musicSource.DOFade(0.7f, 0.5f);
    }

	void Start ()
	{
		// The opening camera's yaw grows as the screen gets narrower. For example, aspect 2 gives
		// 47 degrees, 16:9 (about 1.78) gives about 49.7, and 4:3 gives 55.
		float introCamOffset = 47f + (2f - Camera.main.aspect) * 12f;

		cameraTransform.position = new Vector3(-31.6f, 1.3f, -16f);
		cameraTransform.rotation = Quaternion.Euler(new Vector3(-7f, introCamOffset, 0f));
		
		dockSlider.HideDockForIntroduction();

		ambientLight.UpdateLight(introLightKnobPosition);

		father.view.GetComponent<Animator>().SetTrigger("Walk");
		mother.view.GetComponent<Animator>().SetTrigger("Walk");
		son.view.GetComponent<Animator>().SetTrigger("Walk");
		// Turning the collider and gravity off keeps physics from pulling the characters off their
		// tweened paths; EndIntroduction turns both back on.
		father.interactable.surfaceCollider.enabled = false;
		mother.interactable.surfaceCollider.enabled = false;
		son.interactable.surfaceCollider.enabled = false;
		
		father.interactable.interactableRigidbody.useGravity = false;
		mother.interactable.interactableRigidbody.useGravity = false;
		son.interactable.interactableRigidbody.useGravity = false;
	}
}
