/*
 * Snapshots a harness component's designator and five library and vault identifiers into an
 * immutable value that has equality semantics. The constructor copies the six values once, and
 * both Equals overloads and GetHashCode compare all six, so two snapshots from different component
 * objects are equal when their designator and every identifier match.
 */
using System;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.WiringDiagram.Collectors
{
    public class MultipartComponentData : IEquatable<MultipartComponentData>
    {
        private readonly string libReference;
        private readonly string sourceLibraryName;
        private readonly string vaultGuid;
        private readonly string itemGuid;
        private readonly string revisionGuid;

        public string Designator { get; }

        /// <summary>
        /// Values are read from the component once here, so later changes to the source component
        /// are not reflected in this snapshot.
        /// </summary>
        public MultipartComponentData(HarnessComponent harnessComponent)
        {
            Designator = harnessComponent.Designator;
            libReference = harnessComponent.LibReference;
            sourceLibraryName = harnessComponent.SourceLibraryName;
            vaultGuid = harnessComponent.VaultGUID;
            itemGuid = harnessComponent.ItemGUID;
            revisionGuid = harnessComponent.RevisionGUID;
        }

        public bool Equals(MultipartComponentData other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // String == compares by ordinal value, and two null fields count as equal, so a
            // component with no vault identifiers still matches another with none.
            return Designator == other.Designator &&
                   libReference == other.libReference &&
                   sourceLibraryName == other.sourceLibraryName &&
                   vaultGuid == other.vaultGuid &&
                   itemGuid == other.itemGuid &&
                   revisionGuid == other.revisionGuid;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Because the exact runtime types must match, an instance of a derived type never
            // equals a base instance, even with identical fields.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((MultipartComponentData)obj);
        }

        public override int GetHashCode()
        {
            // The tuple hashes the same six fields that Equals compares, which keeps equal
            // instances on equal hash codes, and it tolerates null fields.
            return (Designator, libReference, sourceLibraryName, vaultGuid, itemGuid, revisionGuid).GetHashCode();
        }
    }
}
