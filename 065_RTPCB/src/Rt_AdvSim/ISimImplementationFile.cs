/*
 * Declares two COM interfaces that both extend IImplementationFile with string properties, a
 * parameter collection and saving to a file. Strings cross as BSTRs and booleans as one-byte I1
 * values. ISimImplementationFile also carries kind, sub-kind, SPICE prefix, netlist and
 * excluded-parts strings, plus a Replicate method. ISimImplementationFile2 drops those and adds an
 * encoded save. Each interface is IUnknown-based with a fixed GUID, so native code binds by
 * identity and slot order; renaming members is harmless, but reordering or inserting them breaks
 * existing callers.
 */
using System;
using System.Runtime.InteropServices;
using RT_IntegratedLibrary;
using Rt_MelnotroLibrary;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("38B7C629-6389-43F5-BF31-DDEF12B10EED"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimImplementationFile : RT_IntegratedLibrary.IImplementationFile
   {
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetDescription();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetModelName();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetModelType();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetModelFilename();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetReleaseVaultGUID();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetReleaseItemGUID();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetItemRevisionGUID();

      /// <summary>
      /// The parameter collection is exposed as a count plus separate indexed getters, so reading a
      /// name and its value takes two calls with the same Int32 index.
      /// </summary>
      Int32 GetParameterCount();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetParameterName(Int32 argIndex);
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetParameterValue(Int32 argIndex);

      void SetDescription( [In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetModelName([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetModelType([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetModelFilename([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetReleaseVaultGUID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetReleaseItemGUID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] String argValue);

      /// <summary>
      /// Lookups by name are a second route into the parameters: GetParameterByName hands back the
      /// IItemParameter interface, while GetParameterValueByName returns only its string value.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      IItemParameter GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] String argName);
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetParameterValueByName([In, MarshalAs(UnmanagedType.BStr)] String argName);
      /// <summary>
      /// The setters and delete methods return nothing, so with default interop signatures a
      /// failure can reach the caller only as a failing HRESULT, which .NET surfaces as an
      /// exception.
      /// </summary>
      void SetParameterValueByName([In, MarshalAs(UnmanagedType.BStr)] String argName, [In, MarshalAs(UnmanagedType.BStr)] String argValue);
      
      /// <summary>
      /// ClearParameters empties the whole collection in one call; DeleteParameter and
      /// DeleteParameterByName remove a single entry, by index or by name.
      /// </summary>
      void ClearParameters();
      void DeleteParameter(Int32 argIndex);
      void DeleteParameterByName([In, MarshalAs(UnmanagedType.BStr)] String argName);

      /// <summary>
      /// Unlike the void setters, saving reports its outcome as a one-byte boolean result.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean SaveToFile([In, MarshalAs(UnmanagedType.BStr)] String argFileName);

      // new functions used to support sim implementation in type of model
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetKind();
      /// <summary>
      /// Like the earlier properties, these values are plain BSTR strings paired with setters
      /// further down; the interface fixes no structure inside them, such as the netlist text.
      /// </summary>
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetSubKind();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetSpicePrefix();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetNetlist();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetExcludedParts();

      void SetKind([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetSubKind([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetSpicePrefix([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetNetlist([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetExcludedParts([In, MarshalAs(UnmanagedType.BStr)] String argValue);

      /// <summary>
      /// Replicate returns an object through this same interface type, so the result exposes every
      /// member declared above.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ISimImplementationFile Replicate();
   }

   /// <summary>
   /// This interface has its own GUID, so COM callers obtain it separately through QueryInterface.
   /// It repeats the first interface's members through SaveToFile in the same order and omits the
   /// kind, SPICE prefix, netlist, excluded-parts and Replicate members.
   /// </summary>
   [ComVisible(true), Guid("0910C12F-12BA-4011-B5E1-87032E9B598B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimImplementationFile2 : RT_IntegratedLibrary.IImplementationFile
   {
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetDescription();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetModelName();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetModelType();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetModelFilename();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetReleaseVaultGUID();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetReleaseItemGUID();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetItemRevisionGUID();

      Int32 GetParameterCount();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetParameterName(Int32 argIndex);
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetParameterValue(Int32 argIndex);

      void SetDescription([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetModelName([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetModelType([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetModelFilename([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetReleaseVaultGUID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetReleaseItemGUID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] String argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      IItemParameter GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] String argName);
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetParameterValueByName([In, MarshalAs(UnmanagedType.BStr)] String argName);
      void SetParameterValueByName([In, MarshalAs(UnmanagedType.BStr)] String argName, [In, MarshalAs(UnmanagedType.BStr)] String argValue);

      void ClearParameters();
      void DeleteParameter(Int32 argIndex);
      void DeleteParameterByName([In, MarshalAs(UnmanagedType.BStr)] String argName);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean SaveToFile([In, MarshalAs(UnmanagedType.BStr)] String argFileName);
      /// <summary>
      /// The encoding is passed by name as a BSTR rather than as a code page number; success comes
      /// back as a one-byte boolean.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean SaveToFileEncoded([In, MarshalAs(UnmanagedType.BStr)] String argFileName, [In, MarshalAs(UnmanagedType.BStr)] String argEncodingName);
    }
}
