/*
 * Event arguments that carry a single SelectionWay value, fixed at construction.
 */
using System;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class SelectionChangeEventArgs : EventArgs
    {
        public SelectionChangeEventArgs(SelectionWay selectionWay)
        {
            SelectionWay = selectionWay;
        }

        public SelectionWay SelectionWay { get; }
    }
}
