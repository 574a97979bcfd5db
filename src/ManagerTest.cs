/*
 * Keeps a serialized list of test modes as a scene singleton and answers whether a given mode is
 * in it.
 */
using UnityEngine;

public class ManagerTest : GameObjectBase
{
	private static object singletonLock = new object();
	private static ManagerTest instance;

	[SerializeField]
	private TestModes[]
		testModes = new TestModes[0];

	#region Singleton Pattern

	private void Awake()
	{
		lock (singletonLock)
		{
			ManagerTest[] managerTests = FindObjectsOfType<ManagerTest>();

			if (managerTests != null && managerTests.Length > 1 && instance != null && instance != this)
			{
				Debug.LogWarning("Destroying duplicate instance game object.", gameObject);
				Destroy(this);
				return;
			}

			instance = this;
		}
	}

	#endregion

	public static ManagerTest Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// Scans the whole list and returns true if any entry matches, so duplicate entries give the
	/// same answer. An empty list always returns false.
	/// </summary>
	public bool
		IsThisTestModeActive(TestModes thisTestMode)
	{
		bool
			valueToReturn = false;

		for (int i = 0; i < testModes.Length; i++)
		{
			if (testModes[i] == thisTestMode)
			{
				valueToReturn = true;
			}
		}

		if (debugThis)
		{
			Debug.Log(string.Format(
				"IsThisTestModeActive ( thisTestMode: {0} ) | valueToReturn: {1}",
				thisTestMode,
				valueToReturn
			), gameObject);
		}

		return valueToReturn;
	}

	public void
		ToggleThisTestMode(
			TestModes thisTestMode,
			bool state)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"ToggleThisTestMode ( thisTestMode: {0} , state: {1} )",
				thisTestMode,
				state
			), gameObject);
		}
	}

}
