/*
 * Declares, as a COM interface called through its vtable, a map keyed by BStr names whose values
 * are object-class implementations. Add and SetState_Data each take a name and a value, and
 * GetState_Data returns a value for a name. Has is overloaded three times: by name, by name plus
 * class member kind, or by the value itself. The Enumerate methods take their callback as object.
 * The slot order follows the declaration order, so reordering members would break calls from the
 * host.
 */
using System.Runtime.InteropServices;

namespace ObjectClassHash_intf
{
    /// <summary>
    /// The host's string-keyed hash map.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStringHashMapImplementation : BaseImplementation_intf.IBaseImplementation
    {
        void Remove([MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)] bool Has([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassBaseImplementation arg0);
        [return: MarshalAs(UnmanagedType.I1)] bool Has([MarshalAs(UnmanagedType.BStr)] string argName, RT_PCB.TClassMemberKind argClassType);
        [return: MarshalAs(UnmanagedType.I1)] bool Has([MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>
        /// Callbacks typed object are marshalled as VARIANTs by default. Only
        /// EnumerateClassesWithBreak returns a value, a one-byte bool.
        /// </summary>
        void EnumerateClasses(object argProc);
        [return: MarshalAs(UnmanagedType.I1)] bool EnumerateClassesWithBreak(object argFunc);
        void EnumerateClassNames(object argProc);
        /// <summary>
        /// argCapacity is a plain 32-bit int, passed to the callee unchanged.
        /// </summary>
        void InitAfterCreation(int argCapacity);
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassBaseImplementation GetState_Data([MarshalAs(UnmanagedType.BStr)] string argNameID);
        void SetState_Data([MarshalAs(UnmanagedType.BStr)] string argNameID, [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassBaseImplementation arg1);
        void Clear();
        int Count();
        void Add([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassBaseImplementation arg1);
    }
}
