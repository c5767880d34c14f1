/*
 * Declares a struct that pairs a layer with two strings and an integer thickness, and the
 * COM-visible, IUnknown-based interface that returns it. The interface restates the five
 * IBaseImplementation members first so they occupy its leading vtable slots. After them come
 * initialisation from a board primitive, resets of cached data, checks of int values, and cached
 * hole-size and copper-weight getters.
 */
using Melnotro.Component.Api.WebSharing;
using Melnotro.Pcb.DataModel.Net.Common.Helpers;
using PCBDataModel.Interfaces.ClientMapper;
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Text.Json.Serialization;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using System.Runtime.InteropServices.CustomMarshalers;
using TCopperLayerWeight=BoardFabInfoDefs.TCopperLayerWeight;
using BoardFabInfo_intf;
using BoardFabInfoDefs;
using BaseImplementation_intf;
using IEnumerator = System.Collections.IEnumerator;

namespace BoardFabInfoDefs
{
    /// <summary>
    /// Returned by value from GetCopperWeightOuterMax and GetCopperWeightInnerMax; C# structs
    /// default to sequential layout, so reordering the fields changes what crosses the boundary.
    /// </summary>
    public struct TCopperLayerWeight
    {
        public string DoNotUse_Name;
        public RT_PCB.TV7_LayerWrapper Layer;
        public string DoNotUse_Weight;
        public int Thickness;
    }
}

namespace BoardFabInfo_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("37f71ae8-cfaa-5417-b87a-5d3f67099a56")]
    public interface IBoardFabInfoImplementation : BaseImplementation_intf.IBaseImplementation
    {
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoardPrim);
        void UpdateDataFromLSM();
        void ResetLSMData();
        void ResetDrillManagerParams();
        void InvalidateSpecialStringValue();
        void ValidateSpecialStringValue();
        /// <summary>
        /// IsValidMinCoordValue and IsValidNumberValue both take an int and answer with a one-byte
        /// bool rather than a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidMinCoordValue([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidNumberValue([In] int argValue);
        int GetCached_MinHoleSize();
        int GetCached_NumHoleSize();
        TCopperLayerWeight GetCopperWeightOuterMax();
        TCopperLayerWeight GetCopperWeightInnerMax();
        /// <summary>
        /// The board side goes in as an enum value, and the solder-mask text comes back as a BSTR
        /// that the native caller owns and frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSolderMask([In] RT_PCB.TBoardSide argSide);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FIsLSMDataValidDirect();
    }
}
