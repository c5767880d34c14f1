/*
 * Holds a catalog supplier's id, name, description and active flag for COM callers. All four are
 * set once in the constructor, stored without checks, and read back through getters.
 */
using System.Runtime.InteropServices;

namespace PartCatalog
{
    /// <summary>
    /// An active supplier of the part catalog.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AggregatorSupplier
    {
        private readonly string guid;
        private readonly string name;
        private readonly string description;
        private readonly bool isActive;

        public AggregatorSupplier(string argGuid, string argName, string argDescription, bool argIsActive)
        {
            guid = argGuid;
            name = argName;
            description = argDescription;
            isActive = argIsActive;
        }

        public string GetGUID() => guid;

        public string GetName() => name;

        public string GetDescription() => description;

        /// <summary>
        /// Returns the flag as it was passed in, so an inactive supplier can be represented too.
        /// </summary>
        public bool GetIsActive() => isActive;
    }
}
