/*
 * Packs the project, template and data file paths into a parameter list and sends the
 * ReportGenerator:RunReport command through the message router with no document view; the method
 * returns true whatever the command does.
 */
using System;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.Core
{
    public static class ReportUtils
    {
        public static bool RunReportPreviewForm(IntPtr parentWindowHandle, string projectFilePath, string templateFile, string dataFile)
        {
            DXP.ParameterList prms = new DXP.ParameterList();

            prms.AddParameter("ProjectFilePath", projectFilePath);
            prms.AddParameter("TemplateFilePath", templateFile);
            prms.AddParameter("DataFilePath", dataFile);

            DXP.Utils.MessageRouterSendCommandToModule("ReportGenerator:RunReport", prms.ToString(), (IServerDocumentView)null);

            return true;
        }
    }
}
