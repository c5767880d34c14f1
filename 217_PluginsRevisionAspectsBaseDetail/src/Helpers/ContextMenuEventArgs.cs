/*
 * Immutable pairing of a context menu command type with an optional parameter, which is null when
 * omitted.
 */
using System;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Helpers;

public class ContextMenuEventArgs
{
    public ContextMenuType MenuItemTypeCommand { get; }
    public Object CommandParameter { get; }

    public ContextMenuEventArgs(ContextMenuType type, Object commandParam = null)
    {
        MenuItemTypeCommand = type;
        CommandParameter = commandParam;
    }
}
