/*
 * Extends ConfigurationModel with part-number and bill-of-materials options and changes several
 * control flags. The BOM type, images, assembly part-number, sub-assembly recursion and
 * new-part-number controls are hidden, while the default catalog, import/export buttons,
 * categories and BOM template are shown.
 */
using SelsaRix.ConfigurationStore;
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace SelsaRix.ConfigurationStore.Models
{
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMtype, false)]
    [ConfigurationControlVisibility(ConfigurationControls.SendImages, false)]
    [ConfigurationControlVisibility(ConfigurationControls.DefaultCatalog, true)]
    [ConfigurationControlVisibility(ConfigurationControls.IncluceImportExportButtons, true)]
    [ConfigurationControlVisibility(ConfigurationControls.GeneratePartNumberForAssyStructure, false)]
    [ConfigurationControlVisibility(ConfigurationControls.RecurseIntoAllSubAssemblies, false)]
    [ConfigurationControlVisibility(ConfigurationControls.CreateNewPartNumbers, false)]
    [ConfigurationControlVisibility(ConfigurationControls.UseCategories, true)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMTemplate, true)]
    public class ConfigurationModelMelnotro : ConfigurationModel
    {
        /// <summary>
        /// Overrides the base property, so a new instance reports "Library Reference (Default)"
        /// rather than "Part Number".
        /// </summary>
        public override string PartNumberProperty { get; set; } = "Library Reference (Default)";

        public ConfigurationModelMelnotro()
        {
        }

        [XmlIgnore]
        public override string PartNumberDefault { get { return "Library Reference (Default)"; } }

        public bool IncludeLibRef { get; set; }
        /// <summary>
        /// Makes a case-sensitive exact match against the default text and throws
        /// NullReferenceException if PartNumberProperty is null. It has no setter, so it is not
        /// written to XML.
        /// </summary>
        public bool DefaultPartNumberIsUsed => PartNumberProperty.Equals("Library Reference (Default)");
        // Bill of Material
        private bool useBOMSettings;
        /// <summary>
        /// Notifies on set, unlike IncludeLibRef and ExportBoardPartNumber.
        /// </summary>
        public bool UseMelnotroBillOfMeterialSettings
        {
            get => useBOMSettings;
            set
            {
                useBOMSettings = value;
                NotifyPropertyChanged();
            }
        }

        public bool ExportBoardPartNumber { get; set; }
    }
}
