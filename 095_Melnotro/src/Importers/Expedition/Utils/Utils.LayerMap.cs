/*
 * Stores a list of layer mappings, each pairing a source layer name with a PCB layer, and saves
 * and loads them as numbered keys in the LayerMap section of an INI-style options file.
 * TLayerMapping keeps the mapped layer in V7 form and converts to or from V6 when asked.
 * TImporterLayerMapping adds an index, a layer type, a new layer name and an enabled flag.
 * TLayerMap creates entries through DoCreateMapping and finds them by name. Loading only updates
 * names already in the list, so the list must be filled before a configuration is read.
 */
using Melnotro.Importers.Common;

namespace Melnotro.Importers.Expedition.Utils
{
    using System.Collections.Generic;
    using System.IO;
    using Melnotro.Importers.Common.Utils;
    using Basic;
    using DXP;
    using RT_ClientServerInterface;
    using RT_Importer;
    using RT_PCB;

    public static class LayerMap
    {
        #region LayerMap v6.0

        #region constants

        /// <summary>
        /// TLayerType_First is also the starting layer type of every new TImporterLayerMapping.
        /// </summary>
        public const TLayerType TLayerType_First = TLayerType.eLayerType_Plane;
        public const TLayerType TLayerType_Last = TLayerType.eLayerType_UserDefined;
        /// <summary>
        /// The key headers get the mapping index appended; index 2, for example, uses LayerName2,
        /// PCBLayer2, PCBLayerName2 and LayerEnabled2 in this section.
        /// </summary>
        private const string cPrefSection_Mapping = "LayerMap";
        private const string cPrefIdentHeader_LayerName = "LayerName";
        private const string cPrefIdentHeader_PCBLayer = "PCBLayer";
        private const string cPrefIdentHeader_PCBLayerName = "PCBLayerName";
        private const string cPrefIdentHeader_LayerEnable = "LayerEnabled";

        #endregion

        #region TLayerMapping

        public class TLayerMapping : ILayerMapping
        {
            private string? fLayerName;
            /// <summary>
            /// Canonical storage for the mapped layer; the V6 accessors convert through this field
            /// and keep no value of their own.
            /// </summary>
            public TV7_Layer FMappedPCBLayer;

            public TLayerMapping()
            {
                this.fLayerName = "";
                // A new mapping starts with an empty name and the V7 form of eNoLayer.
                this.FMappedPCBLayer = V7LayerHelper.ToTV7(TV6_Layer.eNoLayer);
            }

            public virtual string? Get_LayerName()
            {
                return this.fLayerName;
            }

            public virtual void Set_LayerName(string? aValue)
            {
                this.fLayerName = aValue;
            }

            public virtual TV6_Layer Get_MappedPCBLayer()
            {
                // Converts the stored value back to a V7 layer and reduces it to a V6 value with
                // SafeV6Layer.
                return V7LayerHelper.ToV7(Get_MappedPCBLayer_V7()).SafeV6Layer();
            }

            public virtual void Set_MappedPCBLayer(TV6_Layer aValue)
            {
                Set_MappedPCBLayer_V7(V7LayerHelper.ToTV7(aValue));
            }

            public virtual TV7_Layer Get_MappedPCBLayer_V7()
            {
                return this.FMappedPCBLayer;
            }

            public virtual void Set_MappedPCBLayer_V7(TV7_Layer aValue)
            {
                this.FMappedPCBLayer = aValue;
            }

            /// <summary>
            /// Copies only the name and the V7 layer, so the target can be any ILayerMapping.
            /// </summary>
            public virtual void CopyTo(ILayerMapping aLayerMapping)
            {
                aLayerMapping.Set_LayerName(fLayerName);
                aLayerMapping.Set_MappedPCBLayer_V7(FMappedPCBLayer);
            }
        }

        #endregion

        #region TImporterLayerMapping

        public class TImporterLayerMapping : TLayerMapping, IImporterLayerMapping
        {
            private int fLayerIndex;
            private TLayerType fLayerType;
            private string? fNewLayerName;
            private bool fEnabled;

            /// <summary>
            /// New importer mappings start enabled, with an empty new layer name and index 0 by
            /// field default.
            /// </summary>
            public TImporterLayerMapping() : base()
            {
                this.fEnabled = true;
                this.fLayerType = TLayerType_First;
                this.fNewLayerName = "";
            }
            #region "Public Functions and Procedures"

            public int Get_LayerIndex()
            {
                return fLayerIndex;
            }

            public void Set_LayerIndex(int aValue)
            {
                this.fLayerIndex = aValue;
            }

