using System;
using SCH;

namespace SDKImporter.LTSpice.SCH
{
    /// <summary>
    /// The other half of the schematic importer: a part's simulation data by its kind.
    /// </summary>
    partial class SchematicsImporter
    {
        /// <summary>
        /// Fills the part's SIM implementation for the kind named, as LTSpice names its symbols
        /// (res, cap, ind, voltage, current) or their prefixes (R, C, L, V, I). False when the kind
        /// is none of these, so the caller can try the part's prefix next.
        /// </summary>
        bool HandleSpiceComponentData(string kind, SCHInstance inst, string storePath, ISch_Component schComp,
            ref string modelName, ref string newFileName, ISch_Implementation schModel)
        {
            string subkind;
            switch ((kind ?? "").Trim().ToUpperInvariant())
            {
                case "RES":
                case "RES2":
                case "R":
                    AddResistorParameters(inst, schModel);
                    return true;
                case "CAP":
                case "POLCAP":
                case "C":
                    AddCapacitorParameters(inst, schModel);
                    return true;
                case "IND":
                case "IND2":
                case "L":
                    AddInductorParameters(inst, schModel);
                    return true;
                case "VOLTAGE":
                case "V":
                    AddVoltageParameters(inst, schModel, out subkind);
                    return true;
                case "CURRENT":
                case "I":
                    AddCurrentSrcParameters(inst, schModel, out subkind);
                    return true;
                default:
                    return false;
            }
        }
    }
}
