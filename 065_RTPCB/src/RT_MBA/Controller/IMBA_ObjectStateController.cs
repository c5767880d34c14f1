using System;
using System.Runtime.InteropServices;

namespace RT_MBA.Controller;

/// <summary>
/// The states of a multi-board assembly object that the document panel sets.
/// </summary>
public enum TMBAObjectStateKind {
    MBA_OSC_IS_LOCKED,
    MBA_OSC_IS_VISIBLE
};

/// <summary>
/// Sets the state (locked, visible) of an object of a multi-board assembly document.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ObjectStateController {
    void SetState(Guid argObjectId, TMBAObjectStateKind argStateKind, bool argValue);
}

/// <summary>
/// The controller of a multi-board assembly document that its panel's data objects hold.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_DocumentController {
}
