/*
 * Keeps one registered instance that exposes the inspector flag logWarningsWithSound through the
 * static Instance property.
 */
using UnityEngine;
using UnityEngine.Audio;

public class ManagerDebug : GameObjectBase
{
	private static object singletonLock = new object();
	private static ManagerDebug instance;

	[SerializeField]
	private bool
		logWarningsWithSound;

	#region Singleton Pattern

	private void Awake()
	{
		lock (singletonLock)
		{
			ManagerDebug[] managerDebugs = FindObjectsOfType<ManagerDebug>();

			// When another instance is already registered, this copy removes only its own
			// component. Instance stays null until some Awake runs.
			if (managerDebugs != null && managerDebugs.Length > 1 && instance != null && instance != this)
			{
				Debug.LogWarning("Destroying duplicate instance game object.", gameObject);
				Destroy(this);
				return;
			}

			instance = this;
		}
	}

	#endregion

	public static ManagerDebug
		Instance
	{
		get { return instance; }
	}

	public bool
		LogWarningsWithSound
	{
		get { return logWarningsWithSound; }
	}
}
