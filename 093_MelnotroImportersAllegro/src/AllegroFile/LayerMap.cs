/*
 * Keeps the list of layer-name-to-PCB-layer mappings for an import, with per-layer index, type,
 * new name and enabled flag, and moves it between memory, INI files and other layer maps. Mappings
 * are created through AddMapping, which calls the overridable DoCreateMapping, and are matched by
 * name with FindMappingByName, which ImportConfiguration, CopyTo and CopyFrom all use. PCB layers
 * are stored in V7 form, and the V6 accessors convert through V7LayerHelper on each call. Loading
 * settings only updates mappings that already exist, so the map must be populated before saved
 * choices are read.
 */
using Melnotro.Importers.Allegro.Utils;
using Basic;
using DXP;
using RT_ClientServerInterface;
using RT_Importer;
using RT_PCB;

namespace Melnotro.Importers.Allegro.AllegroFile;

public static class LayerMap
{
    public const TLayerType TLayerType_First = TLayerType.eLayerType_Undefined;
    public const TLayerType TLayerType_Last = TLayerType.eLayerType_Ignored;
    /// <summary>
    /// Settings keys below are written with the mapping's position appended, so the first entry
    /// uses LayerName0, PCBLayer0, PCBLayerName0 and LayerEnabled0.
    /// </summary>
    private const string cPrefSection_Mapping = "LayerMap";
    private const string cPrefIdentHeader_LayerName = "LayerName";
    private const string cPrefIdentHeader_PCBLayer = "PCBLayer";
    private const string cPrefIdentHeader_PCBLayerName = "PCBLayerName";
    private const string cPrefIdentHeader_LayerEnable = "LayerEnabled";

    public class TLayerMapping : ILayerMapping
    {
        public virtual string Get_LayerName()
        {
            return fLayerName;
        }

        public virtual void Set_LayerName(string aValue)
        {
            fLayerName = aValue;
        }

        /// <summary>
        /// Stored as V7; the V6 value is derived on each read, so setting a V6 layer and reading it
        /// back passes through both conversions.
        /// </summary>
        public virtual TV6_Layer Get_MappedPCBLayer()
        {
            return Melnotro.Importers.Common.Utils.V7LayerHelper.ToV7(Get_MappedPCBLayer_V7()).SafeV6Layer();
        }

        public virtual void Set_MappedPCBLayer(TV6_Layer aValue)
        {
            Set_MappedPCBLayer_V7(Melnotro.Importers.Common.Utils.V7LayerHelper.ToTV7(aValue));
        }

        public virtual TV7_Layer Get_MappedPCBLayer_V7()
        {
            return FMappedPCBLayer;
        }

        public virtual void Set_MappedPCBLayer_V7(TV7_Layer aValue)
        {
            FMappedPCBLayer = aValue;
        }

        /// <summary>
        /// Copies only the name and V7 layer; the derived override adds the importer fields.
        /// </summary>
        public virtual void CopyTo(ILayerMapping aLayerMapping)
        {
            aLayerMapping.Set_LayerName(fLayerName);
            aLayerMapping.Set_MappedPCBLayer_V7(FMappedPCBLayer);
        }

        public TLayerMapping()
        {
            fLayerName = "";
            FMappedPCBLayer = Melnotro.Importers.Common.Utils.V7LayerHelper.ToTV7(TV6_Layer.eNoLayer);
        }

        public TV7_Layer FMappedPCBLayer;

        private string fLayerName;
    }

    public class TImporterLayerMapping : TLayerMapping, IImporterLayerMapping
    {
        private int fLayerIndex;
        private TLayerType fLayerType;
        private string fNewLayerName;
        private bool fEnabled;

        public int Get_LayerIndex()
        {
            return fLayerIndex;
        }

        public void Set_LayerIndex(int aValue)
        {
            fLayerIndex = aValue;
        }

        public TLayerType Get_LayerType()
        {
            return fLayerType;
        }

        public void Set_LayerType(TLayerType aValue)
        {
            fLayerType = aValue;
        }

        public string Get_NewLayerName()
        {
            return fNewLayerName;
        }

