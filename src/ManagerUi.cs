/*
 * Serves as the scene's registry and controller for UI. Typed getters look up serialized
 * dictionary entries by id and type, and GetLetter finds a letter texture by name. SetUp links a
 * pause menu and fader, adding its "Pause" child to the screens and rebinding the first trigger of
 * its Resume and MainMenu buttons. Pause fades the menu in and shows only the named screen. Resume
 * fades it out and clears paused only when the fade completes. MainMenu fades the screen through
 * uFader and then loads the "Menu" scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ManagerUi : GameObjectBase
{
	private static object singletonLock = new object();
	private static ManagerUi instance;

	[SerializeField]
	private InfoUiDictionary[]
		uiDictionary = new InfoUiDictionary[0];

	[SerializeField]
	private GameObject[]
		screens = new GameObject[0];

	[SerializeField]
	private Texture2D[]
		letters = new Texture2D[0];

	[SerializeField]
	private CanvasGroup
		cgPauseMenu;

	[SerializeField]
	private UiFader
		uFader;

	private bool
		paused;


	public List<Action>
		triggerOnPause = new List<Action>();

	public List<Action>
		triggerOnResume = new List<Action>();


	#region Singleton Pattern

	private void Awake()
	{
		lock (singletonLock)
		{
			ManagerUi[] managerUis = FindObjectsOfType<ManagerUi>();

			if (managerUis != null && managerUis.Length > 1 && instance != null && instance != this)
			{
				Debug.LogWarning("Destroying duplicate instance game object.", gameObject);
				Destroy(this);
				return;
			}

			instance = this;
		}
	}

	#endregion

	public static ManagerUi Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// Returns true only when the pointer is over UI and a selected object with a RectTransform
	/// also exists.
	/// </summary>
	public bool
		IsPointerOverGameObject
	{
		get
		{
			//https://forum.unity3d.com/threads/event-system-current-ispointerovergameobject-always-returns-true.514733/#post-3393193

			if (EventSystem.current.IsPointerOverGameObject() &&
				EventSystem.current.currentSelectedGameObject != null &&
				EventSystem.current.currentSelectedGameObject.GetComponent<RectTransform>() != null)
			{
				return true;
			}

			return false;
		}
	}

	public bool IsPaused
	{
		get { return paused; }
	}

	/// <summary>
	/// that's a rectTransform
	/// </summary>
	public RectTransform
		GetRectTransform(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(RectTransform)
			).valueRectTransform;
	}

	public CanvasGroup
		GetCanvasGroup(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(CanvasGroup)
		).valueCanvasGroup;
	}

	public UiButton
		GetButton(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiButton)
		).valueButton;
	}

	public UiScrollView
		GetScrollView(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiScrollView)
		).valueScrollView;
	}

	public UiSlider
		GetSlider(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiSlider)
		).valueSlider;
	}

	public UiToggle
		GetToggle(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiToggle)
		).valueToggle;
	}

	public UiDropdown
		GetDropdown(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiDropdown)
		).valueDropdown;
	}

	public Image
		GetImage(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(Image)
		).valueImage;
	}

	public RawImage
		GetRawImage(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(RawImage)
		).valueRawImage;
	}

	public UiInputField
		GetInputField(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiInputField)
		).valueInputField;
	}

	public UiStepper
		GetStepper(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiStepper)
		).valueStepper;
	}

	public UiText
		GetText(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiText)
		).valueText;
	}

	public UiToggleGroup
		GetToggleGroup(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(UiToggleGroup)
		).valueToggleGroup;
	}

	public Sprite
		GetSpritep(string targetId)
	{
		return GetUiDictionaryEntryById(
			targetId,
			typeof(Sprite)
		).valueSprite;
	}

	/// <summary>
	/// The character is upper-cased, so 'a' looks for a texture named "letter_A". On no match it
	/// logs an error and returns letters[0].
	/// </summary>
	public Texture2D
		GetLetter(char target)
	{
		string
			strToGet = string.Format("letter_{0}", char.ToUpper(target));

		for (int i = 0; i < letters.Length; i++)
		{
			if (letters[i].name == strToGet)
			{
				return letters[i];
			}
		}

		Debug.LogError(string.Format(
			"GetLetter ( target: {0} ) | no match found",
			strToGet
		), gameObject);

		return letters[0];
	}

	/// <summary>
	/// Both id and type must match, so one id can be used for several component types. On a miss it
	/// returns null, and the typed getters above then throw when they read the field.
	/// </summary>
	private InfoUiDictionary
		GetUiDictionaryEntryById(
			string targetId,
			Type targetType)
	{
		for (int i = 0; i < uiDictionary.Length; i++)
		{
			if (uiDictionary[i].GetId == targetId &&
				uiDictionary[i].GetUiType == targetType)
			{
				return uiDictionary[i];
			}
		}

		Debug.LogError(
			string.Format("GetUiDictionaryEntryById ( targetId: {0} , targetType: {1} ) | no entry by this id", targetId, targetType));

		return null;
	}

	/// <summary>
	/// Each button must already have at least one toTrigger entry, because the first slot is
	/// overwritten. Any name other than Resume or MainMenu is logged as an error.
	/// </summary>
	public void
		SetUp(
			GameObject pauseMenu,
			UiFader targetFader)
	{
		screens = Common.ReturnThisArrayWithThisAdded(
			screens,
			Common.GetChildWithName(pauseMenu.transform, "Pause").gameObject
		);

		cgPauseMenu = pauseMenu.GetComponent<CanvasGroup>();
		uFader = targetFader;

		UiButton[]
			uButtons = pauseMenu.GetComponentsInChildren<UiButton>();

		for (int i = 0; i < uButtons.Length; i++)
		{
			switch (uButtons[i].name)
			{
				case "Resume":
					uButtons[i].toTrigger.List[0] = Common.GetEventDelegate(this, "Resume");
					break;

				case "MainMenu":
					uButtons[i].toTrigger.List[0] = Common.GetEventDelegate(this, "MainMenu");
					break;

				default:
					Debug.LogError(string.Format(
						"SetUp has no support for a button with a name matching: {0}",
						uButtons[i].name
					), gameObject);
					break;
			}
		}

		Common.SetDirty(this);
	}

	/// <summary>
	/// Switches to Pause when not paused and to Resume otherwise; during a fade-out paused is still
	/// true, so a toggle then resumes again.
	/// </summary>
	public void
		TogglePause()
	{
		if (!paused)
		{
			Pause();

			return;
		}

		Resume();
	}

	public void
		Pause()
	{
		paused = true;

		cgPauseMenu.gameObject.SetActive(true);
		TweenThis.TweenAlpha(cgPauseMenu, 1f, 0.25f, 0f, Eases.easeInAndOut);

		GoToPauseScreen("Pause");
	}

	/// <summary>
	/// Activates only the screens whose name equals targetName and deactivates every other one. If
	/// no name matches, all screens are hidden.
	/// </summary>
	public void
		GoToPauseScreen(string targetName)
	{
		if (debugThis)
		{
			Debug.Log(string.Format("go to pause ui screen {0}", targetName));
		}

		for (int i = 0; i < screens.Length; i++)
		{
			screens[i].SetActive(screens[i].name == targetName);
		}
	}

	/// <summary>
	/// paused stays true during the 0.25-second fade-out; TurnOffPauseMenu clears it and
	/// deactivates the menu on completion.
	/// </summary>
	public void
		Resume()
	{
		TweenThis.TweenAlpha(cgPauseMenu, 0f, 0.25f, 0f, Eases.easeInAndOut, TurnOffPauseMenu);
	}

	private void TurnOffPauseMenu()
	{
		paused = false;

		cgPauseMenu.gameObject.SetActive(false);
	}

	/// <summary>
	/// Starts the menu fade-out and sets paused, then has the fader call GoToMainMenu once its fade
	/// finishes.
	/// </summary>
	public void
		MainMenu()
	{
		Resume();

		paused = true;

		uFader.FadeThisAndCallOnComplete(true, GoToMainMenu);
	}

	private void GoToMainMenu()
	{
		SceneManager.LoadScene("Menu");
	}

}
