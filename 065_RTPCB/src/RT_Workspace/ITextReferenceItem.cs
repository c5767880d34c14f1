/*
 * Declares a read-only COM interface of GetState_ getters for one text reference item, returning a
 * rect, a point, text and cross-probe strings, two flags, an object id and a handle string. Each
 * bool crosses as a single byte and each string as a BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace;

[ComVisible(true),
InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
Guid("78F67FEE-BD49-411A-BA09-E02C48FDD760")]
public interface ITextReferenceItem
{
    rt_basic.TRect GetState_Rect();
    Basic.TPoint GetState_TextPos();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Text();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_CrossProbe();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsText();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Error();
    TWorkspaceObjectId GetState_ObjectId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SchHandle();
}
