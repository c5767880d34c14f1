using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary;

/// <summary>
/// One component of a library file. Its models and parts are read only after Load; IsLoaded
/// tells whether that has happened.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILibraryComponentData
{
   [return: MarshalAs(UnmanagedType.BStr)]
   String GUID();
   [return: MarshalAs(UnmanagedType.BStr)]
   String Name();
   [return: MarshalAs(UnmanagedType.BStr)]
   String GetParametersAsString();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean IsLoaded();
   void Load();
   Int32 ModelCount();
   Int32 PartCount();
   [return: MarshalAs(UnmanagedType.Interface)]
   ILibraryModelData GetModel(Int32 argIndex);
   [return: MarshalAs(UnmanagedType.BStr)]
   String LibraryName();
   [return: MarshalAs(UnmanagedType.BStr)]
   String DatabaseTableName();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean CanEditSCHSymbol();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean CanEditPCBModels();
   void EditSCHSymbol();
   void EditPCBModel([In, MarshalAs(UnmanagedType.BStr)] String argModelGUID);
   /// <summary>The component's schematic symbol: its name and the library file it is taken from.</summary>
   [return: MarshalAs(UnmanagedType.BStr)]
   String SymbolName();
   [return: MarshalAs(UnmanagedType.BStr)]
   String SymbolPath();
   Int32 ParamCount();
   [return: MarshalAs(UnmanagedType.Interface)]
   ILibraryParameterData GetParameter(Int32 argIndex);
}
