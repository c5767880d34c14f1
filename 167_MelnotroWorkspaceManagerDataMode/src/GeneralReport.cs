/*
 * Report that writes table rows through the base class's row, cell and text calls, and supplies
 * its own adapter to the base.
 */
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    class GeneralReport : BaseReport
    {
        public GeneralReport(string title, string filename = "") : base(title, filename)
        {
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new GeneralReportAdapter(this);
        }

        public void WriteRow(object[] values, string[] htmlStyles)
        {
            StartRow("");
            for (int c = 0; c < values.Length; c++)
            {
                // Missing styles fall back to an empty one, so htmlStyles may be shorter than
                // values.
                if (htmlStyles.Length > c)
                {
                    StartCell(htmlStyles[c]);
                }
                else
                {
                    StartCell("");
                }
                // The dynamic cast picks the WriteText overload from each value's runtime type.
                WriteText((dynamic)values[c]);
                EndCell();
            }
            EndRow();
        }
    }
}
