using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// A manufacturer link with import/export methods for ActiveBom.
    /// </summary>
    internal sealed class ActiveBomManufacturerLink : ManufacturerLink, IExportableImportable<IParameterList>
    {
        /// <summary>
        /// Defaults to no name and no part number, with the link marked persistent.
        /// </summary>
        public ActiveBomManufacturerLink()
            : this(null, null, true)
        {
        }

        public ActiveBomManufacturerLink(string? manufacturerName, string? manufacturerPartNumber, bool persistent)
            : base(manufacturerName, manufacturerPartNumber, persistent)
        {
        }


        /// <summary>
        /// Imports (copies) the state from the given parameter map to the instance.
        /// </summary>
        public void ImportFrom(IParameterList parameters)
        {
            // Missing keys become empty strings, not null.
            ManufacturerName = parameters.Get("Manufacturer", "");
            ManufacturerPartNumber = parameters.Get("MPN", "");
        }

        /// <summary>
        /// Exports (copies) the instance state to the given parameter map.
        /// </summary>
        public void ExportTo(IParameterList parameters)
        {
            parameters.Set("Manufacturer", ManufacturerName);
            parameters.Set("MPN", ManufacturerPartNumber);
        }


        static class ParamName
        {
            public const string Manufacturer = "Manufacturer";
            public const string Mpn = "MPN";
        }
    }
}
