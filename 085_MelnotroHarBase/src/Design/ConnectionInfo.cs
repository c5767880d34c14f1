using System;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Har.Base.Design
{
	/// <summary>
	/// Describes where a connection sits on the canvas and which harness object and segment it
	/// belongs to.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay(DebuggerDisplay)]
	public class ConnectionInfo : IEquatable<ConnectionInfo>
	{
		private const string DebuggerDisplay = "ConnectionInfo {Location}";
		
		/// <summary>
		/// The graphical location of this connection (on the canvas).
		/// </summary>
		public Point Location { get; }

		/// <summary>
		/// The owner object ID (on a harness).
		/// </summary>
		public Layer2Id OwnerObjectId { get; }
		
		/// <summary>
		/// The owner segment ID (connection points may be oriented to a segment without being on that segment).
		/// </summary>
		public Layer2Id OwnerSegmentId { get; }

		/// <summary>
		/// The size of the connector.
		/// </summary>
		public TSize Size { get; }
		
		/// <summary>
		/// If the connection point originates as a alignment owned by a pin, this is true.
		/// </summary>
		public bool IsPinConnection { get; set; }

		public ConnectionInfo(Point location, Layer2Id ownerObjectId, Layer2Id ownerSegmentId, TSize size)
		{
			Location = location;
			OwnerObjectId = ownerObjectId;
			OwnerSegmentId = ownerSegmentId;
			Size = size;
		}

		public override bool Equals(object obj)
		{
			return obj is ConnectionInfo other && Equals(other);
		}

		public bool Equals(ConnectionInfo other)
		{
			if (other is null)
				return false;

			return Location == other.Location &&
				   OwnerObjectId == other.OwnerObjectId &&
				   OwnerSegmentId == other.OwnerSegmentId &&
				   Size == other.Size &&
				   IsPinConnection == other.IsPinConnection;
		}
		
		/// <summary>
		/// The hash covers only the location and the two ids. That remains consistent with Equals,
		/// because objects that are equal also agree on those three fields, so changing Size or
		/// IsPinConnection does not change the hash.
		/// </summary>
		public override int GetHashCode()
			=> (((19 * 31) + Location.GetHashCode()) * 31 + OwnerObjectId.GetHashCode()) * 31 + OwnerSegmentId.GetHashCode();
	}
}
