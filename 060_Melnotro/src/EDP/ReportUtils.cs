/*
 * Starts a report run by sending the ReportGenerator:RunReport command with the project, template
 * and data file paths packed into one parameter string, with no document view.
 */
using System;

using DXP;

using RT_ClientServerInterface;

namespace EDP
{

    public static class ReportUtils
    {

        /// <summary>
        /// Returns true whether or not the command succeeds, since the send's outcome isn't
        /// checked.
        /// </summary>
        public static bool RunReportPreviewForm(IntPtr parentWindowHandle,
                                                string projectFilePath,
                                                string templateFile,
                                                string dataFile)
        {
            ParameterList globalParams = new ParameterList();
            globalParams.AddParameter("ProjectFilePath", projectFilePath);
            globalParams.AddParameter("TemplateFilePath", templateFile);
            globalParams.AddParameter("DataFilePath", dataFile);

            DXP.Utils.MessageRouterSendCommandToModule("ReportGenerator:RunReport", globalParams.ToString(), (IServerDocumentView)null);

            return true;
        }

    }
    
}
