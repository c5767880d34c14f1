using System;
using System.Runtime.InteropServices;
using DXP.Interfaces.Base;
using RT_MBA.Types;

namespace RT_MBA.DataModel;

/// <summary>
/// Defines the operations on a part in the MBA document.
/// </summary>
[Guid("0CC4D541-920A-4D2F-B02F-8FC9B8AC942D")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_PartDataModel : IMBA_CoreObjectDataModel {
    /// <summary>
    /// </summary>
    /// <returns> the kind of MBA object such as Document, Component, Pin, and so on. </returns>
    TMBAObjectKind GetObjectKind();

    /// <summary>
    /// </summary>
    /// <returns> the parent document for this part. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_DocumentDataModel GetDocument();

    /// <summary>
    /// </summary>
    /// <returns> the parameter collection for this part. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ParameterList GetParameters();

    /// <summary>
    /// </summary>
    /// <returns> the displayed ECO properties for this component. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ECOProperties GetECOProperties();

    /// <summary>
    /// </summary>
    /// <returns> the document path of this part. </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDocumentPath();

    /// <summary>
    /// </summary>
    /// <returns> the title of the part pursuant to the PCB design. </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTitle();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the document path for this part. Hence, the part
    /// defines a new document to read. </param>
    void SetDocumentPath([MarshalAs(UnmanagedType.BStr), In] string argValue);

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the document's title for this part. </param>
    void SetTitle([MarshalAs(UnmanagedType.BStr), In] string argValue);

    /// <summary>
    /// </summary>
    /// <returns> the part type such as PCB, MBA, or STEP into the PCB document. </returns>
    TMBAPartType GetPartType();

    /// <summary>
    /// </summary>
    /// <returns> the components of the part. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ArrayList GetComponents();

    /// <summary>
    /// </summary>
    /// <remarks> The unique part ID can be used to identify and reference the original
    /// step model that was used to instantiate this part in an MBA part list. </remarks>
    /// <returns> a Unique part ID. </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPartID();

    /// <summary>
    /// </summary>
    /// <returns> the document path for the parent document of this part. This is
    /// used, e.g., for FreeBodies which are instantiated from a different document than a
    /// parent PCB document. </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetParentDocumentPath();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the parent document path for this part, like when
    /// free bodies are added. </param>
    void SetParentDocumentPath([MarshalAs(UnmanagedType.BStr), In] string argValue);

    /// <summary>
    /// </summary>
    /// <returns> the source openproject filename for this part. </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSourceProjectFileName();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the source openproject filename for this part. i.e.,
    /// "CurrentProject.PrjPCB" </param>
    void SetSourceProjectFileName([MarshalAs(UnmanagedType.BStr), In] string argValue);

    //	PropList: PropRefGetIfc + PropRefSetIfc
    /// <summary>
    /// </summary>
    /// <param name="argindex"> 0 to 11, such that index 0 to 8 (consecutive sequence)
    /// return the rotational (3x3) matrix, from index 9 to 11 (consecutive) return the
    /// translation vector </param>
    /// <returns> the transform components for this part. Do not use this special
    /// getter and setter, it is used to add body to SE, using the same transform from PCB.
    /// Use IMBA_SceneObjectDataModel::GetTransform instead. </returns>
    double GetTransformComponent(int argIndex);

    //	PropList: PropRefGetIfc + PropRefSetIfc
    /// <summary>
    /// </summary>
    /// <param name="argindex"> argIndex 0 to 11, such that index 0 to 8 (consecutive
    /// sequence) return the rotational (3x3) matrix, from index 9 to 11 (consecutive)
    /// return the translation vector </param>
    /// <param name="argvalue"> set the transform component </param>
    void SetTransformComponent(int argIndex, double argValue);

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the part's unit of measurement. </returns>
    TMBAUnit GetUnit();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the source unique id for this part </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSourceUniqueID();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the x original board offset. </returns>
    int GetOriginalOffsetX();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the y original board offset. </returns>
    int GetOriginalOffsetY();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the x part origin </returns>
    int GetMcadOriginX();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the y part origin </returns>
    int GetMcadOriginY();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the top z coordinate of the board. </returns>
    double GetBoardZTop();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the bottom z coordinate of the board. </returns>
    double GetBoardZBottom();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the thickness of the board. </returns>
    int GetBoardThickness();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the maximum thickness of all the components on the board. </returns>
    int GetBoardComponentThickness();

    //	PropList: PropRefFunctionIfc
    /// <summary>
    /// </summary>
    /// <param name="argfullpath"> sets the absolute path for the exported step file. </param>
    void SaveStepToFile([MarshalAs(UnmanagedType.BStr), In] string argFullPath);

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> internal unique identification number. </returns>
    int GetInternalUID();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> is locked component. </returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsLocked();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> is visible component. </returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsVisible();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> is transparent component. </returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsTransparent();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the design file name used to instantiate the part. </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDesignFileName();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the designator for the pcb </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPcbDesignator();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> the board title from the board track object in the source PCB
    /// document. </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPcbTitle();

    //	PropList: PropRefGetIfc
    /// <summary>
    /// </summary>
    /// <returns> always returns empty on Part Command, so the part is not
    /// associated to another component, comment or net </returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetParentUniqueID();
}
