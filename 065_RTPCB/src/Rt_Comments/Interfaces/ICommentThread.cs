/*
 * A COM interface over a comment thread held by native code. Because it derives from IUnknown,
 * each method occupies a vtable slot in declaration order, so reordering, inserting or removing
 * members breaks calls from the host. Strings cross as BSTRs and booleans as single bytes.
 * ICommentThreadGraphical relies on the same leading order.
 */
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

/// <summary>
/// A comment thread: its ids, status, text, kind, authoring dates, assignee, comments and extra
/// properties. ICommentThreadGraphical repeats these members first and adds the placement on the
/// drawing.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICommentThread
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetThreadId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDocumentUniqueId();

    /// <summary>
    /// Returned as a plain int; compare it with the TCommentThreadStatus values, where 1 is open.
    /// </summary>
    int GetStatus();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetText();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetNumber();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetThreadNumber();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetAuthorUniqueId();

    /// <summary>
    /// Marshalled as a one-byte bool rather than the default four-byte Win32 BOOL, to match the
    /// native slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsClosed();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsNew();

    TCommentThreadKind GetKind();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCreatedBy();

    double GetCreatedAt();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetModifiedBy();

    double GetModifiedAt();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetAssignedToId();

    [return: MarshalAs(UnmanagedType.Interface)]
    IUserProfile GetAssignedTo();

    /// <summary>
    /// Setters exist for the thread number, IsNew or the assignee in neither form, so those values
    /// can only be read here.
    /// </summary>
    void SetThreadId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetEntityId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetDocumentUniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetStatus(int argValue);
    void SetText([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetNumber([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetAuthorUniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetIsClosed([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetKind(TCommentThreadKind argValue);
    void SetCreatedBy([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetCreatedAt([In] double argValue);
    void SetModifiedBy([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetModifiedAt([In] double argValue);

    /// <summary>
    /// The list comes back through the out argument, not a return value.
    /// </summary>
    void GetComments([MarshalAs(UnmanagedType.Interface)] out ICommentList argComments);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICommentThread Clone();

    /// <summary>
    /// GetExtraProperty, below, reads a value back by the same name.
    /// </summary>
    void AddOrSetExtraProperty([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetExtraProperty([In, MarshalAs(UnmanagedType.BStr)] string argName);
}
