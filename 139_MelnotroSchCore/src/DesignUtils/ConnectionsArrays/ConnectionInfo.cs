/*
 * Records one connection point in a schematic: where it is, which object and segment own it, its
 * size and array type, and whether it is a manual junction. It also keeps a set of associated
 * object ids that is created on the first add and dropped when the last one is removed. Equality
 * compares every property except the associated ids, and the hash is built from the get-only
 * properties only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Sch.Core.DesignUtils.ConnectionsArrays
{
    public class ConnectionInfo : IEquatable<ConnectionInfo>
    {
        public Point Location { get; }
        public Layer2Id OwnerObjectId { get; }
        public ConnectionInfoOwnerObjectType OwnerObjectType {get;}
        public bool IsFirstOccurrence { get; }
        public Layer2Id OwnerSegmentId { get; }
        public TSize Size { get; }
        public ConnectionsArrayType Type { get; set; }
        public bool IsManualJunction { get; set; }
        
        /// <summary>
        /// Null means "no associated objects". The list is created by the first
        /// AddAssociatedObjectId and set back to null by RemoveAssociatedObjectId once it empties,
        /// so it is never an empty list.
        /// </summary>
        private List<Layer2Id> associatedObjectsIds;
        
        /// <summary>
        /// Short form for a first occurrence with no owner segment, small size and unknown array
        /// type.
        /// </summary>
        public ConnectionInfo(Point location, Layer2Id ownerObjectId, ConnectionInfoOwnerObjectType ownerObjectType) : this(location, ownerObjectId, ownerObjectType, true, Layer2Id.Empty, TSize.eSmall, ConnectionsArrayType.eUnknown)
        { }
        
        public ConnectionInfo(Point location, Layer2Id ownerObjectId,
                              ConnectionInfoOwnerObjectType ownerObjectType, bool isFirstOccurrence, Layer2Id ownerSegmentId, 
                              TSize size, ConnectionsArrayType type)
        {
            Location = location;
            OwnerObjectId = ownerObjectId;
            OwnerObjectType = ownerObjectType;
            IsFirstOccurrence = isFirstOccurrence;
            OwnerSegmentId = ownerSegmentId;
            Size = size;
            Type = type;
        }

        public IEnumerable<Layer2Id> GetAssociatedObjectsIds()
        {
            return associatedObjectsIds ?? Enumerable.Empty<Layer2Id>();
        }

        /// <summary>
        /// A null check is enough here because the list is reset to null whenever its last id is
        /// removed, so a non-null list always holds at least one id.
        /// </summary>
        public bool HasAnyAssociatedObjects()
        {
            return associatedObjectsIds != null;
        }

        public void AddAssociatedObjectId(Layer2Id associatedObjectId)
        {
            if (associatedObjectsIds == null)
            {
                associatedObjectsIds = new List<Layer2Id>();
            }

            // Duplicate ids are ignored, so the list acts as a set. Contains is a linear scan, so
            // each add costs time in proportion to the ids already held.
            if (!associatedObjectsIds.Contains(associatedObjectId))
            {
                associatedObjectsIds.Add(associatedObjectId);
            }
        }
        
        public void RemoveAssociatedObjectId(Layer2Id associatedObjectId)
        {
            if (associatedObjectsIds == null)
            {
                return;
            }
            
            associatedObjectsIds.Remove(associatedObjectId);
            
            // Dropping the emptied list keeps the rule that null means none, which
            // HasAnyAssociatedObjects depends on.
            if (associatedObjectsIds.Count == 0)
            {
                associatedObjectsIds = null;
            }
        }

        public override bool Equals(object obj)
        {
            return obj is ConnectionInfo info && Equals(info);
        }

        /// <summary>
        /// Associated object ids are not compared, so two infos with different associated objects
        /// are still equal. The settable Type and IsManualJunction are compared.
        /// </summary>
        public bool Equals(ConnectionInfo other)
        {
            return other != null &&
                   Location == other.Location &&
                   OwnerObjectId == other.OwnerObjectId &&
                   OwnerObjectType == other.OwnerObjectType &&
                   IsFirstOccurrence == other.IsFirstOccurrence && 
                   OwnerSegmentId == other.OwnerSegmentId && 
                   Size == other.Size &&
                   Type == other.Type && 
                   IsManualJunction == other.IsManualJunction;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only Location, OwnerObjectId, IsFirstOccurrence and OwnerSegmentId feed the
                // hash. All four are get-only, so changing Type or IsManualJunction never changes
                // the hash. Equal objects still hash alike, because Equals compares all four. The
                // unchecked block lets the multiply-and-add overflow and wrap instead of throwing.
                var hash = 19;
                hash = hash * 31 + Location.GetHashCode();
                hash = hash * 31 + OwnerObjectId.GetHashCode();
                hash = hash * 31 + IsFirstOccurrence.GetHashCode();
                hash = hash * 31 + OwnerSegmentId.GetHashCode();
                return hash;
            }
        }
    }
}
