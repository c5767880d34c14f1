/*
 * Identifies a component by kind, Guid and VaultGuid, converts itself to a ComponentInfo, and
 * gives value equality over those three fields so descriptors can serve as dictionary or set keys.
 */
using System;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces
{
    public class ComponentDescriptor : IEquatable<ComponentDescriptor>
    {
        #region enums

        public enum ComponentType
        {
            Item,
            Revision
        }

        #endregion

        public ComponentType Type { get; set; }
        public string Guid { get; set; }
        public string Hrid { get; set; }
        public string VaultGuid { get; set; }

        #region Public Methods

        public ComponentInfo ToComponentInfo()
        {
            return new ComponentInfo(GetComponentInfoType(), Guid, VaultGuid);
        }

        #endregion

        #region Private Methods

        private ComponentInfo.ComponentType GetComponentInfoType()
        {
            switch (Type)
            {
                case ComponentType.Item:
                    return ComponentInfo.ComponentType.Item;

                case ComponentType.Revision:
                    return ComponentInfo.ComponentType.Revision;

                default:
                    // Reached only for values outside the two members, such as an integer cast to
                    // ComponentType.
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        #region Comparisons

        public bool Equals(ComponentDescriptor other)
        {
            if (other == null)
            {
                return false;
            }

            // ReSharper disable once ArrangeRedundantParentheses
            if (this == other)
            {
                return true;
            }

            // Hrid is left out of equality, and both string comparisons are ordinal and
            // case-sensitive.
            return Type == other.Type && String.Equals(Guid, other.Guid) && String.Equals(VaultGuid, other.VaultGuid);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // ReSharper disable once ArrangeRedundantParentheses
            if (this == obj)
            {
                return true;
            }

            // Exact type match: a PlacementDescriptor never equals a plain ComponentDescriptor
            // here even with the same fields, although Equals(ComponentDescriptor) would return
            // true for them.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ComponentDescriptor) obj);
        }

        public override int GetHashCode()
        {
            // Multiplication binds before XOR, so Revision with both strings null gives (1*397 ^
            // 0)*397 ^ 0 = 157609. The properties are settable, so changing them while the object
            // is a hash key leaves it under its old hash.
            return ((int) Type * 397 ^ (Guid != null ? Guid.GetHashCode() : 0)) * 397 ^ (VaultGuid != null ? VaultGuid.GetHashCode() : 0);
        }

        #endregion
    }
}
