namespace RT_Importer_PCAD;

using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Basic;
using Signals;
using Common;
using SMS_Common;
using RT_Dialogs;
using RT_Graphics;
using RT_Workspace;
using RT_Importer;

using RT_SCH;
using RT_PCB;

/*--------------------- 
Interface Name:  TAsciiFileType
Comment:  This type describes the kind of contents of an Ascii file. The Ascii 
    files can be PCB, SCH, Netlist or LIA Lib file.
---------------------*/
public enum TAsciiFileType : byte
{
    /// <summary>
    /// The values cross the COM boundary as a single byte. Changing the numbers or the underlying
    /// type changes what native code receives.
    /// </summary>
    eAsciiFileType_SCH = 0,
    eAsciiFileType_PCB = 1,
    eAsciiFileType_NETLIST = 2,
    eAsciiFileType_LIA = 3,
}

/// <summary>
/// First and Last bound the enum for range checks and loops. A member added after
/// eAsciiFileType_LIA must also become Last, or it falls outside the range.
/// </summary>
public static class TAsciiFileTypeConsts
{
    public const TAsciiFileType First = TAsciiFileType.eAsciiFileType_SCH;
    public const TAsciiFileType Last = TAsciiFileType.eAsciiFileType_LIA;
}

/*--------------------- 
Interface Name:  TFileFormatType
Comment:  This type describes the binary type of the file. Initially PCB and SCH 
    files are binary files, which must be converted to Ascii before the 
    import process can begin.
---------------------*/
public enum TFileFormatType : byte
{
    /// <summary>
    /// Unknown is 0, so a zeroed or unset value reads as "format not determined" rather than as
    /// binary or ascii.
    /// </summary>
    eFileFormatUnknown = 0,
    eFileFormatBinary = 1,
    eFileFormatAscii = 2,
}

public static class TFileFormatTypeConsts
{
    public const TFileFormatType First = TFileFormatType.eFileFormatUnknown;
    public const TFileFormatType Last = TFileFormatType.eFileFormatAscii;
}

/*--------------------- 
Interface Name:  TLogTextType
Comment:  This types defines the possible kinds of messages that can be logged, 
    they can be errors, warnings or events. A new message is considered an 
    error when there is some kind of problem in the import process that cannot be 
    resolved automatically by the importer, warning messages are used when the 
    importer performs actions that impact the functionality of the imported file. 
    These messages give the user some indications on what to change, in case the 
    changes performed by the importer were not expected. Event messages in most 
    situations give some indication on something that did not go wrong, like a new 
    file being generated or the like.
---------------------*/
public enum TLogTextType : byte
{
    /// <summary>
    /// Order runs from most to least severe. Range checks through First and Last assume this
    /// numbering.
    /// </summary>
    eLogTextType_Error = 0,
    eLogTextType_Warning = 1,
    eLogTextType_Event = 2,
}

public static class TLogTextTypeConsts
{
    public const TLogTextType First = TLogTextType.eLogTextType_Error;
    public const TLogTextType Last = TLogTextType.eLogTextType_Event;
}

/*--------------------- 
Interface Name:  TOutputLibType
Comment:  Specifies output library type in import options dialog.
---------------------*/
public enum TOutputLibType : byte
{
    eOutputLibType_IntLib = 0,
    eOutputLibType_Access = 1,
    eOutputLibType_CSV = 2,
}

public static class TOutputLibTypeConsts
{
    public const TOutputLibType First = TOutputLibType.eOutputLibType_IntLib;
    public const TOutputLibType Last = TOutputLibType.eOutputLibType_CSV;
}

/*--------------------- 
Interface Name:  TPCADLayerType
Comment:  Specifies the board layer type.
---------------------*/
public enum TPCADLayerType : byte
{
    ePCADLayerType_Signal = 0,
    ePCADLayerType_Plane = 1,
    ePCADLayerType_NonSignal = 2,
    ePCADLayerType_Undefined = 3,
}