            public TLayerType Get_LayerType()
            {
                return this.fLayerType;
            }

            public void Set_LayerType(TLayerType aValue)
            {
                this.fLayerType = aValue;
            }

            public string? Get_NewLayerName()
            {
                return this.fNewLayerName;
            }

            public void Set_NewLayerName(string? aValue)
            {
                this.fNewLayerName = aValue;
            }

            public bool Get_LayerEnabled()
            {
                return fEnabled;
            }

            public void Set_LayerEnabled(bool aValue)
            {
                this.fEnabled = aValue;
            }

            /// <summary>
            /// The target must also implement IImporterLayerMapping, because the cast throws
            /// InvalidCastException if it does not.
            /// </summary>
            public override void CopyTo(ILayerMapping aLayerMapping)
            {
                base.CopyTo(aLayerMapping);
                IImporterLayerMapping importerLayerMapping = (IImporterLayerMapping)aLayerMapping;
                importerLayerMapping.Set_LayerEnabled(fEnabled);
                importerLayerMapping.Set_LayerType(fLayerType);
                importerLayerMapping.Set_LayerIndex(fLayerIndex);
                importerLayerMapping.Set_NewLayerName(fNewLayerName);
            }
            #endregion
        }

        #endregion

        #region TLayerMap

        public class TLayerMap : ILayerMap, ILayerMap2
        {
            /// <summary>
            /// Typed as the base class, but AddMapping fills it through DoCreateMapping, and the
            /// export and copy code casts its entries to IImporterLayerMapping.
            /// </summary>
            private List<TLayerMapping> fMappings = new List<TLayerMapping>();

            #region ILayerMap implementation

            public int Get_MappingCount()
            {
                return this.fMappings.Count;
            }

            public ILayerMapping Get_Mapping(int aIndex)
            {
                return this.fMappings[aIndex];
            }

            public ILayerMapping AddMapping()
            {
                TImporterLayerMapping importerLayerMapping = DoCreateMapping();
                this.fMappings.Add(importerLayerMapping);
                return importerLayerMapping;
            }

            /// <summary>
            /// Returns the first mapping in list order whose name StringUtils.SameText matches, or
            /// null when none does; with duplicate names, only the earliest entry can be found.
            /// </summary>
            public ILayerMapping? FindMappingByName(string? aLayerName)
            {
                ILayerMapping? layerMapping = null;
                for (int i = 0, count = Get_MappingCount(); i < count; i++)
                {
                    if (StringUtils.SameText(fMappings[i].Get_LayerName(), aLayerName))
                    {
                        layerMapping = fMappings[i];
                        break;
                    }
                }
                return layerMapping;
            }

            /// <summary>
            /// A missing file does nothing and leaves the current mappings unchanged; File.Exists
            /// also returns false for a null path.
            /// </summary>
            public void ImportFromFile(string? aIniFilePath)
            {
                if (File.Exists(aIniFilePath))
                {
                    IOptionsReader iniFile = GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(aIniFilePath);
                    ImportConfiguration(iniFile);
                }
            }

            public void ExportToFile(string aIniFilePath)
            {
                // All keys are written before the single Flush call.
                IOptionsWriter iniFile = GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(aIniFilePath);
                ExportConfiguration(iniFile);
                iniFile.Flush();
            }
            #endregion

            #region Additional Functions

            public void Clear()
            {
                fMappings.Clear();
            }

            /// <summary>
            /// Without a LayerMap section the current mappings stay as they are.
            /// </summary>
            public void ImportConfiguration(IOptionsReader aIniFile)
            {
                if (!aIniFile.SectionExists(cPrefSection_Mapping))
                {
                    return;
                }
                int i = 0;
                // Reading stops at the first index where either the LayerName or the PCBLayer key
                // is missing. With keys 0 and 1 complete but PCBLayer2 absent, entries 2 onward
                // are never read, even if 3 exists.
                while (aIniFile.ValueExists(cPrefSection_Mapping, (cPrefIdentHeader_LayerName + i.ToString())) && aIniFile.ValueExists(cPrefSection_Mapping, (cPrefIdentHeader_PCBLayer + i.ToString())))
                {
                    bool enabled;
                    string layerName = aIniFile.ReadString(cPrefSection_Mapping, (cPrefIdentHeader_LayerName + i.ToString()), "Layer");
                    // Names with no matching mapping are skipped; reading never adds entries.
                    IImporterLayerMapping? lm = FindMappingByName(layerName) as IImporterLayerMapping;
                    if (lm is not null)
                    {
                        string layerValue = aIniFile.ReadString(cPrefSection_Mapping, (cPrefIdentHeader_PCBLayer + i.ToString()), "NoLayer");
                        lm.Set_MappedPCBLayer_V7(V7LayerHelper.ToTV7(V7LayerHelper.CreateV7LayerFromConciseString(layerValue)));
                        layerValue = aIniFile.ReadString(cPrefSection_Mapping, (cPrefIdentHeader_PCBLayerName + i.ToString()), "");
                        // An empty or missing PCBLayerName key keeps the mapping's current new
                        // name.
                        if(!string.IsNullOrEmpty(layerValue))
                            lm.Set_NewLayerName(layerValue);
                        // The default "True" enables the mapping when the key is absent; a value
                        // bool.TryParse cannot read leaves the current flag unchanged.
                        if (bool.TryParse(aIniFile.ReadString(cPrefSection_Mapping, (cPrefIdentHeader_LayerEnable + i.ToString()), "True"), out enabled))
                        {
                            lm.Set_LayerEnabled(enabled);
                        }
                    }
                    i++;
                }
            }

