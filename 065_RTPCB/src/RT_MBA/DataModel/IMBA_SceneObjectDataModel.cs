using System;
using System.Runtime.InteropServices;
using DXP.Interfaces.Base;
using F3Dutils;
using RT_MBA.Types;

namespace RT_MBA.DataModel;

/// <summary>
/// Defines the operations on items of a scene graph.
/// </summary>
[Guid("7F00A81F-50FA-40E8-840E-EBD5DE77E042")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_SceneObjectDataModel : IMBA_CoreObjectDataModel {
    /// <summary>
    /// </summary>
    /// <remarks> all base objects (IMBA_SceneObjectDataModel, IMBA_PartDataModel, ... )
    /// have this function </remarks>
    /// <returns> the object kind compatibility level. </returns>
    TMBAObjectKind GetObjectKind();

    /// <summary>
    /// </summary>
    /// <returns> the parent document for this component. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_DocumentDataModel GetDocument();

    /// <summary>
    /// </summary>
    /// <returns> the parameter collection for this component. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ParameterList GetParameters();

    /// <summary>
    /// </summary>
    /// <returns> the parent scene item model for this component. May return null. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_SceneObjectDataModel GetParent();

    /// <summary>
    /// </summary>
    /// <returns> the local transform or position matrix for this component relative to
    /// parent, if it exists. If no parent component, absolute and local matrix are the
    /// same. </returns>
    TMat4 GetTransform();

    /// <summary>
    /// </summary>
    /// <returns> the point where this object rotates around the local origin. </returns>
    TVec3 GetPivotPoint();

    /// <summary>
    /// </summary>
    /// <returns> the color of the 3D object of this component. </returns>
    TVec4 GetColorMult();

    /// <summary>
    /// </summary>
    /// <returns> true if the component as 3D, otherwise false. </returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetVisible();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the parent scene item model for this component. </param>
    void SetParent([MarshalAs(UnmanagedType.Interface), In] IMBA_SceneObjectDataModel argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the local transform matrix for this component. </param>
    void SetTransform([In] TMat4 argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the point where this object rotates around the
    /// local origin. </param>
    void SetPivotPoint([In] TVec3 argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the color multiplier. </param>
    void SetColorMult([In] TVec4 argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> change the 3D visibility status of the component. </param>
    void SetVisible([MarshalAs(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// </summary>
    /// <returns> the absolute transform matrix for this component, empty if no
    /// absolute transform. </returns>
    TMat4 GetAbsTransform();

    /// <summary>
    /// </summary>
    /// <returns> the numeber of items in the scene graph/part structure. </returns>
    int GetChildCount();

    /// <summary>
    /// </summary>
    /// <returns> the item on the given index. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_SceneObjectDataModel GetChild(int argIndex);

    /// <summary>
    /// </summary>
    /// <returns> iterator for sub-children of the component. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_SceneObjectIterator GetCollection(
        [MarshalAs(UnmanagedType.Interface), In]
        IMBA_SceneObjectFilter argFilter);

    /// <summary>
    /// </summary>
    /// <param name="argchild"> child scene object to add. </param>
    int AddChild([MarshalAs(UnmanagedType.Interface), In] IMBA_SceneObjectDataModel argChild);

    /// <summary>
    /// </summary>
    /// <param name="argchild"> item to search in the scene graph. </param>
    /// <returns> index of child or -1 if no scene object. </returns>
    int IndexOf(
        [MarshalAs(UnmanagedType.Interface), In]
        IMBA_SceneObjectDataModel argChild);

    /// <summary>
    /// </summary>
    /// <returns> the part item interface, if any, may return null. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_PartItemDataModel AsPartItemDataModel();
}