public static class TPCADLayerTypeConsts
{
    public const TPCADLayerType First = TPCADLayerType.ePCADLayerType_Signal;
    public const TPCADLayerType Last = TPCADLayerType.ePCADLayerType_Undefined;
}

/*--------------------- 
Interface Name:  TPCADName
---------------------*/
public enum TPCADName : byte
{
    /// <summary>
    /// None is 0 so that a default value selects no naming scheme.
    /// </summary>
    ePCADName_None = 0,
    ePCADName_Component = 1,
    ePCADName_Pattern = 2,
    ePCADName_PatternGraphics = 3,
}

public static class TPCADNameConsts
{
    public const TPCADName First = TPCADName.ePCADName_None;
    public const TPCADName Last = TPCADName.ePCADName_PatternGraphics;
}

/*-------------------
Interface Name:  IPCADImporter_Net
Comment:  This interface grants access to the data of a Net of a Netlist file .
---------------------*/
[Guid("84D0E3D7-33D3-4020-B0C4-766EA78955A1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_Net : IPCADImporter_FileNode, IPCADImporter_Object
{
    /// <summary>
    /// A COM interop interface does not inherit its base members' vtable slots. The base members
    /// are redeclared here, and their order must match the native layout exactly; inserting or
    /// reordering a line breaks every call below it.
    /// </summary>
    nint I_ObjectAddress();
    int Get_LineNumber();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_Name();
    /// <summary>
    /// Get_Node and Get_Attr take an index from 0 up to the matching count minus one.
    /// </summary>
    int Get_NodeCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_Node Get_Node(int argIndex);
    int Get_AttrCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_Attr Get_Attr(int argIndex);
}

/*-------------------
Interface Name:  IPCADImporter_NetClass
Comment:  This interface grants access to the data of a NetClass of a Netlist 
    file.
---------------------*/
[Guid("AC70B828-997E-48BC-ABC3-FDB2AFCF8248")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_NetClass : IPCADImporter_FileNode, IPCADImporter_Object
{
    nint I_ObjectAddress();
    int Get_LineNumber();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_Name();
    /// <summary>
    /// Get_NetName takes an index from 0 to Get_NetNameCount() - 1. Nets are referred to by name
    /// here, not by IPCADImporter_Net objects.
    /// </summary>
    int Get_NetNameCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_NetName(int argIndex);
}

/*-------------------
Interface Name:  IPCADImporter_NetlistFile
Comment:  This interface grants access to the data of a Netlist (.net) file.
---------------------*/
[Guid("E6248F3B-3C8B-4788-BA05-693028EF5C6B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_NetlistFile : IPCADImporter_AsciiFile
{
    /// <summary>
    /// These members repeat the IPCADImporter_AsciiFile layout slot for slot. Keep the same order
    /// in the SCH and PCB file interfaces, because all three are handed out through the base type.
    /// </summary>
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
    void LoadData([In,MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler);
    /// <summary>
    /// argOutputDirPath is where generated files are written; Get_GeneratedFileName then lists them
    /// by index from 0 to Get_GeneratedFileCount() - 1.
    /// </summary>
    void RunImport([In,MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler, [In,MarshalAs(UnmanagedType.Interface)] IPCADImporter_LogSection argLogSection, [In,MarshalAs(UnmanagedType.BStr)] string argOutputDirPath, [In,MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
    /// <summary>
    /// Returns a separate file object through the base type. Release it through DestroyAsciiFile
    /// like any constructed file.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_AsciiFile Replicate();
    nint I_ObjectAddress();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_TempFilePath();
}

/*-------------------
Interface Name:  IPCADImporter_Node
Comment:  This interface grants access to the data of a Node of a Net in a 
    Netlist (.net) file.
---------------------*/
[Guid("84D0E3D7-33D3-4020-B0C4-766EA78955A1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_Node : IPCADImporter_FileNode, IPCADImporter_Object
{
    nint I_ObjectAddress();
    int Get_LineNumber();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_CompDesignator();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_PinDesignator();
}

/*-------------------
Interface Name:  IPCADImporter_PCBExample
Comment:  This interface holds all valid combinations of original PCAD, and new 
    Pattern and PatternGraphics names.
---------------------*/
[Guid("F89E3EC7-2C4A-4EFA-9FE4-86B4D6CD8371")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_PCBExample
{
    /// <summary>
    /// The three names form one example: the original PCAD name and the names it becomes under the
    /// chosen naming scheme.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_OriginalName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_PatternName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_PatternGraphicsName();
}

/*-------------------
Interface Name:  IPCADImporter_PCBFile
Comment:  This interface grants access to the data of a PCB (.pcb) file.
---------------------*/
[Guid("143D441C-8C9E-4C90-8EC2-77D916617D50")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_PCBFile : IPCADImporter_LayerMapFile, IPCADImporter_AsciiFile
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
    void LoadData([In,MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler);
    void RunImport([In,MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler, [In,MarshalAs(UnmanagedType.Interface)] IPCADImporter_LogSection argLogSection, [In,MarshalAs(UnmanagedType.BStr)] string argOutputDirPath, [In,MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_AsciiFile Replicate();
    nint I_ObjectAddress();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_TempFilePath();
    /// <summary>
    /// This sits after the shared IPCADImporter_AsciiFile members, so the common slots keep the
    /// same positions as in the SCH and Netlist file interfaces.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADLayerMap Get_LayerMap();
}

/*-------------------
Interface Name:  IPCADImporter_ReportOption
---------------------*/
[Guid("EFE6BE64-76F3-40B8-9115-3D281E02FA48")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_ReportOption
{
    /// <summary>
    /// Each bool is marshalled as one byte (I1), not the default four-byte Win32 BOOL. The native
    /// side must use the same size, or the value and the stack are misread.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_LogAllErrors();
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_LogAllWarnings();
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_LogAllEvents();
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_LogChangedNames();
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_LogSkippedTokens();
    void Set_LogAllErrors([MarshalAs(UnmanagedType.I1)] bool argValue);
    void Set_LogAllWarnings([MarshalAs(UnmanagedType.I1)] bool argValue);
    void Set_LogAllEvents([MarshalAs(UnmanagedType.I1)] bool argValue);
    void Set_LogChangedNames([MarshalAs(UnmanagedType.I1)] bool argValue);
    void Set_LogSkippedTokens([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Resets every Log flag above in one call, rather than through the individual setters.
    /// </summary>
    void SetState_Default();
}

/*-------------------
Interface Name:  IPCADImporter_SCHExample
Comment:  This interface holds all valid combination of original PCAD, and new 
    Symbol names.
---------------------*/
[Guid("2ED791BC-6D45-4C52-BAEE-0ED1668001F7")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_SCHExample
{
    /// <summary>
    /// Unlike the PCB example, this one is writable, so callers can fill in a schematic naming
    /// example themselves.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_OriginalName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_SymbolName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_LibReference();
    void Set_OriginalName([MarshalAs(UnmanagedType.BStr)] string argValue);
    void Set_SymbolName([MarshalAs(UnmanagedType.BStr)] string argValue);
    void Set_LibReference([MarshalAs(UnmanagedType.BStr)] string argValue);
}

/*-------------------
Interface Name:  IPCADImporter_SCHFile
Comment:  This interface grants access to the data of a SCH (.sch) file.
---------------------*/
[Guid("DA5CBD1E-254D-4677-8881-CE414B053F99")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_SCHFile : IPCADImporter_AsciiFile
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
    void LoadData([In,MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler);
    void RunImport([In,MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler, [In,MarshalAs(UnmanagedType.Interface)] IPCADImporter_LogSection argLogSection, [In,MarshalAs(UnmanagedType.BStr)] string argOutputDirPath, [In,MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_AsciiFile Replicate();
    nint I_ObjectAddress();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_TempFilePath();
}

/*-------------------
Interface Name:  IPCADImporter_ServerInterface
Comment:  This interface grants access to the features of the PCAD-Importer 
    server.
---------------------*/
[Guid("5FED6F79-CF21-488A-A42E-FABA505F70D9")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_ServerInterface
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_DefaultOptions Get_DefaultOptions();
    [return: MarshalAs(UnmanagedType.Interface)]
    IHandler_Status Get_DXPStatusBarHandler();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_LogReport CreateLogReport([In,MarshalAs(UnmanagedType.BStr)] string argProjName);
    /// <summary>
    /// The reference is passed by ref so the server can change the caller's variable. Do not use
    /// the report after this call.
    /// </summary>
    void DestroyLogReport([MarshalAs(UnmanagedType.Interface)] ref IPCADImporter_LogReport argLogReport);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_AsciiFileStructure BuildFileStructure([In,MarshalAs(UnmanagedType.BStr)] string argFilePath);
    /// <summary>
    /// Check this before ConstructAsciiFile to avoid constructing a file object from a path that is
    /// not an ascii design file.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]  
    bool IsValidAsciiFile([In,MarshalAs(UnmanagedType.BStr)] string argFilePath);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_AsciiFile ConstructAsciiFile([In,MarshalAs(UnmanagedType.BStr)] string argFilePath);
    /// <summary>
    /// Same by-ref contract as DestroyLogReport. Only destroy files obtained from
    /// ConstructAsciiFile.
    /// </summary>
    void DestroyAsciiFile([MarshalAs(UnmanagedType.Interface)] ref IPCADImporter_AsciiFile argAsciiFile);
    /// <summary>
    /// This placeholder keeps its vtable slot. COM calls on an IUnknown-based interface go by slot
    /// position, not name, so removing or moving it shifts every later method onto the wrong native
    /// entry.
    /// </summary>
    void DoNotUse_ObjectSupports_8();
    void DestroyObject([MarshalAs(UnmanagedType.Interface)] ref IPCADImporter_Object argObject);
    /// <summary>
    /// The result comes back through the two ref arguments; the bool reports whether they were
    /// filled in. Initialise both before the call, since their values on a false return are not
    /// defined here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]  
    bool GetPcadFileInfo([MarshalAs(UnmanagedType.BStr)] string argInput, ref TAsciiFileType argImporterType, ref TFileFormatType argFormatType);
    /// <summary>
    /// Binary PCB and SCH files must go through this call and be written out as ascii before
    /// ConstructAsciiFile can read them. argOutput is the path of the ascii file that is produced.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]  
    bool TranslatePcadBinaryFileToAscii([MarshalAs(UnmanagedType.BStr)] string argInput, [MarshalAs(UnmanagedType.BStr)] string argOutput);
}

/// <summary>
/// Maps one PCAD layer onto a board layer. It carries both the V6 and V7 layer enumerations, so a
/// mapping stays usable with either layer set.
/// </summary>
[Guid("C1A2018F-8E9C-4E5C-9A7D-EC1BCA60EEFC")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADLayerMapping : RT_Importer.ILayerMapping
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_LayerName();
    void Set_LayerName([MarshalAs(UnmanagedType.BStr)] string argValue);

    RT_PCB.TV6_Layer Get_MappedPCBLayer();
    void Set_MappedPCBLayer(RT_PCB.TV6_Layer argValue);

    Basic.TV7_Layer Get_MappedPCBLayer_V7();
    void Set_MappedPCBLayer_V7(Basic.TV7_Layer argValue);
    
    /// <summary>
    /// Copies this mapping's values into another ILayerMapping instance, which lets a mapping be
    /// filled from the shared base type.
    /// </summary>
    void CopyTo([In,MarshalAs(UnmanagedType.Interface)] ILayerMapping argLayerMapping);

    TPCADLayerType Get_LayerType();
    void Set_LayerType(TPCADLayerType argValue);

    /// <summary>
    /// Note the setter is spelled Set_layerNum. Native callers bind by slot, so the spelling does
    /// not matter to them, but managed callers must use it as written.
    /// </summary>
    int Get_LayerNum();
    void Set_layerNum(int argValue);
}
