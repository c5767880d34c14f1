using System;
using System.Runtime.InteropServices;



namespace RT_ProductFeatureInterfaces {
    /// <summary>
    /// Represents PCB API product features.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("34A37AAE-83F9-41B7-921C-7E4636B25F4F")]
    public interface IPCBFeatures {
        
        /// <summary>
        /// Native callers reach each member by slot position, so new members go at the end to keep
        /// existing slots valid.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        Boolean RigidFlexAdditionalLayers();
        
        /// <summary>
        /// Returns true if feature <code>Generate Gerber Composite</code> is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GerberCompositeDialog();

        /// <summary>
        /// Returns true if feature <code>Mirror</code> column exists in Gerber composite dialog
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GerberCompositeDialogMirrorColumn();

        /// <summary>
        /// Like every bool here, this is marshalled as I1, meaning one byte and not a 4-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SeparateSolderMaskExpansion();
        
        /// <summary>
        /// Returns true if feature <code>Polar Grid</code> is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PolarGrid();
        
        /// <summary>
        /// Returns true is feature <code>Grid Manager</code> is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GridManager();

        /// <summary>
        /// Returns true if feature <code>PCB 3D Movie Document (*.PCB3DMovie)</code> is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Pcb3dMovie();

        /// <summary>
        /// Returns true if feature <code>PadVia Templates</code> command in libraries
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PadViaTemplates();

        /// <summary>
        /// Returns true if feature <code>Polygon Auto Naming</code> is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PolygonAutoNaming();

        /// <summary>
        /// Returns true if feature <code>Pad/Pin Package Length</code> is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PadPinPkgLength();

        /// <summary>
        /// Returns true if feature <code>Pad Electrical Type</code> field is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PadElectricalType();

        /// <summary>
        /// Returns true if are available more layer types for <code>Pad</code> / <code>Via</code> / <code>Footprint</code> objects.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean MechanicalLayerTypes();

        /// <summary>
        /// Returns true if is available feature allowing visual and saved object transparency configuration
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ObjectsTransparencyConfig();

        /// <summary>
        /// Returns <code>PCBTextFeatures</code> object containing information about selected text features
        /// </summary>
        /// <returns>PCBTextFeatures. Text Features</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBTextFeatures GetTextFeatures();
        
        /// <summary>
        /// Returns true if is available feature allowing compensation of realized trace lengths in defied time period
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean TimeBasedLengthTuning();

        /// <summary>
        /// Returns true if is available feature allowing visualization of merged layers that nets using pad via object
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PadViaFullStack();

        /// <summary>
        /// Returns true if is available feature rule Keepout Restrictions
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean KeepoutRestrictions();

        /// <summary>
        /// Returns routing features.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBRoutingFeatures GetRoutingFeatures();

        /// <summary>
        /// Returns true if is available feature thermal connection via pad / via rule
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PadViaThermalConnection();

        /// <summary>
        /// Returns interface to get access to UI features.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_IPP_UIFeatures IPP_UIFeatures();

        /// <summary>
        /// Returns true if is available feature Rooms and <code>Rooms</code> Document Kind (.PCBRoomDoc) file.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Rooms();

        /// <summary>
        /// Returns Mechanical Layer Name based on internal n:n conversion
        /// </summary>
        /// <param name="argLayerNumber"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        String MechanicalLayerName(Int32 argLayerNumber);

        /// <summary>
        /// Returns true if is supported new shelving.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean UseShelving();

        /// <summary>
        /// Returns interface with boolean values for all possible Class kinds.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBClassMemberKinds ClassMemberKinds();

        /// <summary>
        /// Returns <code>True</code> if is available Waived Violations feature in Set up dialog (DRC options)
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean WaivedViolations();

        /// <summary>
        /// Appending after WaivedViolations preserves the slots of everything declared above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Coordinates();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SolderMaskExpansionFromHoleEdge();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Managed3DModels();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PolygonManager();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ExtendedHoleTypes();

        /// <summary>
        /// Enum return with no MarshalAs attribute, so it crosses COM as the enum's underlying
        /// integer type.
        /// </summary>
        RT_ProductFeatures.Types.THealthCheckMonitor_Mode HealthCheckMonitor();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ModernBoardStackGenerator();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ImprovedMergePanel();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CollaborativeEditingConnections();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean QRCodes();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ZAxisClearanceRule();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FootprintParameters();

        /// <summary>
        /// Plain Int32 result that needs no marshalling attribute.
        /// </summary>
        Int32 SimbeorVersion();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Pad_PasteMask_OutputForVariants();

        /// <summary>
        /// This is the last vtable slot, and any new member must be appended after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean UseOpenCascade790();
    }
}
