/*
 * Activates the taxi and moves it from its current local position to stopPosition over three
 * seconds.
 */
using UnityEngine;
using DG.Tweening;

public class TaxiController : MonoBehaviour
{
	public Vector3 stopPosition;

	public void CallTaxi ()
	{
		gameObject.SetActive(true);
		transform.DOLocalMove(stopPosition, 3f);
	}
}