        public void Set_NewLayerName(string aValue)
        {
            fNewLayerName = aValue;
        }

        public bool Get_LayerEnabled()
        {
            return fEnabled;
        }

        public void Set_LayerEnabled(bool aValue)
        {
            fEnabled = aValue;
        }

        /// <summary>
        /// The target is cast unconditionally, so copying into a mapping that does not implement
        /// IImporterLayerMapping throws InvalidCastException after the base fields are already
        /// written.
        /// </summary>
        public override void CopyTo(ILayerMapping aLayerMapping)
        {
            base.CopyTo(aLayerMapping);

            var importerLayerMapping = (IImporterLayerMapping)aLayerMapping;
            importerLayerMapping.Set_LayerEnabled(fEnabled);
            importerLayerMapping.Set_LayerType(fLayerType);
            importerLayerMapping.Set_LayerIndex(fLayerIndex);
            importerLayerMapping.Set_NewLayerName(fNewLayerName);
        }

        public TImporterLayerMapping()
        {
            // New importer mappings start enabled, with undefined type and an empty new name;
            // LayerIndex keeps the default 0.
            fEnabled = true;
            fLayerType = TLayerType.eLayerType_Undefined;
            fNewLayerName = "";
        }
    }

    public class TLayerMap : ILayerMap, ILayerMap2
    {
        public int Get_MappingCount()
        {
            return fMappings.Count;
        }

        public ILayerMapping Get_Mapping(int aIndex)
        {
            return fMappings[aIndex];
        }

        public ILayerMapping AddMapping()
        {
            var retVal = DoCreateMapping();
            fMappings.Add(retVal);
            return retVal;
        }

        /// <summary>
        /// Linear scan returning the first mapping whose name matches under StringUtils.SameText,
        /// or null; with duplicate names, later entries are unreachable here.
        /// </summary>
        public ILayerMapping? FindMappingByName(string aLayerName)
        {
            ILayerMapping? foundMapping = null;
            for (int i = 0, iEnd = Get_MappingCount(); i < iEnd; i++)
            {
                if (StringUtils.SameText(fMappings[i].Get_LayerName(), aLayerName))
                {
                    foundMapping = fMappings[i];
                    break;
                }
            }

            return foundMapping;
        }

        public void ImportFromFile(string aIniFilePath)
        {
            // A missing file is ignored and the current mappings stay unchanged.
            if (File.Exists(aIniFilePath))
            {
                var iniFile = GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(aIniFilePath);
                ImportConfiguration(iniFile);
            }
        }

        public void ExportToFile(string aIniFilePath)
        {
            var iniFile = GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(aIniFilePath);
            ExportConfiguration(iniFile);
            // Values are flushed once, after the whole section has been rewritten.
            iniFile.Flush();
        }

        public void Clear()
        {
            fMappings.Clear();
        }

        public void ImportConfiguration(IOptionsReader aIniFile)
        {
            if (!aIniFile.SectionExists(cPrefSection_Mapping))
            {
                return;
            }

            var i = 0;
            // Reads numbered entries from 0 upward and stops at the first index missing either its
            // LayerName or PCBLayer key; with entries 0, 1 and 3, entry 3 is never read.
            while (aIniFile.ValueExists(cPrefSection_Mapping, cPrefIdentHeader_LayerName + i) && aIniFile.ValueExists(cPrefSection_Mapping, cPrefIdentHeader_PCBLayer + i))
            {
                var layerName = aIniFile.ReadString(cPrefSection_Mapping, cPrefIdentHeader_LayerName + i, "Layer");
                // Only names already present in this map are updated; unknown names are skipped,
                // and a plain TLayerMapping fails the as-cast and is skipped too.
                var mapping = FindMappingByName(layerName) as IImporterLayerMapping;
                if (mapping != null)
                {
                    var tempString = aIniFile.ReadString(cPrefSection_Mapping, cPrefIdentHeader_PCBLayer + i, "NoLayer");
                    mapping.Set_MappedPCBLayer_V7(Melnotro.Importers.Common.Utils.V7LayerHelper.ToTV7(Melnotro.Importers.Common.Utils.V7LayerHelper.CreateV7LayerFromConciseString(tempString)));
                    tempString = aIniFile.ReadString(cPrefSection_Mapping, cPrefIdentHeader_PCBLayerName + i, "");
                    // An empty or absent PCBLayerName leaves the current new name in place.
                    if (!string.IsNullOrEmpty(tempString))
                    {
                        mapping.Set_NewLayerName(tempString);
                    }

                    // A missing enable key defaults to True; a value Boolean.TryParse rejects
                    // leaves the flag unchanged.
                    if (Boolean.TryParse(aIniFile.ReadString(cPrefSection_Mapping, cPrefIdentHeader_LayerEnable + i, "True"), out bool isEnable))
                    {
                        mapping.Set_LayerEnabled(isEnable);
                    }
                }

                // get the next layer
                i++;
            }
        }

