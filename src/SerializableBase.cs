/*
 * The base for serializable data classes. Subclasses check debugThis before logging. Each accessor
 * reads that manager's static Instance on every call, so for ManagerCoroutine the result is null
 * before its Awake runs.
 */
using UnityEngine;

[System.Serializable]
public class SerializableBase
{
	public bool debugThis = false;

	public SerializableBase() {}

	public ManagerGame GetGame { get { return ManagerGame.Instance; } }
	public ManagerUi GetUi { get { return ManagerUi.Instance; } }
	public ManagerCoroutine GetCoroutine { get { return ManagerCoroutine.Instance; } }
	public ManagerSfx GetSfx { get { return ManagerSfx.Instance; } }
	public ManagerMusic GetMusic { get { return ManagerMusic.Instance; } }
	public ManagerDebug GetDebug { get { return ManagerDebug.Instance; } }
	public ManagerTest GetTest { get { return ManagerTest.Instance; } }
}
