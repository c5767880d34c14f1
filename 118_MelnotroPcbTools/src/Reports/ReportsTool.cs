/*
 * Exposes report generation as static Tools_ methods, each of which forwards its arguments to the
 * Reports method of the same name and returns nothing. Most of them take a board and an output
 * file name. Some take extra options, a format string or a component library.
 */
using Microsoft.VisualBasic;
using System.Windows.Forms;
using Melnotro.Pcb.DataModel.Wrappers;


namespace Melnotro.Pcb.Tools.Reports
{
    public static class ReportsTool
    {
        /// <summary>
        /// The aIsCSV flag is passed through unchanged, so Reports decides how the file is shown.
        /// </summary>
        public static void Tools_DisplayReportFile(string aFileName, bool aIsCSV)
        {
            
           Reports.DisplayReportFile(aFileName,aIsCSV);
        }

         public static void Tools_ReportNetlistStatus(Board aBoard, string aFileName, RT_Report_intf.IReportOutputOptions aReportOutputOptions)
        {
           
           Reports.ReportNetlistStatus(aBoard,aFileName, aReportOutputOptions);
        }
        
        /// <summary>
        /// The parameter list comes first and the file name last here, unlike the other wrappers,
        /// and Reports receives them in that same order.
        /// </summary>
        public static void Tools_ReportSpecs(RT_ParameterList.IParameterList aParameters, Board aBoard, RT_Report_intf.IReportOutputOptions aBoardInfoReportOptions, string aFileName)
        {
            Reports.ReportSpecs(aParameters, aBoard, aBoardInfoReportOptions, aFileName);
        }
        
        public static void Tools_ReportPickNPlace(Board aBoard, string aFileName, string aFormat)
        {
           
        Reports.ReportPickNPlace(aBoard, aFileName, aFormat);   
        }
        
        public static void Tools_CreateReportForComponent(Board aBoard, string aFileName, PCBComponentLibrary aPCBComponentLibrary)
        {            
            Reports.CreateReportForComponent(aBoard, aFileName, aPCBComponentLibrary);
        }
        
        /// <summary>
        /// This wrapper takes the same arguments as Tools_CreateReportForComponent but calls the
        /// library report instead.
        /// </summary>
        public static void Tools_CreateReportForLibrary(Board aBoard, string aFileName, PCBComponentLibrary aPCBComponentLibrary)
        {
           Reports.CreateReportForLibrary(aBoard, aFileName, aPCBComponentLibrary);
        }
    }
}
