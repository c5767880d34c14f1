using System;
using RT_CommonInterfaces;

namespace Melnotro.Edp.Classes.Subcircuit
{
    /// <summary>
    /// A subcircuit from a reuse block of the vault: the block's item and its schematic and PCB
    /// models, who published it and when, and the schematic model's data file.
    /// </summary>
    public class VaultSubcircuitInfo : IVaultSubcircuitInfo
    {
        public VaultSubcircuitInfo(string name, string description, string publishedBy, DateTime publishedDate,
            string modelVaultGuid, string modelItemGuid, string modelRevisionGuid,
            string schematicVaultGuid, string schematicGuid, string schematicRevisionGuid,
            string pcbVaultGuid, string pcbGuid, string pcbRevisionGuid, string modelDataPath)
        {
            Name = name;
            Description = description;
            PublishedBy = publishedBy;
            PublishedDate = publishedDate;
            ModelVaultGuid = modelVaultGuid;
            ModelItemGuid = modelItemGuid;
            ModelRevisionGuid = modelRevisionGuid;
            SchematicVaultGuid = schematicVaultGuid;
            SchematicGuid = schematicGuid;
            SchematicRevisionGuid = schematicRevisionGuid;
            PcbVaultGuid = pcbVaultGuid;
            PcbGuid = pcbGuid;
            PcbRevisionGuid = pcbRevisionGuid;
            ModelDataPath = modelDataPath;
        }

        public string Name { get; }
        public string Description { get; }
        public string PublishedBy { get; }
        public DateTime PublishedDate { get; }
        public string ModelVaultGuid { get; }
        public string ModelItemGuid { get; }
        public string ModelRevisionGuid { get; }
        public string SchematicVaultGuid { get; }
        public string SchematicGuid { get; }
        public string SchematicRevisionGuid { get; }
        public string PcbVaultGuid { get; }
        public string PcbGuid { get; }
        public string PcbRevisionGuid { get; }
        public string ModelDataPath { get; }

        public string GetName() => Name;

        public string GetDescription() => Description;

        public string GetCreatedByName() => PublishedBy;

        public double GetLastModified() => PublishedDate.ToOADate();
    }
}
