/*
 * Extends ISchCommandManager with a COM contract for editing schematic objects. Targets are chosen
 * by name list, single object, selection or safe list. They are changed by move, rotate, mirror or
 * grid alignment, and the work is grouped with transaction, store, revert and update calls.
 * Inherited members are not repeated, except Move, which is redeclared.
 */
using System.Runtime.InteropServices;
using rt_basic;
using Rt_Schematic;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5AD9FCD2-7B21-44AC-98D3-FDF69809F685")]
    public interface ISchCommandManagerExt : ISchCommandManager
    {
        void SetObjects([MarshalAs(UnmanagedType.Interface), In] RT_CommonInterfaces.IWideStrings argObjects);
        /// <summary>
        /// new hides the inherited Move, so calls made through this interface bind to this
        /// declaration. argDx and argDy are plain 32-bit offsets.
        /// </summary>
        new void Move(int argDx, int argDy);
        /// <summary>
        /// TLocation is passed by value as [In], and rotation is limited to the TRotationBy90
        /// values.
        /// </summary>
        void Rotate([In] TLocation argCenter, TRotationBy90 argRotation);
        void Mirror([In] TLocation argAxis);
        void AlignToGrid();
        /// <summary>
        /// BeginTransaction returns a one-byte boolean for the given command type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BeginTransaction(TSchCommandType argCommandType);
        void StoreChanges();
        void RevertChanges();
        void UpdateSchData();
        void EnableRobots([MarshalAs(UnmanagedType.I1)] bool argEnable);
        void SetObject([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argObject);
        void SetSelectedObjects([MarshalAs(UnmanagedType.Interface), In] ISelectedObjects argSelectedObjects);
        void SetObjectList([MarshalAs(UnmanagedType.Interface), In] RT_SafeInterfaceList.ISafeInterfaceList argList);
        void ForwardChanges([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argObject);
        void UpdatePinsAndReroute();
    }
}
