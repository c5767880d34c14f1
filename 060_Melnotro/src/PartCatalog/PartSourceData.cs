using System.Runtime.InteropServices;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// A part source of the part catalog as the host holds it: its identity, whether it is active,
    /// its kind (a TPartSourceType value) and its options' data.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartSourceData : IPartSourceData
    {
        private readonly string guid;
        private readonly string hrid;
        private readonly string name;
        private readonly string description;
        private readonly bool isActive;
        private readonly int partSourceType;
        private readonly string data;

        public PartSourceData(string argGuid, string argHrid, string argName, string argDescription, bool argIsActive, int argPartSourceType, string argData)
        {
            guid = argGuid;
            hrid = argHrid;
            name = argName;
            description = argDescription;
            isActive = argIsActive;
            partSourceType = argPartSourceType;
            data = argData;
        }

        public string GetGUID() => guid;

        public string GetHRID() => hrid;

        public string GetName() => name;

        public string GetDescription() => description;

        public bool GetIsActive() => isActive;

        public int GetPartSourceType() => partSourceType;

        public string GetData() => data;
    }
}