        public void ExportConfiguration(IOptionsWriter aIniFile)
        {
            // Erasing first removes entries at indexes beyond the current count, e.g. LayerName5
            // left from an earlier export of six mappings when only three remain.
            aIniFile.EraseSection(cPrefSection_Mapping);

            // With no mappings iEnd is -1 and nothing is written, leaving the section erased.
            for (int i = 0, iEnd = Get_MappingCount() - 1; i <= iEnd; i++)
            {
                aIniFile.WriteString(cPrefSection_Mapping, cPrefIdentHeader_LayerName + i, fMappings[i].Get_LayerName());
                aIniFile.WriteString(cPrefSection_Mapping, cPrefIdentHeader_PCBLayer + i, Melnotro.Importers.Common.Utils.V7LayerHelper.ToConciseString(Melnotro.Importers.Common.Utils.V7LayerHelper.ToV7(fMappings[i].Get_MappedPCBLayer_V7())));
                // The casts assume every stored mapping implements IImporterLayerMapping, which
                // holds for those made by the default DoCreateMapping.
                aIniFile.WriteString(cPrefSection_Mapping, cPrefIdentHeader_PCBLayerName + i, ((IImporterLayerMapping)fMappings[i]).Get_NewLayerName());
                aIniFile.WriteString(cPrefSection_Mapping, cPrefIdentHeader_LayerEnable + i, ((IImporterLayerMapping)fMappings[i]).Get_LayerEnabled().ToString());
            }
        }

        /// <summary>
        /// Override point for AddMapping; a subclass can return a derived mapping type.
        /// </summary>
        public virtual TImporterLayerMapping DoCreateMapping()
        {
            return new TImporterLayerMapping();
        }

        public void CopyTo(ILayerMap aLayerMap)
        {
            // With the target cleared first, a lookup below can only match an entry copied earlier
            // in this loop, so a name appearing twice here ends as one target entry holding the
            // later values.
            aLayerMap.Clear();

            IImporterLayerMapping? foundMapping;

            for (int i = 0, iEnd = Get_MappingCount(); i < iEnd; i++)
            {
                foundMapping = (IImporterLayerMapping?)aLayerMap.FindMappingByName(fMappings[i].Get_LayerName());

                if (foundMapping == null)
                {
                    fMappings[i].CopyTo(aLayerMap.AddMapping());
                }
                else
                {
                    fMappings[i].CopyTo(foundMapping);
                }
            }
        }

        /// <summary>
        /// Merges without clearing: matching names are overwritten from the source, new names are
        /// appended, and mappings absent from the source are kept.
        /// </summary>
        public void CopyFrom(ILayerMap aLayerMap)
        {
            IImporterLayerMapping? foundMapping;

            for (int i = 0, iEnd = aLayerMap.Get_MappingCount(); i < iEnd; i++)
            {
                foundMapping = FindMappingByName(aLayerMap.Get_Mapping(i).Get_LayerName()) as IImporterLayerMapping;

                if (foundMapping != null)
                {
                    aLayerMap.Get_Mapping(i).CopyTo(foundMapping);
                }
                else
                {
                    aLayerMap.Get_Mapping(i).CopyTo(AddMapping());
                }
            }
        }

        private List<TLayerMapping> fMappings = new List<TLayerMapping>();
    }
}
