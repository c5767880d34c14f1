using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary;

/// <summary>
/// One model of an integrated library: its GUID, name, description and the file it comes from.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILibraryModelData
{
   [return: MarshalAs(UnmanagedType.BStr)]
   String GUID();
   [return: MarshalAs(UnmanagedType.BStr)]
   String Name();
   [return: MarshalAs(UnmanagedType.BStr)]
   String Description();
   [return: MarshalAs(UnmanagedType.BStr)]
   String FilePath();
   [return: MarshalAs(UnmanagedType.BStr)]
   String Kind();
   [return: MarshalAs(UnmanagedType.BStr)]
   String DisplayFilePath();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean IsDefault();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean IsVFSFile();
   /// <summary>Where the model is looked for (a path, file name or base name, as LocationType says).</summary>
   [return: MarshalAs(UnmanagedType.BStr)]
   String Location();
   RT_Library.TLibIdentifierKind LocationType();
}
