/*
 * Exposes a COM-dispatch export/import interface whose only working operation writes the current
 * PCB board to a file. The description and import methods all throw NotSupportedException. Export
 * fetches the current board from PCBServer, casts it to the extended board interface, and passes
 * it the file name and format.
 */
using System;
using System.Runtime.InteropServices;
using RT_DotNetExpImpInterface;
using RT_DotNetPCBInterface;
using RT_PCB;

using static PCB.GlobalVars;

namespace Melnotro
{
    // Core class
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ExportImportInterface : IExportImportInterface
    {
        public string GetImporterDescription(string argPlatformID)
        {
            throw new NotSupportedException();
        }

        public string GetExporterDescription(string argPlatformID)
        {
            throw new NotSupportedException();
        }

        public void ExportFileFrom(string argPlatformID, string argFileName, string argFormat)
        {
            // 清空格式时用参数设置
            if (string.IsNullOrEmpty(argFormat))
            {
                // A null or empty format falls back to this default, so the export call never
                // receives an empty format string.
                argFormat = "3D Routing";
            }

            // 当前单板
            IPCB_Board board = PCBServer.GetCurrentPCBBoard();

            // 扩展接口
            IPCB_BoardEx board_ext = (object)board as IPCB_BoardEx;

            // 导出
            board_ext.ExportToFile(argFileName, argFormat);
        }

        public void ImportFileInto(string argPlatformID, string argFileName, string argFormat)
        {
            throw new NotSupportedException();
        }
    }
}