            public void ExportConfiguration(IOptionsWriter aIniFile)
            {
                // The section is erased first so that keys from a longer earlier export cannot
                // remain beyond the new count. Because import reads keys in a contiguous run, such
                // leftover keys would otherwise be loaded back as extra entries.
                aIniFile.EraseSection(cPrefSection_Mapping);
                int index = 0;
                // With no mappings, maxIndex is -1, the loop does not run, and the section is left
                // erased.
                int maxIndex = Get_MappingCount() - 1;
                while (index <= maxIndex)
                {
                    aIniFile.WriteString(cPrefSection_Mapping, (cPrefIdentHeader_LayerName + index.ToString()), fMappings[index].Get_LayerName());
                    aIniFile.WriteString(cPrefSection_Mapping, (cPrefIdentHeader_PCBLayer + index.ToString()), V7LayerHelper.ToConciseString(V7LayerHelper.ToV7(fMappings[index].Get_MappedPCBLayer_V7())));
                    // Assumes every stored mapping implements IImporterLayerMapping, which holds
                    // for entries created by DoCreateMapping.
                    aIniFile.WriteString(cPrefSection_Mapping, (cPrefIdentHeader_PCBLayerName + index.ToString()), ((IImporterLayerMapping)fMappings[index]).Get_NewLayerName());
                    aIniFile.WriteString(cPrefSection_Mapping, (cPrefIdentHeader_LayerEnable + index.ToString()), ((IImporterLayerMapping)fMappings[index]).Get_LayerEnabled().ToString());
                    index++;
                }
            }

            /// <summary>
            /// Virtual factory used by AddMapping; an override can supply a subclass of
            /// TImporterLayerMapping.
            /// </summary>
            public virtual TImporterLayerMapping DoCreateMapping()
            {
                return new TImporterLayerMapping();
            }

            public void CopyTo(ILayerMap aLayerMap)
            {
                // The target is cleared first, so a lookup only finds entries added earlier in
                // this loop. With a duplicate name, the second source entry overwrites the first
                // copy instead of adding another entry.
                aLayerMap.Clear();
                for (int index = 0, count = Get_MappingCount(); index < count; index++)
                {
                    IImporterLayerMapping curLM = (IImporterLayerMapping)aLayerMap.FindMappingByName(fMappings[index].Get_LayerName());
                    if (curLM is null)
                    {
                        fMappings[index].CopyTo(aLayerMap.AddMapping());
                    }
                    else
                    {
                        fMappings[index].CopyTo(curLM);
                    }
                }
            }

            /// <summary>
            /// Merges without clearing: entries whose names already exist here are overwritten,
            /// others are appended, and mappings not in aLayerMap are kept.
            /// </summary>
            public void CopyFrom(ILayerMap aLayerMap)
            {
                int index = 0;
                int count = aLayerMap.Get_MappingCount();
                while (index < count)
                {
                    // Matching uses the same SameText lookup as FindMappingByName, so only the
                    // first local entry with that name receives the copy.
                    IImporterLayerMapping? curLM = FindMappingByName(aLayerMap.Get_Mapping(index).Get_LayerName()) as IImporterLayerMapping;
                    if (curLM is not null)
                    {
                        aLayerMap.Get_Mapping(index).CopyTo(curLM);
                    }
                    else
                    {
                        aLayerMap.Get_Mapping(index).CopyTo(AddMapping());
                    }
                    index++;
                }
            }
            #endregion
        }

        #endregion

        #endregion
    }
}
