/*
 * Request types for exporting supply data (datasheet URLs, parameter name-value pairs, and
 * supplier parts per manufacturer part), all derived from ExportRequestBase. Each has a drag-drop
 * subclass that only adds the DragDropSourceContext IDragDropRequest asks for, so one request type
 * serves both direct export and dragging. ExportOperationState describes how an export command
 * appears: enabled, visible and caption.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction
{
    public abstract class ExportRequestBase
    {
        /// <summary>
        /// Protected, so only subclasses construct it; with the abstract modifier the class serves
        /// as a common parameter type.
        /// </summary>
        protected ExportRequestBase()
        {
        }
    }
}

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion
{
    public class DatasheetsExportRequest : ExportRequestBase
    {
        public IEnumerable<string> DatasheetUrls { get; set; }
    }

    public class DatasheetsDragDropRequest : DatasheetsExportRequest, IDragDropRequest
    {
        public DragDropSourceContext Source { get; set; }
    }

    public class ParametersExportRequest : ExportRequestBase
    {
        public IDictionary<string, string> Parameters { get; set; }
    }

    public class ParametersDragDropRequest : ParametersExportRequest, IDragDropRequest
    {
        public DragDropSourceContext Source { get; set; }
    }

    public class SupplierLinksExportRequest : ExportRequestBase
    {
        public IDictionary<ManufacturerPart, IEnumerable<SupplierPart>> SupplierLinks { get; set; }

        public bool IncludeParameters { get; set; }

        public bool ExportWholeItemToLib { get; set; }
    }

    public class SupplierLinksDragDropRequest : SupplierLinksExportRequest, IDragDropRequest
    {
        public DragDropSourceContext Source { get; set; }
    }

    public class ExportOperationState
    {
        /// <summary>
        /// Shared instance for the disabled, hidden, caption-less state; its properties are
        /// get-only, so no caller can change it.
        /// </summary>
        public static readonly ExportOperationState NotPossible = new ExportOperationState(false, false, null);

        public ExportOperationState(bool enabled, bool visible, string caption)
        {
            Enabled = enabled;
            Visible = visible;
            Caption = caption;
        }

        public bool Enabled { get; }

        public bool Visible { get; }

        public string Caption { get; }
    }
}
