using System;
using System.Runtime.InteropServices;
using DXP.Interfaces.Base;
using F3Dutils;
using RT_MBA.Types;

namespace RT_MBA.DataModel;

/// <summary>
/// Defines the operations on a Pin in the MBA document.
/// </summary>
[Guid("A1FC3C83-B777-4FB0-A6C1-DEED8F24179B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_PinDataModel : IMBA_SceneObjectDataModel {
    /// <summary>
    /// </summary>
    /// <returns> the kind of MBA object such as Document, Component, Pin, and so on. </returns>
    TMBAObjectKind GetObjectKind();

    /// <summary>
    /// </summary>
    /// <returns> the parent document for this pin. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_DocumentDataModel GetDocument();

    /// <summary>
    /// </summary>
    /// <returns> the parameter collection for this pin. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ParameterList GetParameters();

    /// <summary>
    /// </summary>
    /// <returns> the parent scene item model for this pin. May return null. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_SceneObjectDataModel GetParent();

    /// <summary>
    /// </summary>
    /// <returns> the local transform or position matrix for this pin relative to parent,
    /// if it exists. If no parent pin, absolute and local matrix are the same. </returns>
    TMat4 GetTransform();

    /// <summary>
    /// </summary>
    /// <returns> the point where this object rotates around the local origin. </returns>
    TVec3 GetPivotPoint();

    /// <summary>
    /// </summary>
    /// <returns> the color of the 3D object of this pin. </returns>
    TVec4 GetColorMult();

    /// <summary>
    /// </summary>
    /// <returns> true if the pins as 3D visible in MBA, otherwise false. </returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetVisible();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the parent scene item model for this pin. </param>
    void SetParent(
        [MarshalAs(UnmanagedType.Interface), In] IMBA_SceneObjectDataModel argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the local transform matrix for this pin. </param>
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
    /// <param name="argvalue"> change the 3D visibility status of the pin. </param>
    void SetVisible([MarshalAs(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// </summary>
    /// <returns> the absolute transform matrix for this pin, empty if no absolute
    /// transform. </returns>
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
    /// <returns> iterator for the sub-children of the pin. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_SceneObjectIterator GetCollection(
        [MarshalAs(UnmanagedType.Interface), In]
        IMBA_SceneObjectFilter argFilter
    );

    /// <summary>
    /// </summary>
    /// <param name="argchild"> child scene object to add. </param>
    int AddChild([MarshalAs(UnmanagedType.Interface), In] IMBA_SceneObjectDataModel argChild);

    /// <returns>
    /// index of child or -1 if no scene object
    /// </returns>
    int IndexOf(
        [MarshalAs(UnmanagedType.Interface), In]
        IMBA_SceneObjectDataModel argChild
    );

    /// <summary>
    /// </summary>
    /// <returns> the part item interface, if any, may return null. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_PartItemDataModel AsPartItemDataModel();

    /// <summary>
    /// </summary>
    /// <returns> the pad for this pin, if any, may return null. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_PadDataModel GetPad();

    /// <summary>
    /// </summary>
    /// <returns> the displayed ECO properties for this component. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ECOProperties GetECOProperties();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the pad for this pin. </param>
    void SetPad([MarshalAs(UnmanagedType.Interface), In] IMBA_PadDataModel argValue);
}
