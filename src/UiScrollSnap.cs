/*
 * Turns a ScrollRect's content into pages that snap into place. Each direct child of the content
 * is a page, and the code tracks the current page by index. Navigation by index, name, object,
 * next, previous, history or the end of a drag all ends in GoToScreen. GoToScreen updates the
 * index, can record history, and tweens the content's anchored position so the current page sits
 * centred. The axis to move along is decided from the layout group on the content and then cached.
 * When the tween ends, OnDoneMoving updates the page label and fires the registered callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean;

[AddComponentMenu("UI/Exended/Scroll Snap")]
[RequireComponent(typeof(UiScrollView))]

public class UiScrollSnap : UiBase
{
	/// <summary>
	/// When true, disabling the component despawns all pages through the pool and clears the index
	/// and history.
	/// </summary>
	public bool despawnOnDisable = false;
	/// <summary>
	/// When true, GoToScreen appends each newly reached page to rtHistory, which GoBackInHistory
	/// walks backwards.
	/// </summary>
	public bool keepHistory = false;

	/// <summary>
	/// Index into rtChildren and layoutElements of the page being shown; GoToScreen stores it as
	/// given.
	/// </summary>
	int currentChildIndex = 0;

	/// <summary>
	/// Spacing that ToggleShrinkCurrentPage puts between pages when it is turned on.
	/// </summary>
	int marginsIfShrinkTrue = 50;

	/// <summary>
	/// Set true by a GoToScreen call that changes the index, and cleared by OnDoneMoving.
	/// </summary>
	bool isTweeningToNewPage = false;

	float snapVelocityThreshold = 15;

	/// <summary>
	/// Cache filled by GetScrollRect on first use.
	/// </summary>
	ScrollRect uScrollRect = null;

	/// <summary>
	/// Optional label; when set, OnDoneMoving writes the "current/total" page count into it.
	/// </summary>
	public UiText tPages = null;

	/// <summary>
	/// Pages in content hierarchy order; index i here matches index i in layoutElements.
	/// </summary>
	RectTransform[] rtChildren = new RectTransform[0];
	LayoutElement[] layoutElements = new LayoutElement[0];

	/// <summary>
	/// Pages visited, oldest first; the last entry is the most recently recorded page.
	/// </summary>
	RectTransform[] rtHistory = new RectTransform[0];

	/// <summary>
	/// Each setter replaces the stored delegate, so only one listener of each kind is kept. Each
	/// one that is set runs in OnDoneMoving, in this order.
	/// </summary>
	System.Action OnTweenDoneEvent;
	System.Action<int> OnTweenDoneEventWithIndex;
	System.Action<RectTransform> OnTweenDoneEventWithRectTransform;

	void Start()
	{
		// With the ScrollRect disabled the pivots are left as they are, and the drag handlers also
		// do nothing.
		if (!GetScrollRect.enabled)
		{
			return;
		}

		//////////////
		// VALIDATE //
		//////////////

		for (int i = 0; i < GetChildren.Length; i++)
		{
			// A centred pivot puts each page's position at its middle, which is the point
			// GetRectTransformClosestToCenter measures to.
			GetChildren[i].pivot = new Vector2(0.5f, 0.5f);
		}
	}

	void OnDisable()
	{
		if (despawnOnDisable)
		{
			ResetThis();
		}
	}

	/// <summary>
	/// Reads GetChildren, so an empty cache is rebuilt first.
	/// </summary>
	public RectTransform GetHighlightedRectTransform
	{
		get
		{
			return GetChildren[currentChildIndex];
		}
	}

	/// <summary>
	/// Compares GameObject names exactly and case-sensitively.
	/// </summary>
	public bool IsThisOpen(string thisPageName)
	{
		return GetCurrentPage.name == thisPageName;
	}

	/// <summary>
	/// Scans every child and keeps the last match, so with duplicates the highest index wins.
	/// Returns -1 and logs when the object is not a direct page.
	/// </summary>
	public int GetPageIndex(GameObject forThis)
	{
		int returnValue = -1;

		for (int i = 0; i < GetChildren.Length; i++)
		{
			if (GetChildren[i].gameObject == forThis)
			{
				returnValue = i;
			}
		}

		if (returnValue == -1)
		{
			Debug.Log(string.Format("{0} | GetPageIndex | this is not a child", name), forThis);
		}
		else
		{
			if (debugThis)
			{
				Debug.Log(string.Format("{0} | GetPageIndex ( forThis: {1} ) | PageIndex: {2}", name, forThis.name, returnValue), gameObject);
			}
		}

		return returnValue;
	}

	public RectTransform GetContent
	{
		get
		{
			return GetScrollRect.content;
		}
	}

	/// <summary>
	/// Rebuilds an empty cache the same way GetChildren does. The range checks below only log, so
	/// the final read still uses the stored index as it is.
	/// </summary>
	public RectTransform GetCurrentPage
	{
		get
		{
			if (rtChildren.Length == 0)
			{
				ReSyncChildren(true, true);
			}

			if (currentChildIndex < 0)
			{
				Debug.LogError(string.Format("{0} | currentChildIndex ({1}) is < 0"
										, name, currentChildIndex), gameObject);
			}

			if (currentChildIndex >= rtChildren.Length)
			{
				Debug.LogError(string.Format("{0} | currentChildIndex ({1}) is >= {2}"
										, name, currentChildIndex, rtChildren.Length), gameObject);
			}

			return GetChildren[currentChildIndex];
		}
	}

	public int GetCurrentChildIndex
	{
		get
		{
			return currentChildIndex;
		}
	}

	/// <summary>
	/// Rebuilds both cached arrays from the content whenever the child array is empty. After
	/// ResetThis, or while no page exists, each read therefore rescans the content.
	/// </summary>
	public RectTransform[] GetChildren
	{
		get
		{
			if (rtChildren.Length == 0)
			{
				ReSyncChildren(true, true);
			}

			return rtChildren;
		}
	}

	public float GetSpacing
	{
		get
		{
			// Uses the horizontal group's spacing only when the axis resolved to horizontal;
			// vertical and unknown both read the vertical group.
			return GetControllerScrollSnapType == ControllerScrollSnapTypes.horizontal ? GetHorizontalLayoutGroup.spacing : GetVerticalLayoutGroup.spacing;
		}
	}

	public bool CanGoToNextScreen
	{
		get
		{
			// Reads rtChildren without triggering a rebuild. Example: with 3 pages, index 1 gives
			// 2 <= 2, true; index 2 gives 3 <= 2, false.
			return currentChildIndex + 1 <= rtChildren.Length - 1;
		}
	}

	public bool CanGoToPreviousScreen
	{
		get
		{
			// True for any index above 0.
			return currentChildIndex - 1 >= 0;
		}
	}

	public bool IsThisUnderTheCurrentPage(RectTransform target)
	{
		return target.IsChildOf(GetCurrentPage);
	}

	/// <summary>
	/// GetComponentInChildren checks this object first. The result is cached, and Unity's null
	/// check fetches it again if it was destroyed.
	/// </summary>
	ScrollRect GetScrollRect
	{
		get
		{
			if (!uScrollRect)
			{
				uScrollRect = GetComponentInChildren<ScrollRect>();
			}

			return uScrollRect;
		}
	}

	/// <summary>
	/// Returns the last child whose name equals targetName exactly, or null with a log when none
	/// does.
	/// </summary>
	RectTransform GetChildWithName(string targetName)
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | GetChildWithName ( targetName: {1} )", name, targetName), gameObject);
		}

		RectTransform rectTransformReturn = null;
		for (int i = 0; i < GetChildren.Length; i++)
		{
			if (string.Equals(GetChildren[i].name, targetName))
			{
				rectTransformReturn = GetChildren[i];
			}
		}
		if (!rectTransformReturn)
		{
			Debug.Log(string.Format("{0} | GetChildWithName ( targetName: {1} ) | NO CHILD UNDER ME IS NAMED THIS | GetChildren: {2}", name, targetName, GetChildren.Length), gameObject);
		}

		return rectTransformReturn;
	}

	/// <summary>
	/// Anchored x the content needs to centre the current page: minus the widths and spacings of
	/// all earlier pages, plus half the free room beside the current page. Example: pages 200 wide,
	/// spacing 10, index 2, this object 300 wide, preferred width 200 gives -420 + 50 = -370.
	/// </summary>
	float GetWidthToCurrentPage
	{
		get
		{
			float returnValue = 0;

			for (int i = 0; i < currentChildIndex; i++)
			{
				returnValue -= GetChildren[i].rect.width + GetSpacing;
			}

			returnValue += (GetRectTransform.rect.width - GetCurrentPagePreferredWidth) / 2;

			if (debugThis)
			{
				Debug.Log(string.Format("{0} | GetWidthToCurrentPage: {1}", name, returnValue), gameObject);
			}

			return returnValue;
		}
	}

	/// <summary>
	/// Width the current page is meant to take, read from its layout element. The exact-type
	/// comparison sends any other subclass to the logging branch, which returns 0.
	/// </summary>
	float GetCurrentPagePreferredWidth
	{
		get
		{
			float width = 0;

			// Requires layoutElements to line up index for index with the children; a child
			// without a LayoutElement has a null entry there, which cannot be read.
			System.Type uLayoutType = layoutElements[currentChildIndex].GetType();

			if (uLayoutType == typeof(LayoutElement))
			{
				width = layoutElements[currentChildIndex].preferredWidth;
			}
			else if (uLayoutType == typeof(UiLayoutElementExtended))
			{
				UiLayoutElementExtended uLayout = (UiLayoutElementExtended)layoutElements[currentChildIndex];

				switch (uLayout.LayoutElementExtendedTypesHorizontal)
				{
					case UiLayoutElementExtended.LayoutElementExtendedTypes.none:
						width = uLayout.preferredWidth;
						break;

					case UiLayoutElementExtended.LayoutElementExtendedTypes.targetRectTransformPreferredWidth:
						// Takes a referenced RectTransform's current width plus a padding.
						width = uLayout.targetScreenPreferredWidth.rect.width + uLayout.targetScreenPreferredWidthPadding;
						break;

					default:
						Debug.Log(string.Format("{0} | GetCurrentPagePreferredWidth | this UiLayoutElementExtended type is not supported {1}"
												, name, layoutElements[currentChildIndex].gameObject.name, layoutElements[currentChildIndex].gameObject), gameObject);
						break;
				}
			}
			else
			{
				Debug.Log(string.Format("{0} | GetCurrentPagePreferredWidth | WTF kind of LayoutElement type is {1}"
										, name, layoutElements[currentChildIndex].gameObject.name, layoutElements[currentChildIndex].gameObject), gameObject);
			}

			if (debugThis)
			{
				Debug.Log(string.Format("{0} | GetCurrentPagePreferredWidth: {1}", name, width), gameObject);
			}

			return width;
		}
	}

	/// <summary>
	/// Sums the heights and spacings of earlier pages, each adding to y where the horizontal case
	/// subtracts from x.
	/// </summary>
	float GetHeightToCurrentPage
	{
		get
		{
			float returnValue = 0;

			for (int i = 0; i < currentChildIndex; i++)
			{
				returnValue += GetChildren[i].rect.height + GetSpacing;
			}

			// Same centring as the horizontal case, with the sign turned for an axis that points up.
			// Example: pages 200 high, spacing 10, index 1, viewport 300, preferred height 200 gives
			// 210 - 50 = 160.
			returnValue -= (GetRectTransform.rect.height - GetCurrentPagePreferredHeight) / 2;

			if (debugThis)
			{
				Debug.Log(string.Format("{0} | GetHeightToCurrentPage: {1}", name, returnValue), gameObject);
			}

			return returnValue;
		}
	}

	/// <summary>
	/// Mirrors GetCurrentPagePreferredWidth using the vertical settings; unmatched types leave the
	/// height at 0.
	/// </summary>
	float GetCurrentPagePreferredHeight
	{
		get
		{
			float height = 0;

			System.Type uLayoutType = layoutElements[currentChildIndex].GetType();

			if (uLayoutType == typeof(LayoutElement))
			{
				height = layoutElements[currentChildIndex].preferredHeight;
			}
			else if (uLayoutType == typeof(UiLayoutElementExtended))
			{
				UiLayoutElementExtended uLayout = (UiLayoutElementExtended)layoutElements[currentChildIndex];

				switch (uLayout.LayoutElementExtendedTypesVertical)
				{
					case UiLayoutElementExtended.LayoutElementExtendedTypes.none:
						height = uLayout.preferredHeight;
						break;

					case UiLayoutElementExtended.LayoutElementExtendedTypes.targetRectTransformPreferredHeight:
						height = uLayout.targetScreenPreferredHeight.rect.height + uLayout.targetScreenPreferredHeightPadding;
						break;

					default:
						Debug.Log(string.Format("{0} | GetCurrentPagePreferredHeight | this UiLayoutElementExtended type is not supported {1}"
												, name, layoutElements[currentChildIndex].gameObject.name, layoutElements[currentChildIndex].gameObject), gameObject);
						break;
				}
			}
			else
			{
				Debug.Log(string.Format("{0} | GetCurrentPagePreferredHeight | WTF kind of LayoutElement type is {1}"
										, name, layoutElements[currentChildIndex].gameObject.name, layoutElements[currentChildIndex].gameObject), gameObject);
			}

			if (debugThis)
			{
				Debug.Log(string.Format("{0} | GetCurrentPagePreferredHeight: {1}", name, height), gameObject);
			}

			return height;
		}
	}

	/// <summary>
	/// Returns the page whose world position is nearest this object's position. It starts from the
	/// current page and needs a strictly smaller distance to switch, so ties keep the current page.
	/// </summary>
	RectTransform GetRectTransformClosestToCenter
	{
		get
		{
			RectTransform returnValue = GetCurrentPage;
			float dist = Vector3.Distance(GetRectTransform.position, GetCurrentPage.position);

			for (int i = 0; i < GetChildren.Length; i++)
			{
				float getDist = Vector3.Distance(GetRectTransform.position, GetChildren[i].position);

				if (getDist < dist)
				{
					returnValue = GetChildren[i];
					dist = getDist;
				}
			}

			return returnValue;
		}
	}

	enum ControllerScrollSnapTypes
	{
		dontKnow,
		horizontal,
		vertical
	}
	/// <summary>
	/// Stays dontKnow until a layout group is found; once set it is not recomputed.
	/// </summary>
	ControllerScrollSnapTypes controllerScrollSnapType = ControllerScrollSnapTypes.dontKnow;

	/// <summary>
	/// Both layout group caches are filled from the content on first read, and fetched again on
	/// each read while the component is absent.
	/// </summary>
	HorizontalLayoutGroup horizontalLayoutGroupCache = null;

	HorizontalLayoutGroup GetHorizontalLayoutGroup
	{
		get
		{
			if (!horizontalLayoutGroupCache)
			{
				horizontalLayoutGroupCache = GetContent.GetComponent<HorizontalLayoutGroup>();
			}

			return horizontalLayoutGroupCache;
		}
	}

	VerticalLayoutGroup verticalLayoutGroupCache = null;

	VerticalLayoutGroup GetVerticalLayoutGroup
	{
		get
		{
			if (!verticalLayoutGroupCache)
			{
				verticalLayoutGroupCache = GetContent.GetComponent<VerticalLayoutGroup>();
			}

			return verticalLayoutGroupCache;
		}
	}

	ControllerScrollSnapTypes GetControllerScrollSnapType
	{
		get
		{
			// The horizontal group is checked first, so content carrying both groups is treated as
			// horizontal.
			if (controllerScrollSnapType == ControllerScrollSnapTypes.dontKnow && GetHorizontalLayoutGroup)
			{
				controllerScrollSnapType = ControllerScrollSnapTypes.horizontal;
			}

			if (controllerScrollSnapType == ControllerScrollSnapTypes.dontKnow && GetVerticalLayoutGroup)
			{
				controllerScrollSnapType = ControllerScrollSnapTypes.vertical;
			}

			// With neither group the value stays dontKnow, and this logs on every read.
			if (controllerScrollSnapType == ControllerScrollSnapTypes.dontKnow)
			{
				Debug.Log(string.Format("{0} | TweenToCurrentCurrentChild | why is controllerScrollSnapType unknown", name), gameObject);
			}

			return controllerScrollSnapType;
		}
	}

	/// <summary>
	/// Sets the horizontal group's spacing to marginsIfShrinkTrue (50) when state is true and to 0
	/// otherwise.
	/// </summary>
	public void ToggleShrinkCurrentPage(bool state)
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | ToggleShrinkCurrentPage ( state: {1} )", name, state), gameObject);
		}

		GetHorizontalLayoutGroup.spacing = state ? marginsIfShrinkTrue : 0;
	}

	public void AddChild(RectTransform target)
	{
		// A duplicate is ignored. A null LayoutElement is still appended here, as in
		// ReSyncChildren, so the two arrays stay the same length.
		if (Common.DoesThisArrayContainThisValue(rtChildren, target))
		{
			return;
		}

		if (debugThis)
		{
			Debug.Log(string.Format("{0} | AddChild ( target: {1} )", name, target.name), gameObject);
		}

		// The single-argument SetParent keeps the page's world position.
		target.SetParent(GetContent);
		rtChildren = Common.ReturnThisArrayWithThisAdded(rtChildren, target);
		layoutElements = Common.ReturnThisArrayWithThisAdded(layoutElements, target.GetComponent<LayoutElement>());
	}

	public void SetOnTweenDoneEvent(System.Action target)
	{
		OnTweenDoneEvent = target;
	}

	public void SetOnTweenDoneEventWithIndex(System.Action<int> target)
	{
		OnTweenDoneEventWithIndex = target;
	}

	public void SetOnTweenDoneEventWithRectTransform(System.Action<RectTransform> target)
	{
		OnTweenDoneEventWithRectTransform = target;
	}

	/// <summary>
	/// Despawns every page through LeanPool, scrolls to the vertical bottom, and empties the page
	/// array, index and history. layoutElements keeps its entries until the next rebuild, which
	/// GetChildren triggers on its next read because the page array is now empty.
	/// </summary>
	public void ResetThis()
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | ResetThis", name), gameObject);
		}

		for (int i = 0; i < GetChildren.Length; i++)
		{
			LeanPool.Despawn(GetChildren[i].gameObject, 0f);
		}

		GetScrollRect.verticalNormalizedPosition = 0;

		rtChildren = new RectTransform[0];
		currentChildIndex = 0;

		rtHistory = new RectTransform[0];
	}

	/// <summary>
	/// Tweens the content over 0.25 seconds to the position computed for the current index, with
	/// OnDoneMoving as the completion callback. With an unknown axis no tween starts and
	/// OnDoneMoving is not called.
	/// </summary>
	void TweenToCurrentCurrentChild()
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | TweenToCurrentCurrentChild", name), gameObject);
		}

		if (GetControllerScrollSnapType == ControllerScrollSnapTypes.horizontal)
		{
			TweenThis.TweenAnchoredPositionX(GetContent, GetWidthToCurrentPage, 0.25f, 0, Eases.easeInAndOut, OnDoneMoving, CancelTweenIfTweeningTypes.cancelIfTweening);
		}
		else if (GetControllerScrollSnapType == ControllerScrollSnapTypes.vertical)
		{
			TweenThis.TweenAnchoredPositionY(GetContent, GetHeightToCurrentPage, 0.25f, 0, Eases.easeInAndOut, OnDoneMoving, CancelTweenIfTweeningTypes.cancelIfTweening);
		}
	}

	void OnDoneMoving()
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | OnDoneMoving", name), gameObject);
		}

		if (tPages)
		{
			// Shows a one-based count, e.g. "2/5" for index 1 of five pages.
			tPages.Text = string.Format("{0}/{1}", currentChildIndex + 1, GetChildren.Length);
		}

		if (OnTweenDoneEvent != null)
		{
			OnTweenDoneEvent();
		}

		if (OnTweenDoneEventWithIndex != null)
		{
			OnTweenDoneEventWithIndex(currentChildIndex);
		}

		if (OnTweenDoneEventWithRectTransform != null)
		{
			OnTweenDoneEventWithRectTransform(GetChildren[currentChildIndex]);
		}

		// Clears any velocity left in the ScrollRect once the snap has finished.
		GetScrollRect.StopMovement();
		isTweeningToNewPage = false;
	}

	/// <summary>
	/// Each flag clears its array and refills it from the content's direct children in hierarchy
	/// order; a false flag leaves that array as it is.
	/// </summary>
	void ReSyncChildren(bool RectTransforms, bool LayoutElements)
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | ReSyncChildren ( RectTransforms: {1} , LayoutElements: {2} )", name, RectTransforms, LayoutElements));
		}

		if (RectTransforms)
		{
			rtChildren = new RectTransform[0];
		}

		if (LayoutElements)
		{
			layoutElements = new LayoutElement[0];
		}

		int max = GetContent.childCount;
		// With no children the cleared arrays stay empty, so GetChildren tries again on its next
		// read.
		if (max == 0)
		{
			return;
		}

		for (int i = 0; i < max; i++)
		{
			Transform uTransform = GetContent.GetChild(i);

			if (RectTransforms)
			{
				RectTransform uRectTransform = uTransform.GetComponent<RectTransform>();
				// Skips a RectTransform already present, which keeps duplicates out.
				if (!Common.DoesThisArrayContainThisValue(rtChildren, uRectTransform))
				{
					rtChildren = Common.ReturnThisArrayWithThisAdded(rtChildren, uRectTransform);
				}
			}

			if (LayoutElements)
			{
				// A child without a LayoutElement adds null, as in AddChild, so the entries stay in
				// line with rtChildren.
				LayoutElement uLayoutElement = uTransform.GetComponent<LayoutElement>();
				layoutElements = Common.ReturnThisArrayWithThisAdded(layoutElements, uLayoutElement);
			}

		}
	}

	/// <summary>
	/// Passes the index from GetPageIndex straight to GoToScreen, including -1 for an object that
	/// is not a page.
	/// </summary>
	public void GoToGameoObject(GameObject targetGameObject, bool toRight)
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | GoToGameoObject ( targetGameObject: {1} , toRight: {2} )", name, targetGameObject.name, toRight));
		}

		int pageIndex = GetPageIndex(targetGameObject);

		GoToScreen(pageIndex);
	}

	/// <summary>
	/// Resolves the name with GetChildWithName, then goes through GoToRectTransform.
	/// </summary>
	public void GoToTargetName(string targetName, bool toRight)
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | GoToTargetName ( targetName: {1} , toRight: {2} )", name, targetName, toRight));
		}

		RectTransform uRectTransform = GetChildWithName(targetName);

		GoToRectTransform(uRectTransform, toRight);
	}

	public void GoToRectTransform(RectTransform targetRectTransform, bool toRight)
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | GoToRectTransform ( targetRectTransform: {1} , toRight: {2} )", name, targetRectTransform.name, toRight), gameObject);
		}

		int pageIndex = GetPageIndex(targetRectTransform.gameObject);
		GoToScreen(pageIndex);
	}

	/// <summary>
	/// Every other navigation call ends here. It stores the index, then reads GetCurrentPage for
	/// the history check, so the index must be valid before that read.
	/// </summary>
	public void GoToScreen(int indexValue)
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | GoToScreen ( indexValue: {1} )", name, indexValue));
		}

		// Compared before the assignment. Going to the page already shown leaves the flag false
		// but still runs the tween and its callbacks.
		isTweeningToNewPage = currentChildIndex != indexValue;

		currentChildIndex = indexValue;

		// history
		bool isNewPage = false;
		if (rtHistory.Length > 0)
		{
			// A page is added to history only when it differs from the last entry, so repeated
			// snaps to the same page do not stack up.
			if (rtHistory[rtHistory.Length - 1] != GetCurrentPage)
			{
				isNewPage = true;
			}
		}
		else
		{
			isNewPage = true;
		}
		if (isNewPage)
		{
			// Without keepHistory nothing is recorded, though the comparison above still runs.
			if (keepHistory)
			{
				rtHistory = Common.ReturnThisArrayWithThisAdded(rtHistory, GetCurrentPage);
			}
		}

		TweenToCurrentCurrentChild();
	}

	// -- SCROLLSNAP BUTTONS -- //

	public void PreviousScreen()
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | PreviousScreen", name), gameObject);
		}

		if (!CanGoToPreviousScreen)
		{
			return;
		}

		currentChildIndex--;
		if (currentChildIndex < 0)
		{
			currentChildIndex = 0;
		}

		GoToScreen(currentChildIndex);
	}

	public void NextScreen()
	{
		if (debugThis)
		{
			Debug.Log(string.Format("{0} | NextScreen", name), gameObject);
		}

		if (!CanGoToNextScreen)
		{
			return;
		}

		// CanGoToNextScreen has already checked that the new index is within the pages.
		currentChildIndex++;

		GoToScreen(currentChildIndex);
	}

	/// <summary>
	/// Drops the newest entry, normally the page now shown, then returns to the one before it.
	/// Example: history A, B, C becomes A, B and the view goes to B; GoToScreen sees B is already
	/// last and adds nothing. With a single entry, history empties and page 0 is shown, which is
	/// recorded again when keepHistory is on.
	/// </summary>
	public void GoBackInHistory()
	{
		Debug.Log(string.Format("{0} | GoBackInHistory", name), gameObject);
		if (!keepHistory)
		{
			// Only logs; the history is still popped and navigated below.
			Debug.LogError(string.Format("{0} | GoBackInHistory | keepHistory is required to be on if you are going to navigate history", name), gameObject);
		}

		if (rtHistory.Length == 0)
		{
			return;
		}

		rtHistory = Common.ReturnThisArrayWithThisRemoved(rtHistory, rtHistory[rtHistory.Length - 1]);

		if (rtHistory.Length > 0)
		{
			GoToRectTransform(rtHistory[rtHistory.Length - 1], false);
		}
		else
		{
			GoToScreen(0);
		}
	}

	/// <summary>
	/// Content local position captured by OnStartDrag at the start of each drag.
	/// </summary>
	float startPosX;
	float startPosY;

	public void OnStartDrag()
	{
		if (!GetScrollRect.enabled)
		{
			return;
		}

		if (debugThis)
		{
			Debug.Log(string.Format("{0} | OnStartDrag", name), gameObject);
		}

		startPosX = GetContent.localPosition.x;
		startPosY = GetContent.localPosition.y;
	}

	public void OnEndDrag()
	{
		if (!GetScrollRect.enabled)
		{
			return;
		}

		if (debugThis)
		{
			Debug.Log(string.Format("{0} | OnEndDrag", name), gameObject);
		}

		// Stops the drag's inertia before snapping, so it does not fight the tween. The done
		// callbacks run once, when the tween ends.
		GetScrollRect.StopMovement();

		// Chooses the nearest page by position, not by drag direction, and snaps to it.
		RectTransform target = GetRectTransformClosestToCenter;
		GoToRectTransform(target, false);
	}
}
