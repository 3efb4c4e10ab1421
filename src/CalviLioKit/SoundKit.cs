/*
 * Plays a clip once through the AudioSource that must already be on this object.
 */
using UnityEngine;

namespace CalviLioKit
{
	public class SoundKit : MonoBehaviour
	{
		public void PlayClip (AudioClip clip)
		{
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
}
