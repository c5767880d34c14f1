/*
 * Declares the COM interfaces through which the P-CAD importer is driven from unmanaged code.
 * These cover a status handler for progress text and percent ticks, ASCII file objects that load
 * data and run an import, parsed attribute and component nodes, and option objects for footprint
 * naming, hidden nets and ini persistence. LoadData and RunImport both receive the handler, and
 * RunImport also takes a log section, an output directory and a workspace project. Each interface
 * derives from IUnknown only, so its vtable is its declared methods in order, which is why derived
 * interfaces repeat their bases' members.
 */
using RT_Importer_PCAD;
using System.Runtime.InteropServices;

namespace RT_Importer_PCAD
{
    /// <summary>
    /// Offers three text slots with push and pop, plus a begin, increment and end progress sequence
    /// in which PercentBegin takes a total tick count and PercentInc a tick count.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3C1F3629-3C8D-4FC1-8BE8-51C66EFF41BF")]
    public interface IHandler_Status
    {
        /// <summary>
        /// BStr makes each string cross as a COM BSTR, so under standard COM rules the receiver of
        /// a returned string is the one that frees it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_StatusText1();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_StatusText2();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_StatusText3();
        void Set_StatusText1([MarshalAs(UnmanagedType.BStr)] string argValue);
        void Set_StatusText2([MarshalAs(UnmanagedType.BStr)] string argValue);
        void Set_StatusText3([MarshalAs(UnmanagedType.BStr)] string argValue);
        void PushStatusText();
        void PopStatusText();
        void PercentBegin(int argTotalTicks);
        void PercentInc(int argTicks);
        void PercentEnd();
    }

