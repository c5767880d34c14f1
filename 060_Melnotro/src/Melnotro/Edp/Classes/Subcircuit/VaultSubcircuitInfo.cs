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

        /// <summary>
        /// The reuse block's item: the model's vault, item and revision.
        /// </summary>
        public IFullItemGUID GetBlockFullItemGUID() => new FullItemGUID(ModelVaultGuid, ModelItemGuid, ModelRevisionGuid);

        /// <summary>
        /// A copy of the info (all of it when it is one of these, else what the interface tells).
        /// </summary>
        public static VaultSubcircuitInfo Create(IVaultSubcircuitInfo info)
        {
            if (info is VaultSubcircuitInfo v)
            {
                return new VaultSubcircuitInfo(v.Name, v.Description, v.PublishedBy, v.PublishedDate, v.ModelVaultGuid, v.ModelItemGuid, v.ModelRevisionGuid,
                    v.SchematicVaultGuid, v.SchematicGuid, v.SchematicRevisionGuid, v.PcbVaultGuid, v.PcbGuid, v.PcbRevisionGuid, v.ModelDataPath);
            }
            var blockGuid = info.GetBlockFullItemGUID();
            return new VaultSubcircuitInfo(info.GetName(), info.GetDescription(), info.GetCreatedByName(), DateTime.FromOADate(info.GetLastModified()),
                blockGuid?.GetVaultGUID(), blockGuid?.GetItemGUID(), blockGuid?.GetItemRevisionGUID(), null, null, null, null, null, null, null);
        }
    }
}
