using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_Outputs;

// Host interfaces of output generators and the pages they make that the workspace's output
// configurations ask for (written from 167's calls).

/// <summary>An output generator that is initialised from .NET with a notification call-back object
/// (EDP.INotificationCallBackDotNet), the project, the predefined output set and the document.</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOutputGenerator2
{
    void InitializeDotNet([MarshalAs(UnmanagedType.IUnknown)] object argCallBack, [MarshalAs(UnmanagedType.Interface)] IProject argProject, [In][MarshalAs(UnmanagedType.BStr)] string argPredefinedOutput, [In][MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
}

/// <summary>An output generator that is told when its output run is over.</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOutputGeneratorWithFinalize
{
    void DoFinalize();
}

/// <summary>An output generator whose parameters have names (Name=Value pairs).</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOutputGeneratorWithNamedParameters
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetParameterName(int argIndex);
    void AddNamedParameter([In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);
}

/// <summary>The cancel checks a running generator calls back (the status dialog answers them).</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IGenerateCallbacksProvider
{
    void AllowCancel();
    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckCancel();
}

/// <summary>A generated page drawn on an enhanced metafile (IGeneratedPageMetafile2 hands its handle).</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IGeneratedPageMetafile
{
}

/// <summary>A generated page drawn on a GDI+ metafile.</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IGeneratedPageGdiPlusMetafileSafecall
{
    [return: MarshalAs(UnmanagedType.Interface)]
    DelphiObjects_Interfaces.IGdiPlusMetafile GPMetafile();
}
