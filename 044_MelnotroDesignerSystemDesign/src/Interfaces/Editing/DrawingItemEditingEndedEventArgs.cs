using System;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    // The end of an item editor's session, applied or cancelled, which no file of the tree held: written from its
    // callers.
    public class DrawingItemEditingEndedEventArgs : EventArgs
    {
        public DrawingItemEditingEndedEventArgs(bool cancel)
        {
            Cancel = cancel;
        }

        public bool Cancel { get; }
    }
}
