/*
 * Event data recording one boolean, Shown, fixed when the instance is created.
 */
using System;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class ShownDialogEventArgs : EventArgs
    {
        public ShownDialogEventArgs(bool shown)
        {
            Shown = shown;
        }

        public bool Shown { get; }
    }
}
