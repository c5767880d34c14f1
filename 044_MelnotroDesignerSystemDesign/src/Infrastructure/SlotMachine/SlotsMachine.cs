using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.Infrastructure.SlotMachine;

/// <summary>
/// Provides means to keep track of free slots of some resource and
/// to calculate the next available empty slot for newly created object.
/// </summary>
public class SlotsMachine
{
	/// <summary>
	/// Slot numbers are 1-based, so 0 is returned to mean that no slot was found.
	/// </summary>
	public const int DefaultSlot = 0;
	/// <summary>
	/// Element i holds slot number i + 1, and true marks a taken slot.
	/// </summary>
	private readonly List<bool> slots;

	/// <summary>
	/// Initializes a new instance of SlotMachine class.
	/// </summary>
	public SlotsMachine(int count)
	{
		// Creates count free slots, numbered 1 to count.
		slots = new(count);

		for (int i = 1; i <= count; i++)
			ExpandSlots(i);
	}

	/// <summary>
	/// Initializes a new instance of SlotMachine class.
	/// </summary>
	public SlotsMachine(bool[] slots)
	{
		this.slots = new(slots);
	}

	/// <summary>
	/// Gets the index of the next available empty slot.
	/// </summary>
	/// <returns>Index of the next available empty slot.</returns>
	public int GetEmptySlotIndex()
	{
		// Scans numbers from 1 upward; for taken slots 1 and 2 and a free slot 3, it returns 3.
		for (int i = 1; i <= slots.Count; i++)
		{
			if (!slots[i - 1])
				return i;
		}

		// When every slot is taken the list grows by one free slot, and that new number is
		// returned without being marked as taken.
		slots.Add(false);

		return slots.Count;
	}

	/// <summary>
	/// Find empty slot closet to center all other slots required for new object
	/// </summary>
	/// <param name="slotsCount">The number of consequent empty slots to find</param>
	public int GetEmptySlotsNearestCenter(int slotsCount)
	{
		// Returns 0, and does not grow the list, when fewer slots exist than requested.
		if (slotsCount <= 0)
			throw new ArgumentOutOfRangeException(nameof(slotsCount));

		if (slots.Count < slotsCount)
			return 0;

		// The search starts at the middle index; for 8 slots that is ceil(4) - 1 = 3, and for 7
		// slots it is ceil(3.5) - 1 = 3.
		int startIndex = (int)Math.Ceiling(slots.Count / 2.0) - 1;
		int endIndex = slots.Count - 1;

		int emptySlotsLeft = 0; //counter for free slots on the left
		int emptySlotsRight = 0; //counter for free slots on the right
		int centreLeft = 0; //free slots touching the centre on the left
		int centreRight = 0; //free slots touching the centre on the right

		// Each pass widens the window by one slot on the left and one on the right, so runs nearer
		// the centre are found first.
		int right = startIndex;
		for (int slotIndex = 0; slotIndex <= startIndex; slotIndex++)
		{
			int left = startIndex - slotIndex;

			//Count from center to the left (or to the end)
			if (left >= 0)
			{
				if (!slots[left])
				{
					emptySlotsLeft++;
					if (centreLeft == slotIndex)
						centreLeft++;
					if (emptySlotsLeft == slotsCount)
						return left + 1; //8 2 0
				}
				else
				{
					emptySlotsLeft = 0;
				}
			}


			// Once the window is exactly slotsCount wide, enough free slots on both sides form one
			// run that straddles the centre.
			if (Math.Min(right, endIndex) - left + 1 == slotsCount)
			{
				if (emptySlotsLeft + emptySlotsRight >= slotsCount)
					return left + 1; //8 3 1
			}


			//Count from center to the right (or to the end)
			right = startIndex + slotIndex + 1;
			// On an odd count the last right step passes the end, so the bounds check skips it.
			if (right < slots.Count)
			{
				if (!slots[right])
				{
					emptySlotsRight++;
					if (centreRight == slotIndex)
						centreRight++;
					if (emptySlotsRight == slotsCount)
						return right - slotsCount + 1 + 1; //8 3 1
				}
				else
				{
					emptySlotsRight = 0;
				}
			}

			if (Math.Min(right, endIndex) - left + 1 == slotsCount)
			{
				if (emptySlotsLeft + emptySlotsRight >= slotsCount)
					return left + 1; //7 2 0
			}

			// A run around the centre may reach further on one side than the other.
			if (centreLeft + centreRight >= slotsCount)
				return Math.Min(Math.Max(startIndex - (slotsCount - 1) / 2, startIndex - centreLeft + 1), startIndex + centreRight - slotsCount + 1) + 1;
		}

		// Returns 0 when no run was found, matching the other search methods.
		return DefaultSlot;
	}

