using System.Runtime.InteropServices;
using F3Dutils;

namespace RT_MBA
{
    /// <summary>
    /// A point of a multi-board assembly document that a ray cast hit: what kind of object was hit,
    /// the superassembly and component it belongs to, and its 3D coordinates.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentPoint
    {
        TRaycastHitObject GetState_ObjectKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SuperassemblyUniqueID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ComponentUniqueID();

        TVec3 GetState_Coordinates();
    }
}
