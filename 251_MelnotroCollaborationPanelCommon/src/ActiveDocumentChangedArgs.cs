/*
 * Empty event data: it only signals that the active document changed.
 */
using DXP;
using System;

namespace Melnotro.CollaborationPanel.Common
{
    public class ActiveDocumentChangedArgs : EventArgs
    {
    }
}
