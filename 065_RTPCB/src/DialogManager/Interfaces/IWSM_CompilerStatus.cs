/*
 * COM-callable interface through which native code shows a document, clears the display and
 * reports a compiler stage.
 */
using System.Runtime.InteropServices;

namespace DialogManager.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("927DA03A-0BF4-4F6B-8563-8DE07529C7A0")]
public interface IWSM_CompilerStatus
{
        void ShowDocument([In, MarshalAs(UnmanagedType.BStr)] string argS);
        void Clear();
        void Stage(TCompilerStages argCompilerStage);
}
