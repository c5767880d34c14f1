/*
 * Marks report cell text as bold by surrounding the string passed by reference with an HTML b
 * element. The tag adds no target objects to its cell.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    public class BoldTag : ReportTag
    {
        #region Methods

        public override void WrapStr(ref string str)
        {
            str = "<b>" + str + "</b>";
        }

        public override List<object> GetTargetObjects()
        {
            return new List<object>();
        }

        #endregion Methods
    }
}
