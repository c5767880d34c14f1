/*
 * Drag source for supplier parts grouped under their manufacturer part, which it turns into a
 * request for the supply-data inserter.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    public class SupplierLinksDragDropSource : DragDropSourceBase
    {
        public IDictionary<ManufacturerPart, IEnumerable<SupplierPart>> SupplierLinks { get; }

        public SupplierLinksDragDropSource(IBusyIndicator busyIndicator,
            System.Func<Bitmap> dragImageCreator,
            IDictionary<ManufacturerPart, IEnumerable<SupplierPart>> supplierLinks) : base(busyIndicator, dragImageCreator)
        {
            this.SupplierLinks = supplierLinks;
        }

        /// <summary>
        /// A null map gives null, and the drag is aborted. The image creator runs on every call.
        /// From MultipleSupplierLinksConverter, this call blocks until the thumbnail strip has been
        /// built.
        /// </summary>
        public SupplierLinksDragDropRequest MakeRequest(UIElement sourceElement)
        {
            if (SupplierLinks == null)
            {
                return null;
            }

            var drawImage = DragImageCreator?.Invoke();
            var sourceContext = new DragDropSourceContext(drawImage, sourceElement);

            var request = new SupplierLinksDragDropRequest
            {
                SupplierLinks = SupplierLinks,
                Source = sourceContext
            };
            return request;
        }
    }
}
