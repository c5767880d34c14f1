/*
 * Exports a single component in the version 5 format: no document or event handler is given, and
 * the component is both the main object and the filler of the base and additional warehouses.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public class SchDataExporterComponentV5 : SchDataExporterBaseV5
    {
        private readonly ISchDataComponent component;

        public SchDataExporterComponentV5(ISchDataComponent component, ISchDataSerializer serializer)
            : base(null, "FakeFileName", serializer, null)
        {
            this.component = component;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the component does not implement
        /// ISchDataContainer.
        /// </summary>
        protected override void FillBaseAndAdditionalWarehouses()
        {
            ((ISchDataContainer)component).AddToListForSave(BaseWarehouse, AdditionalWarehouse);
        }

        protected override int CurrentMinorVersion => 13;

        protected override string GetHeader()
        {
            return "Cylelor for Windows - Schematic Capture Ascii File Version 5.0";
        }

        protected override ISchDataObject MainDataObject => component;

        protected override TFileFormatVersion GetVersion()
        {
            return TFileFormatVersion.FFV_V5;
        }
    }
}
