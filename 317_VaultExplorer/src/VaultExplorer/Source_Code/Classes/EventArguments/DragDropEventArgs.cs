/*
 * Carries the dragged object and optional target folder to event handlers.
 */
namespace VaultExplorer.Source_Code.Classes.EventArguments;

using System;
using DXP;

public class DragDropEventArgs : EventArgs
{
    public IDragDropObject? DragDropObject { get; set; }

    public IULB_Folder? TargetFolder { get; set; }
}
