/*
 * Loads a board's stackup into per-stack views and exports it. Initialize must run first: it
 * imports the board's stackup with drill pairs and its layer mapping, merges in stored XML stackup
 * data when the board has it or sets defaults otherwise, and builds one PcbLayerStackInfo per
 * stack with the first as default. The exports serialize the shared document data after writing
 * precision settings into the global DimPreferences.Current, so each export changes formatting for
 * any code reading those preferences. Column and feature queries read the default stack and the
 * document's feature set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Module.PcbIntegration.Providers.Models;

using PCBInterfaces;

using RT_PCB;

using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers
{    
    public class PcbLayerStackProvider : ILayerStackProvider
    {
        private readonly List<Rt_LayerStackManager.Interfaces.ILayerStackInfo> layerStacks = new List<Rt_LayerStackManager.Interfaces.ILayerStackInfo>();
        private PcbLayerStackInfo defaultStack;
        /// <summary>
        /// Shared by all stack views; the exports serialize this object, not the views.
        /// </summary>
        private StackupDocumentData documentData;
        private StackupDocumentDataSerializer dataSerializer;

        private const string MaterialPrefix = "Material.";

        public void Initialize(IPCB_Board4 board)
        {
            var container = new SimpleInjectionContainer();
            this.ConfigureDependencies(container);

            this.dataSerializer = new StackupDocumentDataSerializer(container);

            var typeMetadataSource = new SimpleTypeMetadataSource();
            var xmlImporter = new PcbXmlContainerStackupImporter(board, this.dataSerializer);
            // The as-cast makes this null when the import yields anything other than
            // StackupDocumentData, which leads to the SetupDefaults branch.
            var xmlContainer = xmlImporter.Import() as StackupDocumentData;

            var stackImporter = new PcbStackupImporter(board, typeMetadataSource);
            var settings = new ImportSettings { ImportDrillPairs = true };
            PcbToLsmStackupMapping mapping = null;
            // The mapping produced here is handed to every stack view to translate stackup layer
            // ids to PCB layer ids.
            this.documentData = (StackupDocumentData)stackImporter.Import(settings, out mapping);

            var mapper = new SimpleDocumentMapper();
            if (xmlContainer != null)
            {
                mapper.Merge(this.documentData, xmlContainer);
            }
            else
            {
                mapper.SetupDefaults(this.documentData);
            }

            // The default stack is built first and without a default so the later stacks can
            // inherit its layer properties they lack.
            this.defaultStack = new PcbLayerStackInfo(this.documentData.Stackup.Stacks.FirstOrDefault(), mapping);
            this.layerStacks.Add(this.defaultStack);

            foreach (var stack in this.documentData.Stackup.Stacks.Skip(1))
            {
                this.layerStacks.Add(new PcbLayerStackInfo(stack, mapping, this.defaultStack));
            }
        }

        private void ConfigureDependencies(Infrastructure.Composition.IDIContainer container)
        {
            LayerStackManager.Component.Configuration.DataSerializerConfig.SetupSerializers(container);
        }

        public Rt_LayerStackManager.Interfaces.ILayerStackInfo GetDefaultStack() => this.defaultStack;
            
        public int GetLayerStacksCount() => this.layerStacks.Count;

        public Rt_LayerStackManager.Interfaces.ILayerStackInfo GetLayerStackInfo(int position)
        {
            if (position < 0 || position >= this.layerStacks.Count)
            {
                return null;
            }

            return this.layerStacks[position];
        }

        public void ExportToFile(string argPath, TLayerStackDocumentFormat argFormat, int imperialPrecision,
            int metricPrecision)
        {
            this.SetPrecisions(imperialPrecision, metricPrecision);

            var format = this.TryGetFormat(argFormat);

            this.dataSerializer.Serialize(argPath, this.documentData, format);
        }

        public void ExportToXLSX(string argPath, IBoardStackReportSettings argSettings)
        {
            LayerStackExcelExporter.Export(argPath, this, argSettings);
        }

        public void ExportLayerStackToImage(int argHeight, string argPath, IBoardStackReportSettings argSettings)
        {
            LayerStackImageGenerator.GenerateImage(534, argHeight, argPath, this, argSettings);
        }

        /// <summary>
        /// Adds a column for each layer property of the default stack not already present. Existing
        /// columns are keyed by title, falling back to their name; columns with no name are ignored
        /// and the first of duplicate titles is kept. Properties are keyed by display name, so one
        /// whose display name equals an existing title is skipped. The bool marks entries added
        /// here, and only those reach SetState_NewColumn, with the display name as title and the
        /// raw key as name.
        /// </summary>
        public void PopulateLayerStackColumns(IBoardStackReportSettings argSettings)
        {
            var layerStackInfo = this.GetDefaultStack();
            var columns = new Dictionary<string, Tuple<bool, string>>();

            for (var i = 0; i < argSettings.GetState_ColumnsCount(); i++)
            {
                var title = argSettings.GetState_ColumnTitle(i);
                var name = argSettings.GetState_ColumnName(i);

                if (name != null)
                {
                    if (title == null)
                    {
                        title = name;
                    }

                    if (!columns.ContainsKey(title))
                    {
                        columns.Add(title, new Tuple<bool, string>(false, name));
                    }
                }
            }

            var layerCount = layerStackInfo.GetLayersCount();

            for (var i = 0; i < layerCount; i++)
            {
                var layerInfo = layerStackInfo.GetLayerInfo(i);
                // Layers not backed by PcbLayerInfo have no LayerData to read and are skipped.
                var layer = (layerInfo as PcbLayerInfo)?.GetLayerData();

                if (layer == null)
                {
                    continue;
                }

                foreach (var key in layer.Properties.Keys)
                {
                    var propertyDisplayName = this.GetPropertyDisplayName(key);

                    if (!columns.ContainsKey(propertyDisplayName))
                    {
                        columns.Add(propertyDisplayName, new Tuple<bool, string>(true, key));
                    }
                }
            }

            foreach (var key in columns.Keys)
            {
                if (!columns[key].Item1)
                {
                    continue;
                }

                argSettings.SetState_NewColumn(key, columns[key].Item2, false);
            }
        }

        public string GetPropertyDisplayName(string name)
        {
            // Removes every occurrence of the prefix, so "Material.Name" is looked up as "Name".
            name = name.Replace(MaterialPrefix, string.Empty);

            return LayerSchema.LayerPropertiesDisplayNameManager.GetDisplayName(name);
        }

        public string ExportToString(TLayerStackDocumentFormat argFormat, int imperialPrecision, int metricPrecision)
        {
            this.SetPrecisions(imperialPrecision, metricPrecision);

            StackupDocumentFormat format;

            format = this.TryGetFormat(argFormat);

            using (var stream = new MemoryStream())
            {
                this.dataSerializer.Serialize(stream, this.documentData, format);

                // The serializer writes into memory and the bytes are decoded as UTF-8 text.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public int GetLayerStackFeaturesCount() => this.documentData.FeatureSet.Count;

        public ILayerStackFeatureInfo GetLayerStackFeatures(int position)
        {
            // The feature set is copied to a list on each call and a new wrapper is returned each
            // time, so results from two calls are different objects.
            var featureDescriptors = this.documentData.FeatureSet.ToList();

            if (position < 0 || position >= featureDescriptors.Count)
            {
                return null;
            }

            return new PcbLayerStackFeatureInfo(featureDescriptors[position]);
        }

        /// <summary>
        /// Writes precision rules into the current DimPreferences, or into a new auto-precision set
        /// when none is current, and stores it back as DimPreferences.Current. Metric unit systems
        /// get metricPrecision and the others imperialPrecision, with ShowAllDigitsToPrecision and
        /// fixed per-unit overrides: 2 for percent and ohm units, 2 for micrometres and 6 for the
        /// LengthInchValue unit. With metric 3 and imperial 4, metric lengths in micrometres still
        /// show 2 digits.
        /// </summary>
        private void SetPrecisions(int imperialPrecision, int metricPrecision)
        {
            DimPreferences preferences = DimPreferences.Current as DimPreferences;
            if (preferences == null)
            {
                preferences = DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
            }

            // Same object, not a copy, so the changes below act on it directly.
            DimPreferences updatedPreferences = preferences;

            foreach (Dimension dimension in Enum.GetValues(typeof(Dimension)))
            {
                DimUnitPreferences unitPreferences;

                if (!updatedPreferences.UnitPreferences.TryGetByKey(dimension, out unitPreferences))
                {
                    unitPreferences = new DimUnitPreferences(dimension);
                }

                foreach (UnitSystem unitSystem in Enum.GetValues(typeof(UnitSystem)))
                {
                    int precision = unitSystem == UnitSystem.Metric ? metricPrecision : imperialPrecision;

                    DimUnitAutoPrecision autoPrecision = new DimUnitAutoPrecision(DimUnitAutoPrecisionType.ShowAllDigitsToPrecision,
                        precision);

                    switch (dimension)
                    {
                        case Dimension.Relative:
                            IDimValue percentValue = RelativePercentValue.Zero;
                            autoPrecision.UnitsAutoPrecisionMap.Add(percentValue.DimUnitId, 2);
                            break;

                        case Dimension.ElectricResistance:
                            IDimValue ohmValue = ElectricResistanceValue.Zero;
                            autoPrecision.UnitsAutoPrecisionMap.Add(ohmValue.DimUnitId, 2);
                            break;

                        case Dimension.Length:
                            if (unitSystem == UnitSystem.Metric)
                            {
                                IDimValue microValue = LengthMicrometreValue.Zero;
                                autoPrecision.UnitsAutoPrecisionMap.Add(microValue.DimUnitId, 2);
                            }
                            else
                            {
                                IDimValue milValue = LengthInchValue.Zero;
                                autoPrecision.UnitsAutoPrecisionMap.Add(milValue.DimUnitId, 6);
                            }
                            break;
                        
                    }

                    unitPreferences.AutoPrecisions[unitSystem] = autoPrecision;
                }
            }
            DimPreferences.Current = updatedPreferences;
        }

        /// <summary>
        /// Only the two XML formats are mapped by name; any other value falls back to
        /// StackupDocumentFormats.Default.
        /// </summary>
        private StackupDocumentFormat TryGetFormat(TLayerStackDocumentFormat argFormat)
        {
            StackupDocumentFormat format;

            switch (argFormat)
            {
                case TLayerStackDocumentFormat.lsd_XmlDefault:
                    format = StackupDocumentFormats.XmlDefault;
                    break;
                case TLayerStackDocumentFormat.lsd_XmlExtended:
                    format = StackupDocumentFormats.XmlExtended;
                    break;
                default:
                    format = StackupDocumentFormats.Default;
                    break;
            }

            return format;
        }
    }
}
