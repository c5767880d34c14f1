using Melnotro;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Services.OutputGeneration.Reporting;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    /// <summary>
    /// Data table common formatting tag class.
    /// </summary>
    public abstract class ReportTag
    {
        #region Formating methods

        /// <summary>
        /// Wrap html string with this tag.
        /// </summary>
        /// <param name="str">An html string for wraping.</param>
        public abstract void WrapStr(ref string str);
        #endregion
        #region Misc

        /// <summary>
        /// Get tagged objects.
        /// </summary>
        /// <returns>List of tagged objects by this tag.</returns>
        public abstract List<object> GetTargetObjects();
        #endregion
    }
}
