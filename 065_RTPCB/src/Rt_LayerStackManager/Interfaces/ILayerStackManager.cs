/*
 * Declares the COM contracts for reading, loading, saving and editing board layer stacks.
 * ILayerStackManager creates or opens an ILayerStackDocument and returns an ILayerStackProvider
 * for a given board. The document reads from a file, vault or board path, writes or serializes in
 * a TLayerStackDocumentFormat, and exposes an ILsmSdkStackup and an ILsmSdkDocumentEditor.
 * ILayerStackInfo reaches ILayerInfo and IDrillPairInfo objects by integer index. Every interface
 * is IUnknown-based, so callers bind by vtable position and members must keep their declared
 * order.
 */
using Basic;
using RT_ClientServerInterface;
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Read-only view of one layer; thickness comes back as an int, while dielectric constant and
    /// weight come back as BSTR strings rather than numbers.
    /// </summary>
    [ComVisible(true)]
    [Guid("A4569D73-884E-4CD8-AD97-187C7F250017")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_GUID();
        TV7_Layer GetState_Id();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Number();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        /// <summary>
        /// I1 marshals the bool as one byte instead of the default four-byte Win32 BOOL, and the
        /// native side must use the same width or the value is misread.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Material();
        int GetState_Thickness();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DielectricConstant();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CustomProperty(
    [MarshalAs(UnmanagedType.BStr)] string argPropertyName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TypeId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Weight();
    }

    [ComVisible(true)]
    [Guid("DA2C5BBC-DDDF-43AD-A859-24F79194F6C3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerStackInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        /// <summary>
        /// Each count pairs with an int-indexed getter (layers with GetLayerInfo, properties with
        /// GetLayerProperty); the valid range and whether it starts at zero are set by the
        /// implementation, not by this declaration.
        /// </summary>
        int GetLayersCount();
        int GetState_TotalThickness();

        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerInfo GetLayerInfo( [In] int argLayerNum);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerInLayerStack([In, MarshalAs(UnmanagedType.Interface)] ILayerInfo argLayerInfo);

        int GetLayerPropertiesCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLayerProperty(int argPropertyNum);
        /// <summary>
        /// Drill pairs are reached by index like layers, and each IDrillPairInfo names its span by
        /// start and stop TV7_Layer ids rather than by layer index.
        /// </summary>
        int GetDrillPairCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrillPairInfo GetDrillPairInfo(  [In] int argDrillNum);

    }
    [ComVisible(true)]
    [Guid("57B73DC2-43B4-4CD1-9A33-DE25DB1BEA13")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrillPairInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        TV7_Layer GetState_StartLayerId();
        TV7_Layer GetState_StopLayerId();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMicroVia();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsBackDrill();
    }

    [ComVisible(true)]
    [Guid("8763FCB2-1785-4278-BF92-DA8110B0410D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerStackDocument
    {
        /// <summary>
        /// LoadFromFile, SaveToFile and SerializeToString each take a TLayerStackDocumentFormat
        /// that selects the text form.
        /// </summary>
        void LoadFromFile(
            [In, MarshalAs(UnmanagedType.BStr)] string argPath,
            [In] TLayerStackDocumentFormat argFormat);

        void LoadFromVault([In] Guid argVaultGuid, [In] Guid argRevisionGuid);

        void LoadFromPcb(
            [In, MarshalAs(UnmanagedType.BStr)] string argBoardPath);

        void SaveToFile(
            [In, MarshalAs(UnmanagedType.BStr)] string argPath,
            [In] TLayerStackDocumentFormat argFormat);

        /// <summary>
        /// Saving to a vault takes four GUIDs (vault, folder, item, revision), while LoadFromVault
        /// takes only vault and revision.
        /// </summary>
        void SaveToVault(
            [In] Guid argVaultGuid,
            [In] Guid argFolderGuid,
            [In] Guid argItemGuid,
            [In] Guid argRevisionGuid);

         [return:MarshalAs(UnmanagedType.BStr)]
        string SerializeToString( [In] TLayerStackDocumentFormat argFormat);

        /// <summary>
        /// Returns the rendered picture as a Base64 BSTR of argWidth by argHeight; the three GUIDs
        /// select the profile, layer and stack to draw.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTransmissionLineImageBase64(
            [In] Guid argProfileGuid, [In] Guid argLayerGuid,
            [In] Guid argStackGuid, int argWidth, int argHeight);

        void ApplyToPcb(
            [In, MarshalAs(UnmanagedType.BStr)] string argBoardPath);

        void ShowDialog();
        void CloseDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkStackup GetState_Stackup();
        void ComputeImpedance();

        /// <summary>
        /// The returned editor hands out the stackup, layer stack, layer and via span editors
        /// declared in LsmSdk.cs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkDocumentEditor GetDocumentEditor();

    }

    [ComVisible(true)]
    [Guid("DF0A61C4-C01C-4FEF-A105-09C2A0F4C0C7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerStackFeatureInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_GUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsDefault();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHidden();
    }

    /// <summary>
    /// Unlike ILayerStackDocument.LoadFromPcb, which takes a board path string, OpenDocumentFromPcb
    /// takes an IPCB_Board interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("76BFADC9-C063-4198-8D33-6A799E978255")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerStackManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackDocument CreateDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackupDocumentPainterView CreateLayerStackPainterView();
        /// <summary>
        /// Getting and removing a provider are both keyed by the same IPCB_Board argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackProvider GetLayerStackProvider([In, MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void RemoveLayerStackProvider([In, MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackDocument OpenDocumentFromPcb( [In, MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
    }

    /// <summary>
    /// Links a layer stack document to its board and workspace by returning the IPCB_Board and the
    /// parent IServerDocument and by adding or removing the document.
    /// </summary>
    [ComVisible(true)]
    [Guid("7C4F514A-4F08-46DB-AFC6-5C8DFBA3395E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface ILayerStackServerDocumentHelper
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetBoard();
        void AddToDxpWorkspace();
        void RemoveDocumentFromWorkspace();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetParentPcbDocument();
    }
}
