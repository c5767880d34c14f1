using System.Runtime.InteropServices;
using RT_MBA.DataModel;

namespace RT_MBA
{
    /// <summary>
    /// A multi-board assembly document of the server: its data model, identity and file, the
    /// compilation lock and its measurement system.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA_ServerDocument : RT_ClientServerInterface.IServerDocument
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA_DocumentDataModel GetState_DataModel();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueID();

        void SetState_UniqueID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();

        void BeginCompilationLock();

        void EndCompilationLock();

        void ToggleMeasurementSystem();

        /// <summary>Adds a STEP model as a part of the assembly (placed or not).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_MBA.DataModel.IMBA_PartDataModel LoadStepModel([MarshalAs(UnmanagedType.BStr)] string argPath, [MarshalAs(UnmanagedType.I1)] bool argPlace);

        /// <summary>Adds a board (PCB document) as a part of the assembly.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_MBA.DataModel.IMBA_PartDataModel LoadPCBModel([MarshalAs(UnmanagedType.BStr)] string argPath);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DocumentID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasUniqueIDLoadedFromFile();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_MBA.ViewConfiguration.IMBA_ViewConfiguration GetState_ViewConfiguration();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_MBA.Notifications.IMBA_NotificationPublisher GetState_NotificationPublisher();
    }
}
