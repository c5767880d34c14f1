/*
 * Exposes the state of a schematic filter view to COM callers: the current expression, document
 * and library scope, whether scope and masking options are shown, the highlight method and the
 * clear-existing flag. Most items come as GetState_/SetState_ pairs. Highlight method and
 * clear-existing are read only. The interface derives from IUnknown, so member order fixes the
 * vtable slots.
 */
using System.Runtime.InteropServices;
using Rt_Schematic;
using RT_Workspace;
using rt_basic;
using TLibraryScope = rt_basic.TLibraryScope;

namespace SCHInterfaces
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("6210478B-1831-48B6-8480-C0C20365FC9B")]
    public interface ISCHFilter_ViewInterface
    {
        /// <summary>
        /// The expression travels as a COM BSTR in both the getter and the setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CurrentExpression();
        void SetState_CurrentExpression([In, MarshalAs(UnmanagedType.BStr)] string argnExpression);
        TChosenDocumentScope GetState_DocumentScope();
        void SetState_DocumentScope(TChosenDocumentScope argDocumentScope);
        TLibraryScope GetState_LibraryScope();
        void SetState_LibraryScope(TLibraryScope argLibraryScope);
        /// <summary>
        /// Booleans are marshalled as one byte (I1) rather than the four-byte Win32 BOOL default,
        /// so the other side must use a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowScopeOptions();
        void SetState_ShowScopeOptions([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowMaskingOptions();
        void SetState_ShowMaskingOptions([MarshalAs(UnmanagedType.I1)] bool argValue);
        THighlightMethodSet GetState_HighlightMethod();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClearExisting();
    }

}
