/*
 * Plays sound effects from a fixed pool of child AudioSources routed to the "Sfx" mixer group.
 * Start builds the pool, and PlaySound looks up a clip by its Sounds value and gives it to the
 * first idle source. When every source is busy, the first playing source is cut off and reused.
 * With lowerTheMusic set, it ducks the music volume and schedules TweenVolumeBackToMax on
 * ManagerMusic through GetMusic. Toggle(false) silences every later PlaySound call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System.Collections;

public class ManagerSfx : GameObjectBase
{
	private static object singletonLock = new object();
	private static ManagerSfx instance;

	/// <summary>
	/// Number of AudioSource children that Start creates for the pool.
	/// </summary>
	[SerializeField]
	private int
		audioSourceCount = 6;

	[SerializeField]
	private SoundEntry[]
		soundEntries = new SoundEntry[0];

	[SerializeField]
	private AudioMixer
		uAudioMixer;

	private AudioSource[]
		audioSources = new AudioSource[0];

	private AudioMixerGroup
		amg;

	private float
		defaultVolume;

	/// <summary>
	/// Holds the pending wait-and-restore routine, so a new ducked sound can stop it and restart
	/// the 0.25-second wait.
	/// </summary>
	private IEnumerator
		resumeMusicCache;

	private bool
		isOn = true;


	#region Singleton Pattern

	private void Awake()
	{
		lock (singletonLock)
		{
			ManagerSfx[] managerSfxes = FindObjectsOfType<ManagerSfx>();

			if (managerSfxes != null && managerSfxes.Length > 1 && instance != null && instance != this)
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
		amg = uAudioMixer.FindMatchingGroups("Sfx")[0];
		defaultVolume = GetVolume;

		// With the default count of 6, this creates children named "AudioSource (0)" through
		// "AudioSource (5)".
		for (int i = 0; i < audioSourceCount; i++)
		{
			AudioSource
				uAudioSource = new GameObject(string.Format("AudioSource ({0})", i)).AddComponent<AudioSource>();

			uAudioSource.transform.SetParent(transform);
			uAudioSource.transform.SetAsLastSibling();
			uAudioSource.playOnAwake = false;
			uAudioSource.outputAudioMixerGroup = amg;
		}

		// GetComponentsInChildren also returns any AudioSource on this object or on existing
		// children, so the pool can hold more than audioSourceCount sources.
		audioSources = GetComponentsInChildren<AudioSource>();
	}

	public static ManagerSfx Instance
	{
		get { return instance; }
	}

	public float
		GetVolume
	{
		get
		{
			float
				valueToReturn = 0f;

			bool
				success = uAudioMixer.GetFloat("Sfx", out valueToReturn);

			if (!success)
			{
				Debug.LogError(string.Format("error getting volume!"), gameObject);
			}

			return valueToReturn;
		}
	}

	/// <summary>
	/// The first entry with a matching sound wins. On no match it logs an error and returns null.
	/// </summary>
	private AudioClip
		GetThisSound(Sounds target)
	{
		for (int i = 0; i < soundEntries.Length; i++)
		{
			if (soundEntries[i].sound == target)
			{
				return soundEntries[i].soundClip;
			}
		}

		Debug.LogError(string.Format(
			"GetThisSound ( target: {0} ) | CANT FIND THIS SOUND",
			target
		), gameObject);

		return null;
	}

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
			success = uAudioMixer.SetFloat("Sfx", target);

		if (!success)
		{
			Debug.LogError(string.Format("error setting volume!"), gameObject);
		}
	}

	public void
		AddSoundEntry(SoundEntry newSoundEntry)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"AddSoundEntry ( newSoundEntry: {0} )",
				newSoundEntry.sound
			), gameObject);
		}

		soundEntries = Common.ReturnThisArrayWithThisAdded(
			soundEntries,
			newSoundEntry
		);
	}

	public void
		RemoveSoundEntry(SoundEntry oldSoundEntry)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"RemoveSoundEntry ( oldSoundEntry: {0} )",
				oldSoundEntry.sound
			), gameObject);
		}

		soundEntries = Common.ReturnThisArrayWithThisRemoved(
			soundEntries,
			oldSoundEntry
		);
	}

	/// <summary>
	/// Only affects PlaySound, which returns early while isOn is false, including before any
	/// ducking.
	/// </summary>
	public void
		Toggle(bool state)
	{
		isOn = state;
	}

	public void
		PlaySound(Sounds target, bool lowerTheMusic = false, float targetPitch = 1f)
	{
		if (!isOn)
		{
			return;
		}

		if (debugThis)
		{
			Debug.Log(string.Format(
				"sfxManager | playSound ( target: {0} , lowerTheMusic: {1} , targetPitch: {2} )",
				target,
				lowerTheMusic,
				targetPitch
			), gameObject);
		}

		AudioClip
			soundClip = GetThisSound(target);

		bool
			soundPlayed = false;

		// soundPlayed keeps later idle sources untouched once one has taken the clip.
		for (int i = 0; i < audioSources.Length; i++)
		{
			if (!audioSources[i].isPlaying && !soundPlayed)
			{
				audioSources[i].clip = soundClip;
				audioSources[i].pitch = targetPitch;
				audioSources[i].Play();

				soundPlayed = true;
			}
		}

		// Every source is busy, so the first playing one in array order is stopped and restarted
		// with the new clip and pitch.
		if (!soundPlayed)
		{
			for (int i = 0; i < audioSources.Length; i++)
			{
				if (audioSources[i].isPlaying && !soundPlayed)
				{
					audioSources[i].Stop();
					audioSources[i].clip = soundClip;
					audioSources[i].pitch = targetPitch;
					audioSources[i].Play();

					soundPlayed = true;
				}
			}
		}

		if (lowerTheMusic)
		{
			float
				duration = 0.25f;

			// A clip shorter than 0.25 seconds ducks over two thirds of its length. For example, a
			// 0.15-second clip ducks over 0.15 - 0.05 = 0.10 seconds.
			if (soundClip.length < duration)
			{
				duration = soundClip.length - soundClip.length / 3f;
			}

			TweenThis.TweenValue(
				GetMusic.gameObject,
				GetMusic.GetVolume,
				GetMusic.GetDefaultVolume - 10f,
				duration,
				0f,
				Eases.easeInAndOut,
				GetMusic.SetVolume,
				null,
				CancelTweenIfTweeningTypes.cancelDupeTweenActionIfTweeningSameTweenAction
			);

			// Stopping the earlier wait means a run of ducked sounds keeps the music low until
			// 0.25 seconds after the last one.
			if (resumeMusicCache != null)
			{
				GetCoroutine.StopThisCoroutine(resumeMusicCache, gameObject);
			}

			resumeMusicCache = GetCoroutine.WaitAndTrigger(
				0.25f,
				GetMusic.TweenVolumeBackToMax,
				gameObject);
		}
	}
}
