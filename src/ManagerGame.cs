/*
 * Runs the game's economy and build menu as a scene singleton. Start creates one buy button per
 * serialized machine and caches each button's RectTransform under the machine's source name. It
 * then adds 100 money every 10 seconds for as long as the object lives. AddMoney updates the money
 * label and, when given a source transform, wiggles the label and spawns a pooled floating popup.
 * CantButThis finds a cached button by name and flashes it red. The dropdown calls are forwarded
 * to the shared DropdownChooser.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JetBrains.Annotations;
using UnityEngine.UI;

public class ManagerGame : GameObjectBase
{
	private static object singletonLock = new object();
	private static ManagerGame instance;

	[SerializeField]
	private Machine[]
		machines = new Machine[0];

	[SerializeField]
	private GameObject
		goMachineBuyButton,
		goMoneyMade;

	[SerializeField]
	private Material
		mTreadmill;

	[SerializeField]
	private Transform
		tDynamic;

	[SerializeField]
	private DropdownChooser
		mDropdownChooser = new DropdownChooser();

	private UiText
		tMoney;

	/// <summary>
	/// Filled in Start in machine order. Lookups match on the button name, which Start sets to the
	/// machine's source name.
	/// </summary>
	private RectTransform[]
		rtMachineBuyButtonCahces = new RectTransform[0];

	private int
		money = 1000;

	#region Singleton Pattern

	private void Awake()
	{
		lock (singletonLock)
		{
			ManagerGame[] managerGames = FindObjectsOfType<ManagerGame>();

			if (managerGames != null && managerGames.Length > 1 && instance != null && instance != this)
			{
				Debug.LogWarning("Destroying duplicate instance game object.", gameObject);
				Destroy(this);
				return;
			}

			instance = this;
		}
	}

	#endregion

	/// <summary>
	/// This must run before any AddMoney call, because AddMoney writes to tMoney, which is assigned
	/// here.
	/// </summary>
	private IEnumerator Start()
	{
		tMoney = GetUi.GetText("Money");

		RectTransform
			rtBuildContent = GetUi.GetRectTransform("BuildContent");

		for (int i = 0; i < machines.Length; i++)
		{
			GameObject
				uButton = Lean.LeanPool.Spawn(
					goMachineBuyButton,
					Vector3.zero,
					Quaternion.identity,
					rtBuildContent);

			Image
				uImage = uButton.transform.GetChild(0).GetComponent<Image>();

			uImage.sprite = machines[i].previewImage;

			UiText
				uText = uButton.GetComponentInChildren<UiText>();

			// A machine costing 100 shows its name, then "$100" at 75% size, then its description
			// at 50% size.
			uText.Text = string.Format(
				"{0}\n<size=75%>${1}\n<size=50%>{2}",
				machines[i].source.name,
				machines[i].costToBuild,
				machines[i].description
			);

			uButton.transform.SetParent(rtBuildContent);
			uButton.transform.SetAsLastSibling();

			UiButton
				uButtonButton = uButton.GetComponent<UiButton>();

			// The click calls a method on Player.Instance named "Build" followed by the source
			// name, so a source named X calls BuildX.
			uButtonButton.toTrigger.List.Add(Common.GetEventDelegate(
				Player.Instance,
				string.Format("Build{0}", machines[i].source.name)
			));

			uButton.name = machines[i].source.name;

			rtMachineBuyButtonCahces = Common.ReturnThisArrayWithThisAdded(
				rtMachineBuyButtonCahces,
				uButton.GetComponent<RectTransform>()
			);
		}

		// The first 100 is added straight away, so money reads 1100 as soon as Start reaches this
		// loop. Passing a null source skips the popup.
		while (true)
		{
			AddMoney(100, null);

			yield return new WaitForSeconds(10f);
		}
	}

	public static ManagerGame
		Instance
	{
		get { return instance; }
	}

	public int
		GetMoney
	{
		get { return money; }
	}

	public Transform
		GetDynamicParent
	{
		get { return tDynamic; }
	}

	/// <summary>
	/// Returns the first machine whose source name matches. On no match it logs an error and falls
	/// back to machines[0], which throws if the array is empty.
	/// </summary>
	public Machine
		GetMachineInfo(string targetName)
	{
		for (int i = 0; i < machines.Length; i++)
		{
			if (machines[i].source.name == targetName)
			{
				return machines[i];
			}
		}

		Debug.LogError(string.Format(
			"GetMachineInfo ( targetName: {0} ) | NO MATCH FOUND",
			targetName
		), gameObject);

		return machines[0];
	}

	public DropdownChooser
		GetDropdownChooser
	{
		get { return mDropdownChooser; }
	}

	/// <summary>
	/// Uses the same first-match search with a fallback to index 0 as GetMachineInfo, but over the
	/// cached buttons.
	/// </summary>
	private RectTransform
		GetMachineButton(string targetName)
	{
		for (int i = 0; i < rtMachineBuyButtonCahces.Length; i++)
		{
			if (rtMachineBuyButtonCahces[i].name == targetName)
			{
				return rtMachineBuyButtonCahces[i];
			}
		}

		Debug.LogError(string.Format(
			"GetMachineButton ( targetName: {0} ) | NO MATCH FOUND",
			targetName
		), gameObject);

		return rtMachineBuyButtonCahces[0];
	}

	public void
		AddMoney(
			int amount,
			Transform tSource = null,
			string withWord = null)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"AddMoney ( amount: {0} )", 
				amount
			), gameObject);
		}

		money += amount;
		tMoney.Text = Common.GetFormattedNumberWithCommas(money);

		// Without a source transform only the label text changes. There is no wiggle and no popup.
		if (!tSource)
		{
			return;
		}

		TweenThis.WiggleScaleGrow(tMoney.gameObject, 1.125f, 0.25f);

		// The popup spawns two units above the source and is parented under tDynamic.
		MoneyEarned
			moneyEarned = Lean.LeanPool.Spawn(goMoneyMade, tSource.position + Vector3.up * 2f, Quaternion.identity, GetDynamicParent).GetComponent<MoneyEarned>();
		
		moneyEarned.EarnMoney(amount, withWord);
	}


	private void Update()
	{
		// Scrolls the treadmill texture along y by 0.75 per second, so two seconds add 1.5 to the
		// offset.
		mTreadmill.mainTextureOffset = new Vector2(0f, mTreadmill.mainTextureOffset.y + Time.deltaTime * 0.75f);
	}

	public void CantButThis(Machine target)
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"CantButThis ( targetName: {0} )",
				target.source.name
			), gameObject);
		}

		RectTransform
			rt = GetMachineButton(target.source.name);

		// The zero-length tween snaps the button to white and cancels any running tween. The red
		// tween that follows does not cancel it, and runs over 0.5 seconds.
		TweenThis.TweenColor(rt, Color.white, 0f, 0f, Eases.flat, null, CancelTweenIfTweeningTypes.cancelIfTweening);
		TweenThis.TweenColor(rt, Color.red, 0.5f, 0f, Eases.comeBackButHangInMiddle, null, CancelTweenIfTweeningTypes.dontCancel);

		GetSfx.PlaySound(Sounds.invalid);
	}

	/// <summary>
	/// Marked as used implicitly. Both methods here only forward to mDropdownChooser.
	/// </summary>
	[UsedImplicitly]
	public void SelectDropdown()
	{
		if (debugThis)
		{
			Debug.Log(string.Format(
				"SelectDropdown | targetName: {0}",
				mDropdownChooser.uDropdown.GetValueAsString
			), gameObject);
		}

		mDropdownChooser.SelectDropdown();
	}

	[UsedImplicitly]
	public void HideDropDown()
	{
		mDropdownChooser.HideDropDown();
	}

}
