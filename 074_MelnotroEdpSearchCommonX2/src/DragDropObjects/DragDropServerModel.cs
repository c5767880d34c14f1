/*
 * Carries the data of one dragged vault item to a COM-based drag-and-drop host. The item revision,
 * vault identifiers, parameters, model kind and offline flag are fixed when it is constructed,
 * while the drag image, source window, cursor handle and the symbol and cancel flags can be read
 * and replaced by the host through paired getters and setters throughout the drag.
 */
using System;
using Rt_EDMS;

namespace Melnotro.Edp.Search.Common.X2.DragDropObjects;

/// <summary>
/// ClassInterfaceType.None exposes to COM only the two implemented interfaces, not a generated
/// class interface.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
public class DragDropServerModel : RT_DragDrop2.IDragDropServerModel, RT_DragDrop.IDragDropObject
{
    private readonly IULB_ItemRevision revision;
    private readonly string vaultGuid;
    private readonly string vaultHrid;
    private readonly string parameters;
    private readonly string modelKind;
    private readonly bool isOfflineMode;

    /// <summary>
    /// Held as raw handles: this object only stores them and neither creates nor releases them.
    /// </summary>
    private IntPtr dragImageHandler;
    private IntPtr sourceWindowHandle;
    /// <summary>
    /// Stays UIntPtr.Zero until SetCursor is called; the three flags below likewise start false.
    /// </summary>
    private UIntPtr cursorHandle;
    private bool cancelDragDrop;
    private bool symbolLoaded;
    private bool symbolDrawn;

    /// <summary>
    /// No argument is checked, so null strings or a null revision come back unchanged from the
    /// getters.
    /// </summary>
    public DragDropServerModel(IntPtr dragImageHandler, IntPtr sourceWindowHandle, IULB_ItemRevision revision, string vaultGuid, string vaultHrid, string parameters, string modelKind, bool isOfflineMode)
    {
        this.dragImageHandler = dragImageHandler;
        this.sourceWindowHandle = sourceWindowHandle;
        this.revision = revision;
        this.vaultGuid = vaultGuid;
        this.vaultHrid = vaultHrid;
        this.parameters = parameters;
        this.modelKind = modelKind;
        this.isOfflineMode = isOfflineMode;
    }

    public IULB_ItemRevision GetRevision()
    {
        return revision;
    }

    public string GetVaultGUID()
    {
        return vaultGuid;
    }

    public string GetVaultHRID()
    {
        return vaultHrid;
    }

    public bool GetIsOfflineMode()
    {
        return isOfflineMode;
    }

    public string GetModelKind()
    {
        return modelKind;
    }

    public string GetParameters()
    {
        return parameters;
    }

    public IntPtr GetDragImage()
    {
        return dragImageHandler;
    }

    public void SetDragImage(IntPtr value)
    {
        dragImageHandler = value;
    }

    public IntPtr GetSourceWindow()
    {
        return sourceWindowHandle;
    }

    public void SetSourceWindow(IntPtr value)
    {
        sourceWindowHandle = value;
    }

    public UIntPtr GetCursor()
    {
        return cursorHandle;
    }

    public void SetCursor(UIntPtr value)
    {
        cursorHandle = value;
    }

    public void SetCursorIndex(int argValue)
    {
    }

    public bool GetSymbolDrawn()
    {
        return symbolDrawn;
    }

    public void SetSymbolDrawn(bool argValue)
    {
        symbolDrawn = argValue;
    }

    public bool GetSymbolLoaded()
    {
        return symbolLoaded;
    }

    public void SetSymbolLoaded(bool argValue)
    {
        symbolLoaded = argValue;
    }

    public bool GetCancelDragDrop()
    {
        return cancelDragDrop;
    }

    public void SetCancelDragDrop(bool value)
    {
        cancelDragDrop = value;
    }
}
