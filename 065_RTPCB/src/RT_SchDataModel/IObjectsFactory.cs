/*
 * Exposes through COM the lookup of schematic documents by numeric id, fetching or copying global
 * objects by object id and unit system, and creating new objects from ids. It also covers saving
 * and loading default primitives through a named file and setting up global objects. Each object
 * returned crosses as an interface pointer.
 */
using rt_basic;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Being IUnknown-based, the declaration order of these methods fixes their vtable slots, and
    /// native code relies on that order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C6EEA004-59B6-4609-8551-5216C05E8DBD")]
    public interface IObjectsFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Document GetSchDocumentBySchDocID(int argSchDocID);

        [return: MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_BasicContainer GetGlobalObject(Rt_Schematic.TObjectId argObjectId, Rt_Schematic.TUnitSystem argUnitSystem, Rt_Schematic.TExtendedObjectId argExtendedObjectId);

        [return: MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_BasicContainer GetGlobalCopy(Rt_Schematic.TObjectId argObjectId, Rt_Schematic.TUnitSystem argUnitSystem, Rt_Schematic.TExtendedObjectId argExtendedObjectId);

        [return: MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_BasicContainer CreateObjectById(Rt_Schematic.TObjectId argObjectId, Rt_Schematic.TExtendedObjectId argExtendedObjectId);

        void SaveDefaultPrimitives([In, MarshalAs(UnmanagedType.BStr)] string argFileName);

        void LoadDefaultPrimitives([In, MarshalAs(UnmanagedType.BStr)] string argFileName);

        void CreateGlobalObjects();
    }
}
