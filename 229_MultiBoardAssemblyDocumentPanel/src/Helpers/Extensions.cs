/*
 * String and tree-search helpers.
 */
using System;
using System.Collections.Generic;
using MultiBoardAssembly.DocumentPanel.Contracts;

namespace MultiBoardAssembly.DocumentPanel.Helpers;

public static class Extensions
{
	/// <summary>
	/// Returns how often the most frequent character occurs, so "abca" gives 2 and an empty string
	/// gives 0. The letterChars and letters arrays pair each distinct character with its count.
	/// </summary>
	public static int MaxUniqueCharCount(this string text, bool ignoreCase = false)
	{
		var letters = new int[text.Length];
		var letterChars = new char[text.Length];
		var maxCount = 0;
		var firstFreeIndex = 0;

		if (ignoreCase)
		{
			text = text.ToLower();
		}

		foreach (var letter in text)
		{
			var letterIndex = -1;

			for (var j = 0; j < firstFreeIndex; j++)
			{
				if (letterChars[j] != letter)
				{
					continue;
				}

				letterIndex = j;

				break;
			}

			if (letterIndex == -1)
			{
				letterIndex = firstFreeIndex;

				letterChars[letterIndex] = letter;

				firstFreeIndex++;
			}

			var currCount = letters[letterIndex];

			currCount++;

			if (currCount > maxCount)
			{
				maxCount = currCount;
			}

			letters[letterIndex] = currCount;
		}

		return maxCount;
	}

	/// <summary>
	/// Depth-first search that checks each item before descending into its ChildrenView's source
	/// collection. It returns the first item with the given id, or null.
	/// </summary>
	public static IAssemblyTreeItemViewModel FindItemById(this IEnumerable<IAssemblyTreeItemViewModel> items, Guid id)
	{
		if (items != null)
		{
			foreach (var item in items)
			{
				if (item.Id == id)
				{
					return item;
				}

				var searchedItem = FindItemById(item.ChildrenView?.SourceCollection as IEnumerable<IAssemblyTreeItemViewModel>, id);

				if (searchedItem != null)
				{
					return searchedItem;
				}
			}
		}

		return null;
	}
}
