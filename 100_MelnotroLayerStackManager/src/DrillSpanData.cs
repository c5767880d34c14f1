/*
 * A drill span is a layer span that adds an Id, names, a type and a symmetry flag. DrillSpanId
 * keys a span by its Id together with the Id of its stack.
 */
using System;

namespace Melnotro.LayerStackManager
{
	/// <summary>
	/// The start and stop layer Ids come from LayerSpanData.
	/// </summary>
	public class DrillSpanData : LayerSpanData, IDrillSpanData
	{
		public Guid Id { get; set; }
		public string CustomName { get; set; }
		public string AutoName { get; set; }
		public DrillSpanType Type { get; set; }
		public bool IsSymmetric { get; set; }
	}

	public struct DrillSpanId
	{
		public DrillSpanId(Guid id, Guid stackId)
		{
			Id = id;
			StackId = stackId;
		}

		public Guid Id { get; }
		public Guid StackId { get; }

		public override string ToString()
		{
			return $"Id={Id}, StackId={StackId}";
		}

		public override bool Equals(object obj)
		{
			// Equal only when both Id and StackId match; anything else gives false.
			if (obj is DrillSpanId key)
				if (Id.Equals(key.Id))
					return StackId.Equals(key.StackId);
			return false;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode() ^ StackId.GetHashCode();
		}

		public static bool operator ==(DrillSpanId left, DrillSpanId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(DrillSpanId left, DrillSpanId right)
		{
			return !(left == right);
		}
	}
}
