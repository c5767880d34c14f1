/*
 * Acts as the COM drag-drop target for a drawing document, so that components dragged from a
 * library or vault can be placed on it. On drag enter, LoadComponent works out what kind of object
 * is being dragged and sends it to a matching loader. Each loader turns the object's data into
 * placement parameters and passes them to ComponentLibraryUtils.LoadComponent. A loaded component
 * starts interactive creation of a placeable item on the document's editing surface. A drop
 * applies the running editors and a leave cancels them, so the editor started on enter is ended by
 * one of these two events.
 */
using DXP;
using System.Runtime.InteropServices;
using Melnotro.Designer.SystemDesign.Implementation.Globals;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.Implementation.UI.ServerEditorForm;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
[ComVisible(true)]
public class DragDropTarget : RT_DragDrop.IDragDropTarget
{
    /// <summary>
    /// Editing surface shared by all the handlers, so the editor started in HandleDragEnter is the
    /// one that drop and leave later finish.
    /// </summary>
    readonly IDrawingDocumentUI ui;

    public DragDropTarget(IDrawingDocumentUI ui)
    {
        this.ui = ui;
    }

    public void HandleDragDrop([MarshalAs(UnmanagedType.Interface), In] RT_DragDrop.IDragDropObject argDragDropInfo)
    {
        // The drop data is not read here, because the component was already resolved when the drag
        // entered.
        ui.Editing.ApplyRunningEditors();
    }

    public void HandleDragEnter([MarshalAs(UnmanagedType.Interface), In] RT_DragDrop.IDragDropObject argDragDropInfo)
    {
        var component = LoadComponent(argDragDropInfo);
        // A null component, whether the type is unknown or the data is not ready, starts no
        // editor, so nothing is placed.
        if (component != null)
        {
            ui.Editing.StartDrawingItemInteractiveCreation(
                DrawingDocumentItemType.PlaceableComponent, true, component);
        }
    }

    public void HandleDragLeave([MarshalAs(UnmanagedType.Interface), In] RT_DragDrop.IDragDropObject argDragDropInfo)
    {
        // Cancelling here means a drag that leaves without a drop adds no item.
        ui.Editing.CancelRunningEditors();
    }

    public void HandleDragOver([MarshalAs(UnmanagedType.Interface), In] RT_DragDrop.IDragDropObject argDragDropInfo)
    {
    }

    public void HandleDragPaint([MarshalAs(UnmanagedType.Interface), In] RT_DragDrop.IDragDropObject argDragDropInfo, [In] rt_basic.TMsg argMsg)
    {
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool HandleKeyPress([MarshalAs(UnmanagedType.Interface), In] RT_DragDrop.IDragDropObject argDragDropInfo, int argKey, rt_basic.TShiftState argShift)
    {
        return false;
    }
    
    private Rt_Schematic.ISch_Component LoadLibraryComponent(RT_DragDrop.IDragDropLibraryComponent libraryComponent)
    {
        // If the symbol is not loaded yet, this returns null and HandleDragEnter starts nothing.
        if (!libraryComponent.GetSymbolLoaded())
        {
            return null;
        }
        var parameters = libraryComponent.GetSymbolParametersSafe();
        return ComponentLibraryUtils.LoadComponent(parameters);
    }

    private Rt_Schematic.ISch_Component LoadVaultComponent(RT_DragDrop.IDragDropVaultComponent vaultComponent)
    {
        if (!vaultComponent.GetSymbolLoaded())
        {
            return null;
        }
        var parameters = vaultComponent.GetSymbolParametersSafe();
        var paramsDictionary = Melnotro.Edp.Classes.StringParameters.ParameterUtils.ParseParametersStateString(parameters);
        // TryGetValue leaves a GUID string null when its key is missing, and that null is still
        // passed to the lookup below.
        paramsDictionary.TryGetValue("VaultGUID", out var VaultGUIDStr);
        paramsDictionary.TryGetValue("RevisionGUID", out var RevisionGUIDStr);
        var libraryInterface = EDP.Utils.GetLibraryInterface();
        // Looks up the vault item by the two GUIDs to get placement parameters, then loads it with
        // the same loader used for library components.
        var vaultParameters = libraryInterface.GetComponentPlacementParameters(
            RT_Library.TLibIdentifierKind.eIdentifierByGUID,
            VaultGUIDStr,
            RevisionGUIDStr);
        return ComponentLibraryUtils.LoadComponent(vaultParameters);
    }

    private Rt_Schematic.ISch_Component LoadOfflineVaultComponent(RT_DragDrop2.IDragDropOfflineVaultComponent offlineVaultComponent)
    {
        // If the data is not ready, this returns null, the same as when a symbol is not loaded.
        if (!offlineVaultComponent.GetDataReady())
        {
            return null;
        }
        var libraryInterface = EDP.Utils.GetLibraryInterface();
        var vaultParameters = libraryInterface.GetOfflineComponentPlacementParameters(
            offlineVaultComponent.GetVaultGUID(),
            offlineVaultComponent.GetVaultHRID(),
            offlineVaultComponent.GetRevision(),
            offlineVaultComponent.GetChildRevisionList(),
            offlineVaultComponent.GetChildRevisionLinkList(),
            offlineVaultComponent.GetConfigVisibilityFolder(),
            offlineVaultComponent.GetPartID(),
            offlineVaultComponent.GetFootprintGUID());
        return ComponentLibraryUtils.LoadComponent(vaultParameters);
    }
    
    private Rt_Schematic.ISch_Component LoadComponent(RT_DragDrop.IDragDropObject dragDropInfo)
    {
        // Cases are tested in order and the first match wins, so an object that implements both
        // the vault and the library interfaces is loaded as a vault component.
        return dragDropInfo switch
        {
            RT_DragDrop.IDragDropVaultComponent vaultComponent => LoadVaultComponent(vaultComponent),
            RT_DragDrop.IDragDropLibraryComponent libraryComponent => LoadLibraryComponent(libraryComponent),
            RT_DragDrop2.IDragDropOfflineVaultComponent offlineVaultComponent => LoadOfflineVaultComponent(offlineVaultComponent),
            _ => null
        };
    }
}
