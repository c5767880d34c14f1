namespace Melnotro.Simulation.Common.DocumentViews.Views.Behaviors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Melnotro.Controls.Wpf.DragDropSupport;
    using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

    /// <summary>
    ///  Extends the default drop handler for dragging and dropping output expressions.
    /// </summary>
    public class OutputExpressionDropHandler : DefaultDropHandler
    {
        /// <summary>
        /// Occurs when an OutputExpression has been dropped.
        /// </summary>
        public event EventHandler<EventArgs> OnDrop;

        /// <inheritdoc/>
        public override void Drop(IDropInfo dropInfo)
        {
            // InsertIndex counts positions before the dragged item is removed. Moving down,
            // removing the source shifts later items up by one, so dragging index 1 to insert
            // index 4 lands at index 3.
            int calibratedSourceIndex = dropInfo.DragInfo.SourceIndex;
            int calibratedTargetIndex = dropInfo.InsertIndex;

            if (calibratedSourceIndex < calibratedTargetIndex)
            {
                calibratedTargetIndex -= 1;
            }

            // Dropping an item just before or just after itself gives equal indices, e.g. source 2
            // with insert 2 or 3. The drop is ignored and OnDrop does not fire.
            if (calibratedSourceIndex == calibratedTargetIndex)
            {
                return;
            }

            base.Drop(dropInfo);

            if (this.OnDrop != null)
            {
                // The sender passed is the drop info, not this handler, and both indices are
                // positions in the list after the move.
                this.OnDrop(
                    dropInfo,
                    new OutputExpressionDropHandler.EventArgs
                    {
                        OldIndex = calibratedSourceIndex,
                        NewIndex = calibratedTargetIndex
                    });
            }
        }

        /// <inheritdoc/>
        public override IEnumerable ExtractData(object data)
        {
            // Each dragged entry must be an IDataObject. An entry without an
            // OutputExpressionViewModel adds null, and any other entry type makes the cast throw.
            if (data is IEnumerable enumerable)
            {
                var outputExpressionViewModels = new List<OutputExpressionViewModel>();

                foreach (var item in enumerable)
                {
                    outputExpressionViewModels.Add(
                        ((IDataObject)item).GetData(typeof(OutputExpressionViewModel))
                        as OutputExpressionViewModel);
                }

                return outputExpressionViewModels;
            }
            else
            {
                return Enumerable.Repeat(((IDataObject)data).GetData(typeof(OutputExpressionViewModel)), 1);
            }
        }

        /// <summary>
        /// Represents EventArgs input parameter for Drag &amp; Drop event handling.
        /// </summary>
        public class EventArgs : System.EventArgs
        {
            /// <summary>
            /// Gets or sets the old position of the dragged element before it was dropped.
            /// </summary>
            /// <value>
            /// The old position of the dragged element before it was dropped.
            /// </value>
            public int OldIndex { get; set; }

            /// <summary>
            /// Gets or sets the position of the dragged element after it was dropped.
            /// </summary>
            /// <value>
            /// The position of the dragged element after it was dropped.
            /// </value>
            public int NewIndex { get; set; }
        }
    }
}
