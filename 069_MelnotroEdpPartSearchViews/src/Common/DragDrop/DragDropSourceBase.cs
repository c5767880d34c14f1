/*
 * Holds what every drag source shares: the busy indicator that DragDropManager shows while the
 * drag runs, and an optional deferred drag-image factory that MakeRequest invokes.
 */
using System;
using System.Drawing;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    public abstract class DragDropSourceBase
    {
        protected DragDropSourceBase(IBusyIndicator busyIndicator, Func<Bitmap> dragImageCreator)
        {
            BusyIndicator = busyIndicator;
            DragImageCreator = dragImageCreator;
        }

        public IBusyIndicator BusyIndicator { get; set; }

        public Func<Bitmap> DragImageCreator { get; set; }
    }
}
