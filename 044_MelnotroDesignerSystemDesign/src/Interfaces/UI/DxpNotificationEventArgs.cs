using System;

namespace Melnotro.Designer.SystemDesign.Interfaces.UI
{
    // The host notification the document UI passes on, which no file of the tree held: written from its callers.
    public class DxpNotificationEventArgs : EventArgs
    {
    }
}
