/*
 * Gives each derived component one static instance, created on demand on a shared persistent
 * GameObject. It also offers a helper that runs an action after a coroutine finishes.
 */
using UnityEngine;
using System;
using System.Collections;

public class Singleton<T> : MonoBehaviour where T : class
{
	protected static T _instance;

	public Singleton ()
	{
		// Every constructed instance overwrites the static one, so the latest one created wins.
		_instance = this as T;
	}

	public static T Instance {
		get {
			if (_instance == null) {
				// With no instance set yet, the component is added to the shared SingletonManager
				// object.
				_instance = SingletonManager.gameObject.AddComponent (typeof(T)) as T;
			}
			return _instance;
		}
	}

	public static void Instantiate ()
	{
		_instance = Instance;
	}

	public void ExecuteAfterCoroutine (IEnumerator coroutine, Action action)
	{
		StartCoroutine (ExecuteAfterCoroutineActual (coroutine, action));
	}

	public IEnumerator ExecuteAfterCoroutineActual (IEnumerator coroutine, Action action)
	{
		yield return StartCoroutine (coroutine);
		action ();
	}
}
