/*
 * Maps a fixed set of document special-string names, matched case-insensitively, to values
 * computed at call time from the clock, the current culture and the document and project file
 * paths. A recognized name sets the out value and returns true; any other name sets it to empty
 * and returns false.
 */
using System;
using System.Globalization;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Layer2Base.Utils.SpecialStrings;

/// <summary>
/// Offers a class to calculate the special document parameters overrides.
/// </summary>
public static class SpecialDocumentParameters
{
    /// <summary>
    /// Try get document-specific special strings.
    /// </summary>
    /// <param name="parameterName">Document parameter name.</param>
    /// <param name="documentFilePath">Document file path.</param>
    /// <param name="projectFilePath">Project file path.</param>
    /// <param name="parameterOverrideValue">Document parameter evaluated value.</param>
    public static bool TryGetParameterOverrideValue(string parameterName, string documentFilePath, string projectFilePath, out string parameterOverrideValue)
    {
        if (parameterName.Equals("CurrentDate", StringComparison.OrdinalIgnoreCase))
        {
            var dateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // The date follows the current culture's short date pattern, so output differs by
            // locale; under en-US it has the form M/d/yyyy.
            parameterOverrideValue = DateTime.Now.ToString(dateFormat);
        }
        else if (parameterName.Equals("CurrentTime", StringComparison.OrdinalIgnoreCase))
        {
            var timeFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
            parameterOverrideValue = DateTime.Now.ToString(timeFormat);
        }
        else if (parameterName.Equals("DocumentFullPathAndName", StringComparison.OrdinalIgnoreCase))
        {
            // In no-GUI mode only the file name is exposed, the same value that DocumentName
            // returns; otherwise the full path is returned as given.
            parameterOverrideValue = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode()
                ? PathHelper.GetFileName(documentFilePath) : documentFilePath;
        }
        else if (parameterName.Equals("DocumentName", StringComparison.OrdinalIgnoreCase))
        {
            parameterOverrideValue = PathHelper.GetFileName(documentFilePath);
        }
        else if (parameterName.Equals("ModifiedDate", StringComparison.OrdinalIgnoreCase))
        {
            var dateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // The modified date comes from the file's last write time on disk, not from document
            // content, and uses the same short date pattern as CurrentDate.
            parameterOverrideValue = FileHelper.GetLastWriteTime(documentFilePath).ToString(dateFormat);
        }
        else if (parameterName.Equals("ProjectName", StringComparison.OrdinalIgnoreCase))
        {
            parameterOverrideValue = PathHelper.GetFileName(projectFilePath);
        }
        else
        {
            parameterOverrideValue = string.Empty;
            return false;
        }
        return true;
    }
}
