/*
 * Immutable description of a part source: name, Guid, source type and whether it is active. The
 * constructor fixes all four, since the properties have no setters.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartProviders
{
    public class PartSourceInfo
    {
        public string Name { get; }
        public string Guid { get; }
        public PartSourceType PartSourceType { get; }
        public bool IsActive { get; }

        public PartSourceInfo(string name, string guid, PartSourceType partSourceType, bool isActive)
        {
            Name = name;
            Guid = guid;
            PartSourceType = partSourceType;
            IsActive = isActive;
        }
    }
}
