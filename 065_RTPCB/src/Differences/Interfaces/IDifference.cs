/*
 * Defines two COM views of a single difference between two objects. IDifference gives its kind,
 * its two objects and their parents, a synchronize decision, and ECO and cross-probe actions.
 * IDifference2 adds a tree node, the two documents, per-object image indexes and cross-probes, and
 * a validity check for decisions.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;
using Rt_TreeListAdapter;

namespace Differences.Interfaces
{
  [Guid("978AFB89-2913-4526-8176-12923260EA00")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IDifference
  {
    /// <summary>
    /// Returns a raw pointer rather than a managed reference, so nothing here keeps the object
    /// behind it alive.
    /// </summary>
    IntPtr ObjectAdress();
    TWorkspaceObjectId GetObjectKind();
    TDifferenceKind GetDifferenceKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_TreeDescriptorString();
    TSynchronizeDecision GetSynchronizeDecision();
    void SetSynchronizeDecision(TSynchronizeDecision argValue);
    void DoCrossProbe();
    int GetImageIndex();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetObject1();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetObject2();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetParentOfObject1();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetParentOfObject2();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DoEcoAction(TECO_Mode argMode);
  }

  [Guid("6F365B62-6BB3-42AD-AD18-FDF6DD1DDF55")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IDifference2 : IDifference
  {
    /// <summary>
    /// The base members are declared again with new, in the same order, because COM interop does
    /// not take vtable slots from a base interface. Dropping or reordering them would shift every
    /// slot after them.
    /// </summary>
    new IntPtr ObjectAdress();
    new TWorkspaceObjectId GetObjectKind();
    new TDifferenceKind GetDifferenceKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_TreeDescriptorString();
    new TSynchronizeDecision GetSynchronizeDecision();
    new void SetSynchronizeDecision(TSynchronizeDecision argValue);
    new void DoCrossProbe();
    new int GetImageIndex();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IDMObject GetObject1();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IDMObject GetObject2();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IDMObject GetParentOfObject1();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IDMObject GetParentOfObject2();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DoEcoAction(TECO_Mode argMode);
    /// <summary>
    /// The members from here on are new slots placed after the redeclared base ones.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ITreeNode GetLinkNode();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument GetDocument1();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument GetDocument2();
    int Object1ImageIndex();
    int Object2ImageIndex();
    void DoCrossProbeObject1();
    void DoCrossProbeObject2();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsActionValid(TSynchronizeDecision argSynchronizeDecision);
  }
}
