/*
 * Plays looping background music through the "Music" mixer group as a scene singleton. Start
 * records the mixer's "Music" value as the default volume and starts the first entry when
 * playMusicAtStart is set. Volume is read and written through the mixer's exposed "Music"
 * parameter. ManagerSfx lowers it to 10 below the default, and TweenVolumeBackToMax returns it to
 * that default.
 */
using UnityEngine;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSource))]
public class ManagerMusic : GameObjectBase
{
	private static object singletonLock = new object();
	private static ManagerMusic instance;

	[SerializeField]
	private bool
		playMusicAtStart = true;

	[SerializeField]
	private MusicEntry[]
		musicEntries = new MusicEntry[0];

	[SerializeField]
	private AudioMixer
		uAudioMixer;


	private AudioSource
		uAudioSource;

	private AudioMixerGroup
		amg;

	private float
		defaultVolume;


	#region Singleton Pattern

	private void Awake()
	{
		lock (singletonLock)
		{
			ManagerMusic[] managerMusics = FindObjectsOfType<ManagerMusic>();

			if (managerMusics != null && managerMusics.Length > 1 && instance != null && instance != this)
			{
				Debug.LogWarning("Destroying duplicate instance game object.", gameObject);
				Destroy(this);
				return;
			}

			instance = this;
		}
	}

	#endregion


	private void Start()
	{
		// Takes the first group whose path matches "Music"; an empty result throws here.
		amg = uAudioMixer.FindMatchingGroups("Music")[0];
		// Read once, so later SetVolume calls do not move the baseline that TweenVolumeBackToMax
		// restores.
		defaultVolume = GetVolume;

		GetAudioSource.outputAudioMixerGroup = amg;
		GetAudioSource.loop = true;

		if (!playMusicAtStart)
		{
			return;
		}

		// Only the first entry is played, and it loops because loop was set above.
		GetAudioSource.clip = musicEntries[0].trackClip;
		GetAudioSource.Play();
	}

	public static ManagerMusic Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// When the parameter cannot be read, an error is logged and 0 is returned.
	/// </summary>
	public float
		GetVolume
	{
		get
		{
			float
				valueToReturn = 0f;

			bool
				success = uAudioMixer.GetFloat("Music", out valueToReturn);

			if (!success)
			{
				Debug.LogError(string.Format("error getting volume!"), gameObject);
			}

			return valueToReturn;
		}
	}

	public float
		GetDefaultVolume
	{
		get { return defaultVolume; }
	}

	/// <summary>
	/// Fetches the AudioSource on first use and caches it; RequireComponent ensures one is present.
	/// </summary>
	private AudioSource
		GetAudioSource
	{
		get
		{
			if (!uAudioSource)
			{
				uAudioSource = GetComponent<AudioSource>();
			}

			return uAudioSource;
		}
	}

	/// <summary>
	/// Swapping the mixer after Start leaves amg and defaultVolume as they were read from the
	/// earlier mixer.
	/// </summary>
	public void
		SetAudioMixer(AudioMixer target)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"SetAudioMixer"
			), gameObject);
		}

		uAudioMixer = target;
	}

	public void
		SetVolume(float target)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"SetVolume ( target: {0} )",
				target
			), gameObject);
		}

		bool
			success = uAudioMixer.SetFloat("Music", target);

		if (!success)
		{
			Debug.LogError(string.Format("error setting volume!"), gameObject);
		}
	}

	public void
		AddMusicEntry(MusicEntry newMusicEntry)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"AddMusicEntry ( newMusicEntry: {0} )",
				newMusicEntry.trackTitle
			), gameObject);
		}

		musicEntries = Common.ReturnThisArrayWithThisAdded(
			musicEntries,
			newMusicEntry
		);
	}

	public void
		RemoveMusicEntry(MusicEntry oldMusicEntry)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"RemoveMusicEntry ( oldMusicEntry: {0} )",
				oldMusicEntry.trackTitle
			), gameObject);
		}

		musicEntries = Common.ReturnThisArrayWithThisRemoved(
			musicEntries,
			oldMusicEntry
		);
	}

	/// <summary>
	/// Tweens from the current volume back to defaultVolume over 1 second. The cancel option drops
	/// a duplicate of this same tween action when one is already running.
	/// </summary>
	public void
		TweenVolumeBackToMax()
	{
		Debug.Log("TweenVolumeBackToMax", gameObject);

		TweenThis.TweenValue(
			gameObject,
			GetVolume,
			defaultVolume,
			1f,
			0f,
			Eases.easeInAndOut,
			GetMusic.SetVolume,
			null,
			CancelTweenIfTweeningTypes.cancelDupeTweenActionIfTweeningSameTweenAction
		);
	}
}
