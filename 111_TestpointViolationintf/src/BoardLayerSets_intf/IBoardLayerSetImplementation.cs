/*
 * Declares the COM-visible, IUnknown-based interface for a board layer set. It restates the five
 * IBaseImplementation members first so they occupy its leading vtable slots. Two InitAfterCreation
 * overloads take the owning manager, one on its own and one with a full set of starting values;
 * other methods compare and validate sets and export them to or import them from a parameter list.
 * Id, lock, current and view-from-bottom have get and set pairs, while name, layers and active
 * layer have only getters and change through SetName, SetLayers and SetActiveLayer.
 */
using Melnotro.Component.Api.WebSharing;
using Melnotro.Pcb.DataModel.Net.Common.Helpers;
using PCBDataModel.Interfaces.ClientMapper;
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Text.Json.Serialization;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.PCBDataModel;
using Melnotro.PCBDataModel.Aspects;
using Melnotro.PCBDataModel.Classes;
using Melnotro.PCBDataModel.FileFormats.Binary.IntegratedDataWriters;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.Model;
using PCBDataModel.Interfaces.SplitLines;
using Melnotro.PCBDataModel.Modules;
using Melnotro.PCBDataModel.Server;
using Melnotro.PCBDataModel.Utilites;
using static Melnotro.Pcb.Common.BaseGeometry;
using Melnotro.Pcb.Common.ParamTypes;
using Melnotro.Pcb.Common.ParamTypes.Exchange;
using Melnotro.Pcb.Common.ServerUtilities;
using Melnotro.Pcb.DataModel.Net.Common.Helpers.Marshalers;
using Melnotro.Dxp.Interfaces;
using Melnotro.Utilities;
using TMelnotroDomainMessageSourceData=PCBDataModel.Interfaces.TMelnotroDomainMessageSourceData;
using IBoardLayerSetImplementation=BoardLayerSets_intf.IBoardLayerSetImplementation;
using INotifyPropertyChangedRegistration_intf;
using IEnumerator = System.Collections.IEnumerator;

namespace BoardLayerSets_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("351361ec-6652-55fd-9a89-454f10c04d55")]
    public interface IBoardLayerSetImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Mirrors IBaseImplementation member for member and in order; any change here shifts every
        /// later vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The short overload takes only the owner. The long one also supplies the name, layer set,
        /// active layer and the locked and current flags in one call, with both flags crossing as
        /// single bytes.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IBoardLayerSetManagerImplementation argOwner);
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IBoardLayerSetManagerImplementation argOwner, [In, MarshalAs(UnmanagedType.BStr)] string argSetName, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers, [In] RT_PCB.TV7_LayerWrapper argActive, [In, MarshalAs(UnmanagedType.I1)] bool argLocked, [In, MarshalAs(UnmanagedType.I1)] bool argCurrent);
        /// <summary>
        /// The other set arrives as an interface pointer, and the equality result crosses as one
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetsEqual([In, MarshalAs(UnmanagedType.Interface)] IBoardLayerSetImplementation argLayerSet);
        /// <summary>
        /// Export and import both work on a parameter list that the caller passes in; neither
        /// returns a value, so data moves only through that list.
        /// </summary>
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Validate takes a candidate layer set as an argument, separate from the one returned by
        /// GetProperty_Layers, and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Validate([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argNewLayerSet);
        int GetProperty_Id();
        void SetProperty_Id([In] int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetProperty_Layers();
        RT_PCB.TV7_LayerWrapper GetProperty_ActiveLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsLocked();
        void SetProperty_IsLocked([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsCurrent();
        void SetProperty_IsCurrent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ViewFromBottom();
        void SetProperty_ViewFromBottom([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Within this interface the owner is read-only and is supplied only through the
        /// InitAfterCreation overloads.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardLayerSetManagerImplementation GetProperty_Owner();
        void SetName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        void SetLayers([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers);
        void SetActiveLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    }
}
