/*
 * One stack placement inside a branch section. It holds optional references to a parent layer, a
 * layer and a layer stack, along with a material usage, a source, and left and right intrusion
 * lengths that each have a linked flag. BranchSectionStackId keys a stack by its own Id together
 * with the Id of its section.
 */
using System;

using Melnotro.Data.Dimensional;

using static System.FormattableString;

namespace Melnotro.LayerStackManager
{
	public class BranchSectionStackData : IBranchSectionStackData
	{
		public BranchSectionStackData() { }

		/// <summary>
		/// Only the three references are set here, so Id stays Guid.Empty and the lengths keep
		/// their defaults until they are assigned.
		/// </summary>
		public BranchSectionStackData(LayerId? parentLayerId, LayerId? layerId, Guid? layerStackId)
		{
			ParentLayerId = parentLayerId;
			LayerId = layerId;
			LayerStackId = layerStackId;
		}

		public Guid Id { get; set; }
		public LayerId? ParentLayerId { get; set; }
		public LayerId? LayerId { get; set; }
		public Guid? LayerStackId { get; set; }
		public string Description { get; set; }
		public MaterialUsage MaterialUsage { get; set; }
		public SubStackSource Source { get; set; }
		public bool IsLeftIntrusionsLinked { get; set; }
		public LengthValue IntrusionLeftBottom { get; set; }
		public LengthValue IntrusionLeftTop { get; set; }
		public bool IsRightIntrusionsLinked { get; set; }
		public LengthValue IntrusionRightBottom { get; set; }
		public LengthValue IntrusionRightTop { get; set; }
	}

	public struct BranchSectionStackId
	{
		public BranchSectionStackId(Guid id, Guid branchSectionId)
		{
			Id = id;
			BranchSectionId = branchSectionId;
		}

		public Guid Id { get; }
		public Guid BranchSectionId { get; }

		public override string ToString()
		{
			return $"BranchSectionStackId={Id}, BranchSectionId={BranchSectionId}";
		}

		public override bool Equals(object obj)
		{
			// Both Id and BranchSectionId must match; a value of another type, or null, gives
			// false.
			if (obj is BranchSectionStackId key)
				if (Id.Equals(key.Id))
					return BranchSectionId.Equals(key.BranchSectionId);
			return false;
		}

		public override int GetHashCode()
		{
			// The hash XORs the two Guid hashes, so equal keys produce equal hashes.
			return Id.GetHashCode() ^ BranchSectionId.GetHashCode();
		}

		public static bool operator ==(BranchSectionStackId left, BranchSectionStackId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(BranchSectionStackId left, BranchSectionStackId right)
		{
			return !(left == right);
		}
	}
}
