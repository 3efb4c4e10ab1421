/*
 * A subclass's Awake publishes the newest object of type T as the static instance. Each T has its
 * own instance field.
 */
using UnityEngine;

namespace CalviLioKit
{
	public class Singleton<T> : MonoBehaviour where T : Singleton<T>
	{
		public static T instance { get; private set; }

		protected virtual void Awake ()
		{
			instance = (T)this;
		}
	}
}
