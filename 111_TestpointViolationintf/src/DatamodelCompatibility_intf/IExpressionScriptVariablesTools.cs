/*
 * A one-method IUnknown-based COM interface that removes the given primitive from the highlight
 * left by the last executed query.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    [Guid("99C97041-1EC0-4022-8B8D-1E4C72EAB850")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExpressionScriptVariablesTools
    {
        void RemovePrimitiveFromLastExecutedQueryHighlight([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    }
}
