/*
 * Declares a COM interface for a model cache tied to documents. Callers can read cached models for
 * a document, update the cache from a schematic implementation, snapshot selected models, prune
 * unused models, unload a document's cache, and test whether a location is a cache library.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;
using Rt_Schematic;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("D2947C35-50A0-41E3-B6D4-E5BC76917595"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimModelCache
   {
      /// <summary>
      /// The requested models arrive as a raw pointer plus an element count. The native caller must
      /// keep that buffer alive for the call and make the count match it. The result comes back by
      /// replacing the in/out BSTR.
      /// </summary>
      void GetCachedModels([In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [In, MarshalAs(UnmanagedType.SysInt)] IntPtr argRequestedModels, [In, MarshalAs(UnmanagedType.I4)] Int32 argRequestedModelsNum, [In, Out, MarshalAs(UnmanagedType.BStr)] ref String argResult);

      void GetCachedModel([In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [In, MarshalAs(UnmanagedType.BStr)] String argRequestedModel, [In, Out, MarshalAs(UnmanagedType.BStr)] ref String argResult);
      
      void UpdateCache([In, MarshalAs(UnmanagedType.Interface)] ISch_Implementation argImplementation);
      
      void UpdateCacheOnPlacement([In, MarshalAs(UnmanagedType.Interface)] ISch_Implementation argImplementation);
      
      /// <summary>
      /// One size argument describes both pointer lists, the model names and the source cache
      /// locations, so the two buffers must hold that many entries each.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ISimModelCacheSnapshot CreateSnapshot([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument, [In, MarshalAs(UnmanagedType.SysInt)] IntPtr argModelNameList, [In, MarshalAs(UnmanagedType.SysInt)] IntPtr argSourceCacheLocationList, [In, MarshalAs(UnmanagedType.I4)] Int32 argModelListSize);

      void RemoveUnusedModels([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument);

      void UnloadDocumentCache([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument);

      [return: MarshalAs(UnmanagedType.I1)] 
      Boolean IsCacheLibrary([In, MarshalAs(UnmanagedType.BStr)] String argLocation);
   }
}
