using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// COM interface for a design rule, exposed through IUnknown only, so clients depend on the
    /// exact member order. The members shared with IWSM_Room sit in the same sequence, and that
    /// sequence must be kept in both interfaces.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CB2853AD-85F2-48E5-9FC7-922C4EB9A5A1")]
    public interface IWSM_Rule : IRule, IDMObject
    {
        /// <summary>
        /// Retrieves the address of the DM_Object.
        /// </summary>
        /// <returns>The address of the DM_Object.</returns>
        IntPtr DM_ObjectAdress();

        /// <summary>
        /// Retrieves the parameter at the specified index.
        /// </summary>
        /// <param name="argIndex">The index of the parameter.</param>
        /// <returns>The parameter at the specified index.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        /// <summary>
        /// Returns the parameter count.
        /// </summary>
        /// <returns>The parameter count.</returns>
        int DM_ParameterCount();

        /// <summary>
        /// Determines whether the object is an inferred object.
        /// </summary>
        /// <returns>True if the object is an inferred object; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        /// <summary>
        /// Retrieves the X-coordinate of the location.
        /// </summary>
        /// <returns>The X-coordinate of the location.</returns>
        int DM_LocationX();

        /// <summary>
        /// Returns the Y coordinate of the location.
        /// </summary>
        /// <returns>The Y coordinate of the location.</returns>
        int DM_LocationY();

        /// <summary>
        /// Returns the value of the general field.
        /// </summary>
        /// <returns>The value of the general field.</returns>
        int DM_GeneralField();

        /// <summary>
        /// Returns the location of the object as a string.
        /// </summary>
        /// <returns>The location of the object as a string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();

        /// <summary>
        /// Retrieves the long descriptor string.
        /// </summary>
        /// <returns>The long descriptor string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();

        /// <summary>
        /// Retrieves the short descriptor string.
        /// </summary>
        /// <returns>The short descriptor string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();

        /// <summary>
        /// Retrieves the string representation of the object kind.
        /// </summary>
        /// <returns>The string representation of the object kind.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();

        /// <summary>
        /// Returns the string representation of the object kind for cross probing.
        /// </summary>
        /// <returns>The string representation of the object kind.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();

        /// <summary>
        /// Retrieves the primary cross-probe string.
        /// </summary>
        /// <returns>The primary cross-probe string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();

        /// <summary>
        /// Returns the secondary cross probe string.
        /// </summary>
        /// <returns>The secondary cross probe string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();

        /// <summary>
        /// Retrieves the full cross-probe string.
        /// </summary>
        /// <returns>The full cross-probe string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();

        /// <summary>
        /// Retrieves the image index.
        /// </summary>
        /// <returns>The image index.</returns>
        int DM_ImageIndex();

        /// <summary>
        /// Retrieves the owner document of the object.
        /// </summary>
        /// <returns>The owner document of the object.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();

        /// <summary>
        /// Returns the name of the owner document.
        /// </summary>
        /// <returns>The name of the owner document.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();

        /// <summary>
        /// Returns the full path of the owner document.
        /// </summary>
        /// <returns>The full path of the owner document.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();

        /// <summary>
        /// Retrieves the current sheet instance number.
        /// </summary>
        /// <returns>The current sheet instance number.</returns>
        int DM_CurrentSheetInstanceNumber();

        /// <summary>
        /// Determines whether the object is valid for navigation.
        /// </summary>
        /// <returns>True if the object is valid for navigation; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();

        /// <summary>
        /// Returns the index of the net in the flat context.
        /// </summary>
        /// <returns>The index of the net in the flat context.</returns>
        int DM_NetIndex_Flat();

        /// <summary>
        /// Retrieves the index of the net in the sheet.
        /// </summary>
        /// <returns>The index of the net in the sheet.</returns>
        int DM_NetIndex_Sheet();

        /// <summary>
        /// Returns the index of the net in the sub-net.
        /// </summary>
        /// <returns>The index of the net in the sub-net.</returns>
        int DM_NetIndex_SubNet();

        /// <summary>
        /// Logical and physical sheet indices are reported separately and need not match for the
        /// same object.
        /// </summary>
        int DM_SheetIndex_Logical();

        int DM_SheetIndex_Physical();

        /// <summary>
        /// Raw native handles with no ownership on this side. Do not keep them beyond the life of
        /// the rule object.
        /// </summary>
        IntPtr DM_PCBObjectHandle();

        IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// The VCS project is passed as an untyped COM interface; the getter and setter must stay
        /// paired.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)]
            object argValue);

        /// <summary>
        /// The I1 return marshals the bool as one byte, unlike the default four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)]
            string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)]
            IParameter argParameter);
        /// <summary>
        /// DM_ObjectKind is the typed counterpart of DM_ObjectKindString.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);

        /// <summary>
        /// Retrieves a parameter by its name.
        /// </summary>
        /// <param name="argParameterName">The name of the parameter to retrieve.</param>
        /// <returns>The parameter with the specified name.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);
        
        /// <summary>
        /// Adds a parameter base to the DM object.
        /// </summary>
        /// <param name="argName">The name of the parameter.</param>
        /// <param name="argValue">The value of the parameter.</param>
        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        /// <summary>
        /// Performs the base cross probe.
        /// </summary>
        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// The rectangles are returned by value, so TRect must keep the native field layout.
        /// </summary>
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        /// <summary>
        /// Check this before relying on the other values of a rule whose native object may have
        /// been destroyed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// DM_RuleKind is a plain int, so callers must interpret it themselves. Scope1 and Scope2
        /// are the two object-matching expressions, used by rules that relate two sets of objects.
        /// </summary>
        int DM_RuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Scope2Expression();
        /// <summary>
        /// Width and via sizes are integer values in the tool's internal units. Keep the spelling
        /// DM_PreferedWidth as it is, since it is part of the contract.
        /// </summary>
        int DM_MaxWidth();
        int DM_MinWidth();
        int DM_PreferedWidth();
        int DM_ViaHole();
        int DM_ViaWidth();
        int DM_MinViaHole();
        int DM_MaxViaHole();
        int DM_MinViaWidth();
        int DM_MaxViaWidth();
        int DM_ViaStyle();
        int DM_Topology();
        /// <summary>
        /// The priority number decides which rule wins when several rules match the same objects.
        /// </summary>
        int DM_Priority();
        /// <summary>
        /// DM_RoutingLayers is indexed by layer and returns that layer's routing value for this
        /// rule.
        /// </summary>
        int DM_RoutingLayers(int argIndexLayer);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Attributes();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Description();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_RuleName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Comment();
        /// <summary>
        /// DM_UniqueId identifies the rule independently of its name, which is held in DM_RuleName
        /// and can repeat or change.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsAdvanced();
        /// <summary>
        /// This getter and setter form a read-write property. Like the other bool members, the
        /// value is marshalled as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDefinedByLogicalDocument();
        void SetDefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);
    }
}
