/*
 * A via span is a layer span that adds an Id, the Id of its stack, names, a type, a symmetry flag
 * and a source drill pair name. ViaSpanId keys a span by its Id together with its stack's Id.
 */
using System;

namespace Melnotro.LayerStackManager
{
	public class ViaSpanData : LayerSpanData, IViaSpanData
	{
		public Guid Id { get; set; }
		/// <summary>
		/// Unlike DrillSpanData, the stack Id is stored on the span itself.
		/// </summary>
		public Guid StackId { get; set; }
		public string CustomName { get; set; }
		public string AutoName { get; set; }
		public ViaSpanType Type { get; set; }
		public bool IsSymmetric { get; set; }
		public string SourceDrillPairName { get; set; }
	}

	public struct ViaSpanId
	{
		public ViaSpanId(Guid id, Guid stackId)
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
			// Equal only when Id and StackId both match; null or any other type gives false.
			if (obj is ViaSpanId key)
				if (Id.Equals(key.Id))
					return StackId.Equals(key.StackId);
			return false;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode() ^ StackId.GetHashCode();
		}

		public static bool operator ==(ViaSpanId left, ViaSpanId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(ViaSpanId left, ViaSpanId right)
		{
			return !(left == right);
		}
	}
}
