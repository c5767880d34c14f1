/*
 * Settings and results for one transmission line. The line is identified by a profile, a layer and
 * a stack; its nullable lengths and values stay null until set. TransmissionLineId is the
 * composite key used by StackupData. Unlike the other Id structs here, it has public setters.
 */
using System;
using Melnotro.Data.Dimensional;
using Melnotro.ImpedanceCalculator;

using static System.FormattableString;

namespace Melnotro.LayerStackManager
{
	public class TransmissionLineData : ITransmissionLineData
	{
		public TransmissionLineId Id { get; set; }
		public bool IsEnabled { get; set; }
		public bool IsDifferential { get; set; }
		public bool HasPlating { get; set; }
		public bool UseSolderMask { get; set; }
		/// <summary>
		/// Together with CalculationError, this records how the line is calculated and any error
		/// text.
		/// </summary>
		public TLCalculationMode CalcMode { get; set; }
		public string CalculationError { get; set; }

		public Guid? TopRefLayerId { get; set; }
		public Guid? BottomRefLayerId { get; set; }
		public LengthValue? TraceWidth { get; set; }
		public DimensionlessValue? EtchFactor { get; set; }
		public LengthValue? TraceGap { get; set; }
		public TLElectricParameters ElectricParameters { get; set; }
		public RelativePercentValue? ImpedanceError { get; set; }
		public string TLTypeName { get; set; }
		public bool IsCoated { get; set; }
		public Guid? CoatedLayerId { get; set; }
		public LengthValue? CoatedHeight1 { get; set; }
		public LengthValue? CoatedHeight2 { get; set; }
		public LengthValue? ClearanceToPlane { get; set; }
		public bool IsCoplanar { get; set; }
	}

	public struct TransmissionLineId
	{
		public TransmissionLineId(Guid profileId, Guid layerId, Guid stackId)
		{
			ProfileId = profileId;
			LayerId = layerId;
			StackId = stackId;
		}

		public Guid ProfileId { get; set; }
		public Guid LayerId { get; set; }
		public Guid StackId { get; set; }

		/// <summary>
		/// Builds a LayerId from LayerId and StackId and drops ProfileId, so lines for two profiles
		/// on the same layer have equal FullLayerIds.
		/// </summary>
		public LayerId FullLayerId => new LayerId(LayerId, StackId);

		public override string ToString()
		{
			return $"ProfileId={ProfileId}, LayerId={LayerId}, StackId={StackId}";
		}

		public override bool Equals(object obj)
		{
			// All three Ids must match; a value of another type, or null, gives false.
			if (obj is TransmissionLineId key)
				if (ProfileId.Equals(key.ProfileId) && LayerId.Equals(key.LayerId))
					return StackId.Equals(key.StackId);
			return false;
		}

		public override int GetHashCode()
		{
			// The hash XORs the three Guid hashes, so equal keys always hash alike.
			return ProfileId.GetHashCode() ^ LayerId.GetHashCode() ^ StackId.GetHashCode();
		}

		public static bool operator ==(TransmissionLineId left, TransmissionLineId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(TransmissionLineId left, TransmissionLineId right)
		{
			return !(left == right);
		}
	}
}