	/// <summary>
	/// Gets the index of the next available <paramref name="slotsCount"/> empty slots in sequence.
	/// </summary>
	/// <returns>The index of the next available empty slots in sequence</returns>
	public int GetEmptySlotSequence(int slotsCount = 1)
	{
		// Slots are never added here, so a request longer than the list returns 0.
		if (slots.Count < slotsCount)
			return 0;

		// Takes the first fitting run from the low end: with slots 1 and 2 taken and 3 to 5 free,
		// a request for 2 returns 3.
		for (int startIndex = 0; startIndex < slots.Count; startIndex++)
		{
			if (startIndex + slotsCount > slots.Count)
				break;

			var isSequenceTaken = false;
			for (int i = 0; i < slotsCount; i++)
			{
				if (slots[startIndex + i])
					isSequenceTaken = true;
			}

			if (!isSequenceTaken)
				return startIndex + 1;
		}

		return 0;
	}

	/// <summary>
	/// Gets the number of empty slots in the machine.
	/// </summary>
	/// <returns>The number of empty slots in the machine.</returns>
	public int GetEmptySlotsCount()
	{
		// Counts over the whole list; an empty list gives 0.
		return GetEmptySlotsCount(1, slots.Count);
	}

	/// <summary>
	/// Get number of empty slots in specified range.
	/// </summary>
	/// <param name="start">Start slot that number should be in range from 1 to MaxSlotsValue.</param>
	/// <param name="end">End slot that number should be in range from 1 to MaxSlotsValue.</param>
	public int GetEmptySlotsCount(int start, int end)
	{
		// Only the upper bound is checked against the list; end may be below start, which then
		// counts nothing.
		if (start <= 0)
			throw new ArgumentOutOfRangeException(nameof(start), "start cannot be 0 or negative");
		if (end > slots.Count)
			throw new ArgumentOutOfRangeException(nameof(end), $"{nameof(end)} cannot be greater than the number of slots ({slots.Count})");

		var result = 0;
		for (int i = start - 1; i < end; i++)
		{
			if (!slots[i])
				result++;
		}

		return result;
	}

	/// <summary>
	/// Grows the list so the given number exists; the added slots are free, and a smaller number
	/// changes nothing.
	/// </summary>
	private void ExpandSlots(int number)
	{
		// Add free slots up to and including the number.
		if (number > SlotCount)
		{
			var elementsBump = number - SlotCount;
			slots.AddRange(new bool[elementsBump]);
		}
	}

	/// <summary>
	/// Takes (marks as occupied) slot with the assigned number.
	/// </summary>
	/// <param name="number">Assigned slot number.</param>
	public void TakeSlot(int number)
	{
		// Numbers past the end grow the list first; a number of 0 or below causes an index error.
		ExpandSlots(number);

		slots[number - 1] = true;
	}

	public void TakeSlots(params int[] numbers)
	{
		foreach (int number in numbers)
		{
			ExpandSlots(number);
			slots[number - 1] = true;
		}
	}

	/// <summary>
	/// Checks if there is a <paramref name="slotsCount"/> of empty free slots in sequence.
	/// </summary>
	/// <returns>True if there is a <paramref name="slotsCount"/> of empty free slots in sequence, otherwise - false.</returns>
	public bool HasEmptySlotsSequence(int slotsCount = 1)
	{
		return GetEmptySlotSequence(slotsCount) != 0;
	}

	/// <summary>
	/// Checks if slot with the specified number is free.
	/// </summary>
	/// <param name="number">Slot number to check.</param>
	/// <returns>True if the slot is free, otherwise - false.</returns>
	public bool IsSlotEmpty(int number)
	{
		// Numbers past the end count as free, since taking them would simply grow the list.
		if (slots.Count < number)
			return true;

		return !slots[number - 1];
	}

	/// <summary>
	/// Checks if slots with the specified numbers are free.
	/// </summary>
	/// <param name="numbers">Slot numbers to check.</param>
	/// <returns>True if all slots free, otherwise - false.</returns>
	public bool IsSlotsEmpty(params int[] numbers)
	{
		// True for an empty array.
		return numbers.All(IsSlotEmpty);
	}

	/// <summary>
	/// Makes specified slot free.
	/// </summary>
	/// <param name="number">Slot number to make free.</param>
	public void ReleaseSlot(int number)
	{
		// 0 is the "no slot" value that the search methods return, so releasing it does nothing.
		if (number == 0)
		{
			// Ignore 0-numbered slot.
			return;
		}		
		
		// Releasing a number past the end still grows the list up to that number.
		ExpandSlots(number);

		slots[number - 1] = false;
	}

	/// <summary>
	/// Add free slot to end
	/// </summary>
	public void AddSlot()
	{
		slots.Add(false);
	}

	/// <summary>
	/// Add free slots to end
	/// </summary>
	/// <returns>First slot number</returns>
	public int AddSlots(int count)
	{
		// The old count plus one is the number of the first added slot: 5 slots plus 3 more
		// returns 6.
		var result = slots.Count;

		var newFalses = new bool[count];
		slots.AddRange(newFalses);

		return result + 1;
	}
	
	/// <summary>
	/// Remove last slot
	/// </summary>
	public void RemoveSlot()
	{
		// Fails on an empty list; a taken last slot is dropped without any check.
		slots.RemoveAt(slots.Count - 1);
	}

	public int SlotCount => slots.Count;
}
