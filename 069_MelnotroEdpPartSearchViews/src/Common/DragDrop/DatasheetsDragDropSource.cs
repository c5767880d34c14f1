/*
 * Holds datasheet URLs as a drag source and packs them, with the drag image and the source
 * element, into a DatasheetsDragDropRequest.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    public class DatasheetsDragDropSource : DragDropSourceBase
    {
        public IEnumerable<string> DatasheetUrls { get; }

        public DatasheetsDragDropSource(IBusyIndicator busyIndicator, Func<System.Drawing.Bitmap> dragImageCreator, IEnumerable<string> datasheetUrls) : base(busyIndicator, dragImageCreator)
        {
            DatasheetUrls = datasheetUrls;
        }
        
        /// <summary>
        /// Only a null URL sequence yields null; an empty sequence still makes a request. The
        /// sequence is passed on as the same object, not copied, and the image creator runs on
        /// every call.
        /// </summary>
        public DatasheetsDragDropRequest MakeRequest(System.Windows.UIElement sourceElement)
        {
            if (DatasheetUrls == null)
            {
                return null;
            }
            return new DatasheetsDragDropRequest
            {
                DatasheetUrls = DatasheetUrls,
                Source = new DragDropSourceContext(DragImageCreator?.Invoke(), sourceElement)
            };
        }
    }
}
