#pragma warning disable 1591

using rt_basic;
using Rt_EDMS;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The IHarnessConfiguration interface exposes the properties and methods of a "Configuration" that you have set up in your workspace. Note that most of the functions within this interface are common to all workspace documents and are described in full in the IDocument documentation.
    /// </summary>
    [ComVisible(true)]
    [Guid("8ADA45AF-3B59-467D-B4CD-B4B758C446E7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessConfiguration : IProjectReleaserConfiguration, IBaseConfiguration, IDMObject
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        IntPtr DM_ObjectAdress();
        /// <summary>
        /// For internal use only.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        /// <summary>
        /// For internal use only.
        /// </summary>
        int DM_ParameterCount();
        /// <summary>
        /// For internal use only.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        /// <summary>
        /// The X-axis coordinate that indicates where the object is placed in the document. As for all locations in documents this is for internal information only, the object and its parameters may not be drawn at exactly the same position in the workspace view.
        /// </summary>
        int DM_LocationX();
        /// <summary>
        /// The Y-axis coordinate that indicates where the object is placed in the document. As for all locations in documents this is for internal information only, the object and its parameters may not be drawn at exactly the same position in the workspace view.
        /// </summary>
        int DM_LocationY();
        /// <summary>
        /// For internal use only.
        /// </summary>
        int DM_GeneralField();
        /// <summary>
        /// For internal use only.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_LocationString();
        /// <summary>
        /// The "Long Descriptor" the workspace object, which is printed to the right side of the view made by the workspace configuration (see DM_ShortDescriptorString).
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_LongDescriptorString();
        /// <summary>
        /// This is a "Short Descriptor" for the workspace object, which is printed at the far left of the view made by the workspace configuration (see DM_LongDescriptorString).
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();
        /// <summary>
        /// The kind of the object such as "Basic Library", "AD Component". The kind is also used to determine the entries in the "Cross-Probe To:" menu and the "Properties" menu item of the "Workspace" popup menu.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_ObjectKindString();
        /// <summary>
        /// This is used to identify the target domain for a cross-probing action. This action uses the DM_FullCrossProbeString, DM_PrimaryCrossProbeString and DM_SecondaryCrossProbeString methods to identify the user-focused domain object(s).  The DM_FullCrossProbeString method identifies the user-focused domain instance in context within the source document.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();
        /// <summary>
        /// This is used to identify the target domain for a cross-probing action. This action uses the DM_FullCrossProbeString, DM_PrimaryCrossProbeString and DM_SecondaryCrossProbeString methods to identify the user-focused domain object(s).  The DM_PrimaryCrossProbeString method identifies the fully qualified DM_Name() domain element.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();
        /// <summary>
        /// This is used to identify the target domain for a cross-probing action. This action uses the DM_FullCrossProbeString, DM_PrimaryCrossProbeString and DM_SecondaryCrossProbeString methods to identify the user-focused domain object(s).  DM_SecondaryCrossProbeString identifies a secondary domain element, e.g. the DM_Name() of the owning object.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();
        /// <summary>
        /// This is used to identify the target domain for a cross-probing action. This action uses the DM_FullCrossProbeString, DM_PrimaryCrossProbeString and DM_SecondaryCrossProbeString methods to identify the user-focused domain object(s).  DM_FullCrossProbeString may be used to identify a user-focused instance within in design instance-specific domain, e.g. SCH.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();
        /// <summary>
        /// An integer indicating which graphic image has been assigned to the object and is used to place the appropriate image next to the object in the design workspace.
        /// </summary>
        int DM_ImageIndex();
        /// <summary>
        /// The document in which the workspace object is defined.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        /// <summary>
        /// The name of the document in which the object is defined. This information is used if the document is unavailable and therefore no handle can be obtained using the DM_OwnerDocument method.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        /// <summary>
        /// The full path to the document which owns the workspace object.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        /// <summary>
        /// Returns the number of the current sheet instance. If the parameter is not local to a sheet, the returned index is zero. This index is not persistent between bind and unbind since a sheet can be referenced more than once by the parameter owner.
        /// </summary>
        int DM_CurrentSheetInstanceNumber();
        /// <summary>
        /// Returns true if the object is valid for navigation; for example, not removed or edited in such a way that it has become invalid.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        /// <summary>
        /// Returns the unique internal index of the net that belongs to the signal.
        /// </summary>
        int DM_NetIndex_Flat();
        /// <summary>
        /// For internal use only.
        /// </summary>
        int DM_NetIndex_Sheet();
        /// <summary>
        /// For internal use only.
        /// </summary>
        int DM_NetIndex_SubNet();
        /// <summary>
        /// For internal use only.
        /// </summary>
        int DM_SheetIndex_Logical();
        /// <summary>
        /// For internal use only.
        /// </summary>
        int DM_SheetIndex_Physical();
        /// <summary>
        /// For internal use only.
        /// </summary>
        IntPtr DM_PCBObjectHandle();
        /// <summary>
        /// For internal use only.
        /// </summary>
        IntPtr DM_SCHObjectHandle();
        /// <summary>
        /// For internal use only.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_PcbHandle();
        /// <summary>
        /// For internal use only.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_SchHandle();
        /// <summary>
        /// For internal use only.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// For internal use only.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        /// <summary>
        /// For internal use only.
        /// </summary>
        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// Returns true if the given string is an expression.
        /// </summary>
        /// <param name="argFormula">A string value.</param>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        /// <summary>
        /// Returns the value of a given parameter.
        /// </summary>
        /// <param name="argParameter">The parameter whose value should be returned.</param>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        /// <summary>
        /// Returns the object kind of the document instance.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();

        /// <summary>
        /// Clear the list that keeps track of parameter changes.
        /// </summary>
        void DM_ParameterChangesClear();

        /// <summary>
        /// Gets the string value of a parameter.
        /// </summary>
        /// <param name="argParameterName">The part of the configuration object for which you want to return the parameter's value.</param>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        /// <summary>
        /// Gets a parameter by its name.
        /// </summary>
        /// <param name="argParameterName">The name of the parameter to return, for example 'Power'</param>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        /// <summary>
        /// Add a new parameter without an undo entry
        /// </summary>
        /// <param name="argName">The parameter name.</param>
        /// <param name="argValue">The parameter value.</param>
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// For internal use only.
        /// </summary>
        void DM_DoCrossProbeBase();
        /// <summary>
        /// Tests whether the object is a workspace domain object.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        /// <summary>
        /// Test if workspace object comes from a harness document
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        /// <summary>
        /// Used to poll a workspace object for its bounding rectangle in design space.
        /// </summary>
        TRect DM_BoundingRectangle();
        /// <summary>
        /// Used to poll a workspace object for its bounding rectangle in design space, inclusive of parameter image and text.
        /// </summary>
        TRect DM_BoundingRectangle_Full();
        /// <summary>
        /// Used to poll a workspace object for its bounding rectangle in design space, inclusive only of an assigned Designator, if present.
        /// </summary>
        TRect DM_BoundingRectangle_Designator();

        /// <summary>
        /// Check if object has been destroyed
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        /// <summary>
        /// Check if object belongs to Melnotro Managed Design Reuse Block
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// Used to obtain the physical name of a configuration object. In Multi-Board Assemblies (MBA), each project is defined by a harness or project configuration. As such, this method can be used to obtain the name of the MBA project.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_Name();
        /// <summary>
        /// Used to set the name of a configuration.
        /// </summary>
        void DM_SetName([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Gets the current released revision of the released Configuration.  To find out the files that exist in the current managed revision, use DM_GetSharedModels.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IULB_ItemRevision DM_CurrentRevision();

        /// <summary>
        /// Gets the Release Configuration Item.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IULB_Item DM_ReleaseItem();

        /// <summary>
        /// Used to obtain the type of the Configuration, can be "Basic", "PCB Layout" or "Harness".
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_GetConfigurationType();
        /// <summary>
        /// Used to obtain the types of the all supported content in the configuration
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_SupportedContentTypes();

        /// <summary>
        /// Get the specified local release target
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_GetLocalReleaseTarget();

        /// <summary>
        /// Set the local Release Target
        /// </summary>
        void DM_SetLocalReleaseTarget([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Set Configuration Type
        /// </summary>
        void DM_SetConfigurationType([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Gets object's default content type GUID
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_DefaultContentTypeGUID();
    }
}