    /// <summary>
    /// Both LoadData and RunImport take an IHandler_Status, so progress is reported through an
    /// object the caller supplies; the three Get_*Example methods return IPCADImporter_PCBExample
    /// objects.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("86B86A38-3834-465C-98A2-6CE7FF1238D5")]
    public interface IPCADImporter_AsciiFile
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_FilePath();
        TAsciiFileType Get_FileType();
        int Get_GeneratedFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_GeneratedFileName(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_ImporterOption Get_ImporterOption();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_PatternNameExample();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_PatternAndGraphicsNameExample();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_FullNameExample();
        /// <summary>
        /// [In] marks these arguments as passed from caller to callee only, so nothing is copied
        /// back to the caller.
        /// </summary>
        void LoadData([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler);
        void RunImport([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler,
                       [In, MarshalAs(UnmanagedType.Interface)] IPCADImporter_LogSection argLogSection,
                       [In, MarshalAs(UnmanagedType.BStr)] string argOutputDirPath,
                       [In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_AsciiFile Replicate();
        /// <summary>
        /// Returns a native-sized raw pointer value rather than an interface, so COM marshaling
        /// does no reference counting on it.
        /// </summary>
        System.IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_TempFilePath();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("494032CE-9174-46D7-8916-6624337F6341")]
    public interface IPCADImporter_AsciiFileStructure : IPCADImporter_Object
    {
        /// <summary>
        /// new hides the inherited IPCADImporter_Object member; COM interop does not lay base
        /// interface methods into a derived interface's vtable, so redeclaring it here gives it the
        /// first slot, ahead of Get_Netlist.
        /// </summary>
        new System.IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_Netlist Get_Netlist();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00D896A7-B222-418B-814A-B445C976CDE9")]
    public interface IPCADImporter_Attr : IPCADImporter_FileNode, IPCADImporter_Object
    {
        /// <summary>
        /// Redeclared with new so it takes the first vtable slot of this interface, before the line
        /// number, name and text getters.
        /// </summary>
        new System.IntPtr I_ObjectAddress();
        int Get_LineNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_Text();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B97B82A3-579F-4890-86A6-453FCA585B98")]
    public interface IPCADImporter_CompInst : IPCADImporter_FileNode, IPCADImporter_Object
    {
        new System.IntPtr I_ObjectAddress();
        int Get_LineNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_Designator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_OriginalName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_CompValue();
        int Get_AttrCount();
        /// <summary>
        /// Attributes are reachable both by index, paired with Get_AttrCount, and by name through
        /// GetAttribute.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_Attr Get_Attr(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_Attr GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string argName);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FA5B83B9-700B-44A6-9341-4F4BE67EFAF1")]
    public interface IPCADImporter_DefaultOptions
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_ImporterOption Get_ImporterOption();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_ReportOption Get_ReportOption();
        /// <summary>
        /// Groups a default reset with ini import and export alongside the two option objects
        /// returned by the getters above.
        /// </summary>
        void SetState_Default();
        void ImportFromIni();
        void ExportToIni();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BAA8A2DC-4370-404A-B4C0-D93D548AABB1")]
    public interface IPCADImporter_ImporterOption
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_PCBNameHeader();
        /// <summary>
        /// The footprint name settings alternate text pieces and TPCADName selectors in the order
        /// header, name 1, body 1, name 2, body 2, name 3, footer, each with its own getter and
        /// setter.
        /// </summary>
        TPCADName Get_PCBPCADName1();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_PCBNameBody1();

        TPCADName Get_PCBPCADName2();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_PCBNameBody2();

        TPCADName Get_PCBPCADName3();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_PCBNameFooter();
        TOutputLibType Get_OutputLibType();

        void Set_PCBNameHeader([MarshalAs(UnmanagedType.BStr)] string argValue);
        void Set_PCBPCADName1(TPCADName argValue);
        void Set_PCBNameBody1([MarshalAs(UnmanagedType.BStr)] string argValue);
        void Set_PCBPCADName2(TPCADName argValue);
        void Set_PCBNameBody2([MarshalAs(UnmanagedType.BStr)] string argValue);
        void Set_PCBPCADName3(TPCADName argValue);
        void Set_PCBNameFooter([MarshalAs(UnmanagedType.BStr)] string argValue);
        void Set_OutputLibType(TOutputLibType argValue);
        /// <summary>
        /// Takes the component, pattern and pattern graphics names as three in-only BSTRs and
        /// returns the resulting footprint name as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPCBFootprintName([In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [In, MarshalAs(UnmanagedType.BStr)] string argPatternName, [In, MarshalAs(UnmanagedType.BStr)] string argPatternGraphics);
        /// <summary>
        /// Set comes before Get here, unlike the other pairs; since slot order is declaration
        /// order, swapping them would change the vtable the unmanaged side expects.
        /// </summary>
        void Set_RemoveHiddenNets([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_RemoveHiddenNets();
    }

    /// <summary>
    /// Repeats every IPCADImporter_AsciiFile member and then Get_LayerMap from
    /// IPCADImporter_LayerMapFile, in that order, so its vtable starts with the same slots as both
    /// bases before adding the SCH example getters and InvalidateLoadedData.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1716518D-4A39-4A36-9DDA-1D279EE75D68")]
    public interface IPCADImporter_LIAFile : IPCADImporter_LayerMapFile, IPCADImporter_AsciiFile
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_FilePath();
        TAsciiFileType Get_FileType();
        int Get_GeneratedFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_GeneratedFileName(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_ImporterOption Get_ImporterOption();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_PatternNameExample();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_PatternAndGraphicsNameExample();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_FullNameExample();
        /// <summary>
        /// Only LoadData and RunImport carry new, but every repeated member hides its base
        /// counterpart in the same way; the keyword itself does not change the slot order.
        /// </summary>
        new void LoadData([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler);
        new void RunImport([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler,
                           [In, MarshalAs(UnmanagedType.Interface)] IPCADImporter_LogSection argLogSection,
                           [In, MarshalAs(UnmanagedType.BStr)] string argOutputDirPath,
                           [In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_AsciiFile Replicate();
        System.IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_TempFilePath();
        /// <summary>
        /// Get_LayerMap stays directly after Get_TempFilePath, matching its place in
        /// IPCADImporter_LayerMapFile, so the first slots of this interface follow that interface's
        /// layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADLayerMap Get_LayerMap();
        /// <summary>
        /// These three getters return IPCADImporter_SCHExample, a different type from the PCB
        /// example getters declared above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_SCHExample Get_SinglePartExample();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_SCHExample Get_MultiPartExample();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_SCHExample Get_DuplicateExample();
        void InvalidateLoadedData();
    }

    /// <summary>
    /// Repeats the IPCADImporter_AsciiFile members in their original order and adds Get_LayerMap as
    /// the single slot after them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("16AF863B-AD3B-463f-8524-40EBA479E1B1")]
    public interface IPCADImporter_LayerMapFile : IPCADImporter_AsciiFile
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_FilePath();
        TAsciiFileType Get_FileType();
        int Get_GeneratedFileCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_GeneratedFileName(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_ImporterOption Get_ImporterOption();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_PatternNameExample();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_PatternAndGraphicsNameExample();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_PCBExample Get_FullNameExample();
        new void LoadData([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler);
        new void RunImport([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler,
                           [In, MarshalAs(UnmanagedType.Interface)] IPCADImporter_LogSection argLogSection,
                           [In, MarshalAs(UnmanagedType.BStr)] string argOutputDirPath,
                           [In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADImporter_AsciiFile Replicate();
        System.IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_TempFilePath();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCADLayerMap Get_LayerMap();
    }
}
