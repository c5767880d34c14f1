/*
 * Declares the COM slots of a document that highlights design objects. Nothing of IServerDocument
 * is re-declared, so the HL_ members fill the vtable after the IUnknown slots, and inherited
 * members are reached through IServerDocument itself. Each registration slot takes one object kind
 * as an interface pointer, or a TRect by value. HL_ObjectCount and HL_Objects read objects back by
 * int index. The highlight-method slots take a THighlightMethod by value.
 */
using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;

namespace RT_Workspace
{
    /// <summary>
    /// A document that highlights design objects for cross-probing and navigation: objects, nets,
    /// buses, parts, components and areas are registered between HL_Begin and HL_End and shown by
    /// HL_Perform in the chosen highlight methods.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHighlightedDocument : IServerDocument
    {
        void HL_Begin();
        void HL_End();
        void HL_Perform();
        void HL_HighlightMethod_Add(THighlightMethod highlightMethod);
        void HL_HighlightMethod_Remove(THighlightMethod highlightMethod);
        void HL_HighlightMethod_Clear(THighlightMethod highlightMethod);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HL_HighlightMethod_IsApplicable(THighlightMethod highlightMethod);
        void HL_Register_DMObject([MarshalAs(UnmanagedType.Interface)] IDMObject anObject);
        void HL_Register_NetItem([MarshalAs(UnmanagedType.Interface)] INetItem netItem);
        void HL_Register_Net([MarshalAs(UnmanagedType.Interface)] INet net);
        void HL_Register_Bus([MarshalAs(UnmanagedType.Interface)] IBus bus);
        void HL_Register_Part([MarshalAs(UnmanagedType.Interface)] IPart part);
        void HL_Register_Component([MarshalAs(UnmanagedType.Interface)] IComponent component);
        void HL_Register_VHDLEntity([MarshalAs(UnmanagedType.Interface)] IVHDLEntity vhdlEntity);
        void HL_Register_Area(TRect anArea);
        void HL_UnRegister_Object([MarshalAs(UnmanagedType.Interface)] IDMObject anObject);
        void HL_UnRegister_AllObjects();
        int HL_ObjectCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject HL_Objects(int anIndex);
        void HL_SetHighlightedNet([MarshalAs(UnmanagedType.Interface)] INet net);
        [return: MarshalAs(UnmanagedType.Interface)]
        INet HL_GetHighlightedNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject HL_GetLinkedObject([MarshalAs(UnmanagedType.Interface)] IDMObject dmObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HL_ChooseObjectGraphically([MarshalAs(UnmanagedType.Interface)] ref IDMObject dmObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HL_XProbeChooseObject([MarshalAs(UnmanagedType.Interface)] ref IDMObject dmObject);
    }
}
