/*
 * Adds pooled scrollbars to a ScrollRect and forwards its scroll changes to the UiBase events. On
 * Start, each axis the ScrollRect allows gets a scrollbar spawned from its source prefab. That
 * scrollbar is wired into the ScrollRect and pinned to an edge of this object.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean;

[AddComponentMenu("UI/Exended/Scrollview")]
[RequireComponent(typeof(ScrollRect))]

public class UiScrollView : UiBase
{
	[SerializeField]
	UiScrollbar sourceScrollbarHorizontal = null;

	[SerializeField]
	UiScrollbar sourceScrollbarVertical = null;

	UiScrollbar horizontalScrollbar = null;
	UiScrollbar verticalScrollbar = null;

	ScrollRect uScrollRect = null;

	void Start()
	{
		// This Start hides UiBase's, so the listener is added here.
		AddEventsToListener();

		// The horizontal bar stretches along the bottom edge, full width and 10 units high,
		// pivoted at its bottom centre.
		if (GetScrollRect.horizontal)
		{
			horizontalScrollbar = LeanPool.Spawn(sourceScrollbarHorizontal.gameObject).GetComponent<UiScrollbar>();
			GetScrollRect.horizontalScrollbar = horizontalScrollbar.GetScrollbar;
			SetUpNewScrollbar(horizontalScrollbar.GetRectTransform);

			horizontalScrollbar.GetRectTransform.anchorMin = Vector2.zero;
			horizontalScrollbar.GetRectTransform.anchorMax = Vector2.right;
			horizontalScrollbar.GetRectTransform.anchoredPosition = Vector2.zero;
			horizontalScrollbar.GetRectTransform.sizeDelta = new Vector2(0, 10);
			horizontalScrollbar.GetRectTransform.pivot = new Vector2(0.5f, 0);
		}

		// The vertical bar stretches up the right edge, full height and 10 units wide, pivoted at
		// its right middle.
		if (GetScrollRect.vertical)
		{
			verticalScrollbar = LeanPool.Spawn(sourceScrollbarVertical.gameObject).GetComponent<UiScrollbar>();
			GetScrollRect.verticalScrollbar = verticalScrollbar.GetScrollbar;
			SetUpNewScrollbar(verticalScrollbar.GetRectTransform);

			verticalScrollbar.GetRectTransform.anchorMin = Vector2.right;
			verticalScrollbar.GetRectTransform.anchorMax = Vector2.one;
			verticalScrollbar.GetRectTransform.anchoredPosition = Vector2.zero;
			verticalScrollbar.GetRectTransform.sizeDelta = new Vector2(10, 0);
			verticalScrollbar.GetRectTransform.pivot = new Vector2(1, 0.5f);
		}
	}

	ScrollRect GetScrollRect
	{
		get
		{
			if (!uScrollRect)
			{
				uScrollRect = GetComponent<ScrollRect>();
			}

			return uScrollRect;
		}
	}

	/// <summary>
	/// Each ScrollRect value change calls Trigger_UiBaseEvents.
	/// </summary>
	public override void AddEventsToListener()
	{
		base.AddEventsToListener();

		ScrollRect uScrollRect = GetComponent<ScrollRect>();

		uScrollRect.onValueChanged.AddListener(Trigger_UiBaseEvents);
	}

	/// <summary>
	/// Parents the bar under this object, puts it last so it draws over the content, and resets its
	/// scale to one.
	/// </summary>
	void SetUpNewScrollbar(RectTransform newScrollbar)
	{
		newScrollbar.SetParent(GetRectTransform);
		newScrollbar.SetAsLastSibling();
		newScrollbar.transform.localScale = Vector3.one;
	}
}
