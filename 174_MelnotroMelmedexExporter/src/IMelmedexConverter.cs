using System.Runtime.InteropServices;

using RT_PCB;

namespace Melnotro.Melmedex.Exporter
{
    /// <summary>
    /// The Melmedex converter COM interface
    /// </summary>
    [Guid("05952225-FEC1-4658-836A-9B9DBD3F116D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelmedexConverter
    {
        /// <summary>
        /// Save board source to EDB
        /// </summary>
        /// <param name="serverInterface">Server interface instance</param>
        /// <param name="sourceBoard">Source board instance</param>
        /// <param name="exportOptions">Export options</param>
        void SavePCBToEDB(IPCB_ServerInterface serverInterface, IPCB_Board sourceBoard, IMelmedexExportOptions exportOptions);

        /// <summary>
        /// Open EDB data onto the PCB
        /// </summary>
        /// <param name="serverInterface">Server interface instance</param>
        /// <param name="destBoard">Destination board instance</param>
        /// <param name="importOptions">Import options</param>
        void SaveEDBToPCB(IPCB_ServerInterface serverInterface, IPCB_Board destBoard, IMelmedexImportOptions importOptions);
    }
}
