/*
 * Event data with one settable flag, ShowEditor, false until assigned.
 */
using System;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class ConstraintAddedEventArgs : EventArgs
    {
        public bool ShowEditor { get; set; }
    }
}
