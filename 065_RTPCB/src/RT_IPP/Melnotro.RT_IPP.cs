/*
 * Declares two COM interfaces for an interactive properties form. IInteractivePropertiesFactory
 * creates an RT_ClientServerInterface.IExternalForm from an IInteractivePropertiesHolder and a
 * document-kind string. The holder exposes the selected primitives as an ISafeInterfaceList, a
 * ChangedPrimitives call and registration of IInteractivePropertiesListener objects. Both are
 * IUnknown-based, so native callers reach each method by vtable slot in declaration order;
 * reordering, inserting or removing a member shifts every later slot. The Guid attribute is the
 * interface ID the native side must match.
 */
namespace RT_IPP;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("7878EB36-4ABE-4E2F-9A76-DA0E9A51A3BD")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IInteractivePropertiesFactory
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_ClientServerInterface.IExternalForm CreateInteractivePropertiesForm([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] IInteractivePropertiesHolder argInteractiveProperties, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argDocumentKind);

    /// <summary>
    /// This overload adds argSupressSpecialKeys, marshaled as I1 so the bool crosses as one byte
    /// rather than the default COM bool. It takes the vtable slot after the first overload.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_ClientServerInterface.IExternalForm CreateInteractivePropertiesForm([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] IInteractivePropertiesHolder argInteractiveProperties, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.In] bool argSupressSpecialKeys, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argDocumentKind);
}

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("E15FE242-4500-4F86-BB26-8E9962293BA6")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IInteractivePropertiesHolder
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_SafeInterfaceList.ISafeInterfaceList GetSelectedPrimitives();

    /// <summary>
    /// The selection crosses as an ISafeInterfaceList interface pointer both ways: the getter
    /// returns one to the caller and the setter receives one marked In.
    /// </summary>
    void SetSelectedPrimitives([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] RT_SafeInterfaceList.ISafeInterfaceList argPrimitives);

    void ChangedPrimitives();

    void RegisterListener([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] IInteractivePropertiesListener argListener);

    void UnregisterListener([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] IInteractivePropertiesListener argListener);
}
