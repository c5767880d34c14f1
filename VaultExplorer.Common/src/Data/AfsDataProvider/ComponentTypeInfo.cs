using System.Collections.Generic;

namespace VaultExplorer.Common.Data.AfsDataProvider
{
    /// <summary>
    /// A component type of the vault and the types under it.
    /// </summary>
    public class ComponentTypeInfo
    {
        public string Value { get; set; }

        public IEnumerable<ComponentTypeInfo> SubValues { get; set; }
    }
}
