using System.Collections.Generic;

namespace SelsaRix.UI.Previews
{
    /// <summary>
    /// What the import preview shows before a BOM or catalog is sent: the settings in force and the
    /// CAD tool they come from.
    /// </summary>
    public interface IPreviewInfo
    {
        /// <summary>
        /// Setting name to value, in the order they are shown.
        /// </summary>
        IDictionary<string, object> GetPreviewAsDictionary();

        string GetCadToolName();

        string GetCadToolVersion();
    }
}
