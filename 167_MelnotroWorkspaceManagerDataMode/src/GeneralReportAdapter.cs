/*
 * Forwards RT_Workspace.IGeneralReport calls to a GeneralReport. The report is built with start
 * and end calls for the report, its sections and its tables, with rows written in between and a
 * final write to a file. Rows arrive as '|'-separated strings and are split into arrays here.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_Workspace;
    using System;

    internal partial class GeneralReportAdapter : BaseAdapter, RT_Workspace.IGeneralReport
    {
        public GeneralReportAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private GeneralReport AdaptedObject => GetAdaptedObject<GeneralReport>();

        public System.IntPtr DM_ObjectAdress()
        {
            // The value is the adapted report's hash code wrapped in an IntPtr.
            return new IntPtr(AdaptedObject.GetHashCode());
        }

        public void EndReport()
        {
            AdaptedObject.EndReport();
        }

        public void EndSection()
        {
            AdaptedObject.EndSection();
        }

        public void EndTable()
        {
            AdaptedObject.EndTable();
        }

        public void StartReport()
        {
            AdaptedObject.StartReport();
        }

        public void StartSection(System.String argSectionName)
        {
            AdaptedObject.StartSection(argSectionName);
        }

        /// <summary>A table without column headings (its rows follow).</summary>
        public void StartTable(System.String argTitle)
        {
            // The option set passed is also empty.
            AdaptedObject.StartTable(argTitle, new string[0], new RT_Report.TTableOptions(new RT_Report.TTableOption[0]));
        }

        public void WriteRow(System.String argValues, System.String argHtmlStyles)
        {
            // Values and styles are split independently on '|', so their counts can differ:
            // "R1|10k" with "b|" gives ["R1","10k"] and ["b",""]. A null argument throws
            // NullReferenceException here.
            String[] Values = argValues.Split('|');
            String[] Styles = argHtmlStyles.Split('|');
            AdaptedObject.WriteRow(Values, Styles);
        }

        public System.String WriteToFile(System.String argFilename)
        {
            // No output transformation is applied, and whatever the report returns is passed back
            // as is.
            return AdaptedObject.WriteToFile(argFilename, (RT_Report.IReportOutputTransformation)null);
        }
    }
}
