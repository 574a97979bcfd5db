using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Shared helpers for arrays, strings, children and event delegates.
/// </summary>
public static class Common
{
	/// <summary>
	/// Returns a new array with the value appended; the given array is left as it was.
	/// </summary>
	public static T[]
		ReturnThisArrayWithThisAdded<T>(
			T[] targetArray,
			T valueToAdd)
	{
		T[]
			valueToReturn = new T[targetArray.Length + 1];

		Array.Copy(targetArray, valueToReturn, targetArray.Length);
		valueToReturn[targetArray.Length] = valueToAdd;

		return valueToReturn;
	}

	/// <summary>
	/// Returns a new array without the last entry equal to the value, so a history drops its top.
	/// </summary>
	public static T[]
		ReturnThisArrayWithThisRemoved<T>(
			T[] targetArray,
			T valueToRemove)
	{
		List<T>
			valueToReturn = new List<T>(targetArray);

		int
			index = valueToReturn.LastIndexOf(valueToRemove);

		if (index >= 0)
		{
			valueToReturn.RemoveAt(index);
		}

		return valueToReturn.ToArray();
	}

	public static bool
		DoesThisArrayContainThisValue<T>(
			T[] targetArray,
			T targetValue)
	{
		return Array.IndexOf(targetArray, targetValue) >= 0;
	}

	public static bool
		DoesThisArrayContainThisValue(
			string[] targetArray,
			string targetValue,
			bool ignoreCase)
	{
		for (int i = 0; i < targetArray.Length; i++)
		{
			if (Match(targetArray[i], targetValue, ignoreCase))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The needs of one type, in their order.
	/// </summary>
	public static InfoActorNeed[]
		ReturnThisArrayMatchingThis(
			InfoActorNeed[] targetArray,
			InfoActorNeed.NeedTypes targetType)
	{
		return Array.FindAll(targetArray, need => need.needType == targetType);
	}

	/// <summary>
	/// The first entry with this id; logs an error and returns null when none has it.
	/// </summary>
	public static InfoDictionary
		ReturnOneWithId(
			string targetId,
			InfoDictionary[] targetArray)
	{
		for (int i = 0; i < targetArray.Length; i++)
		{
			if (targetArray[i].id == targetId)
			{
				return targetArray[i];
			}
		}

		Debug.LogError(string.Format("ReturnOneWithId ( targetId: {0} ) | no match found", targetId));

		return null;
	}

	public static bool
		Match(
			string first,
			string second,
			bool ignoreCase)
	{
		return string.Equals(first, second, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
	}

	/// <summary>
	/// An event delegate that calls the named method on the given behaviour.
	/// </summary>
	public static UIEventDelegate.EventDelegate
		GetEventDelegate(
			MonoBehaviour target,
			string methodName)
	{
		return new UIEventDelegate.EventDelegate(target, methodName);
	}

	/// <summary>
	/// 1100 gives "1,100".
	/// </summary>
	public static string
		GetFormattedNumberWithCommas(int value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The first direct child with this name; logs an error and returns null when none has it.
	/// </summary>
	public static Transform
		GetChildWithName(
			Transform parent,
			string targetName)
	{
		foreach (Transform child in parent)
		{
			if (child.name == targetName)
			{
				return child;
			}
		}

		Debug.LogError(string.Format("GetChildWithName ( targetName: {0} ) | no child by that name", targetName), parent);

		return null;
	}

	/// <summary>
	/// Marks the object as changed for the editor, so its assignments are kept.
	/// </summary>
	public static void
		SetDirty(UnityEngine.Object target)
	{
#if UNITY_EDITOR
		UnityEditor.EditorUtility.SetDirty(target);
#endif
	}

	/// <summary>
	/// Takes out BBCode tags such as [b] and [/color].
	/// </summary>
	public static string
		ReturnThisStringStrippedOfBBCode(string value)
	{
		return Regex.Replace(value, @"\[[^\]]*\]", string.Empty);
	}

	public static string
		ReturnThisStringWith(
			string value,
			bool noSpaces,
			bool toLower,
			bool toUpper)
	{
		if (noSpaces)
		{
			value = value.Replace(" ", string.Empty);
		}

		if (toLower)
		{
			value = value.ToLowerInvariant();
		}

		if (toUpper)
		{
			value = value.ToUpperInvariant();
		}

		return value;
	}

	/// <summary>
	/// Returns the colour with only its alpha changed.
	/// </summary>
	public static Color
		WithAlpha(
			this Color color,
			float alpha)
	{
		return new Color(color.r, color.g, color.b, alpha);
	}
}
