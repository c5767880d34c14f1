/*
 * Mutable records for branches, organised as a tree. A branch keeps its sections in a HashedList
 * keyed by section Id, and each section keeps its stacks in a HashedList keyed by stack Id. Each
 * interface property exposes the same list as a read-only view typed to the interface.
 * BranchSectionId is a value key that pairs a section Id with the Id of its branch.
 */
using System;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;

using static System.FormattableString;

namespace Melnotro.LayerStackManager
{
	public struct BranchSectionId
	{
		public BranchSectionId(Guid id, Guid branchId)
		{
			Id = id;
			BranchId = branchId;
		}

		public Guid Id { get; }
		public Guid BranchId { get; }

		public override string ToString()
		{
			return $"BranchId={BranchId}, SectionId={Id}";
		}

		public override bool Equals(object obj)
		{
			// Two keys are equal only when both Id and BranchId match; null or any other type
			// gives false.
			if (obj is BranchSectionId key)
				if (Id.Equals(key.Id))
					return BranchId.Equals(key.BranchId);
			return false;
		}

		public override int GetHashCode()
		{
			// The hash XORs both Guid hashes, so keys that are equal always hash alike.
			return Id.GetHashCode() ^ BranchId.GetHashCode();
		}

		public static bool operator ==(BranchSectionId left, BranchSectionId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(BranchSectionId left, BranchSectionId right)
		{
			return !(left == right);
		}
	}

	public class BranchSectionData : IBranchSectionData
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public Guid? ParentSectionId { get; set; }

		/// <summary>
		/// Each read wraps the concrete Stacks list in a read-only view typed to
		/// IBranchSectionStackData.
		/// </summary>
		IReadOnlyHashedList<Guid, IBranchSectionStackData> IBranchSectionData.Stacks =>
			Stacks.AsGeneralizedReadOnlyHashedList<Guid, BranchSectionStackData, IBranchSectionStackData>();

		/// <summary>
		/// The key selector reads each stack's own Id, so the Id should be set before the stack is
		/// added.
		/// </summary>
		public HashedList<Guid, BranchSectionStackData> Stacks { get; } =
			new HashedList<Guid, BranchSectionStackData>(s => s.Id);
	}

	public class BranchData : IBranchData
	{
		public Guid Id { get; set; }
		public Guid? ParentBranchId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }

		IReadOnlyHashedList<Guid, IBranchSectionData> IBranchData.BranchSections =>
			BranchSections.AsGeneralizedReadOnlyHashedList<Guid, BranchSectionData, IBranchSectionData>();

		public HashedList<Guid, BranchSectionData> BranchSections { get; } =
			new HashedList<Guid, BranchSectionData>(l => l.Id);
	}
}
