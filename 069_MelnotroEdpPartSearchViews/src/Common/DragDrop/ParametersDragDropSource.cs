/*
 * Drag source for a key/value parameter set, which it turns into a request for the supply-data
 * inserter.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    public class ParametersDragDropSource : DragDropSourceBase
    {
        public ParametersDragDropSource(IBusyIndicator busyIndicator,
            System.Func<Bitmap> dragImageCreator,
            IDictionary<string, string> parameters) : base(busyIndicator, dragImageCreator)
        {
            this.Parameters = parameters;
        }

        public IDictionary<string, string> Parameters { get; }

        /// <summary>
        /// A null Parameters gives null, which makes DragDropManager abort the drag. Otherwise the
        /// image creator runs on every call, and a missing creator gives a null image.
        /// </summary>
        public ParametersDragDropRequest MakeRequest(UIElement sourceElement)
        {
            if (Parameters == null)
            {
                return null;
            }

            var drawImage = DragImageCreator?.Invoke();
            var sourceContext = new DragDropSourceContext(drawImage, sourceElement);

            var request = new ParametersDragDropRequest
            {
                Parameters = Parameters,
                Source = sourceContext
            };
            return request;
        }
    }
}
