/*
 * Holds the options for a comments export: whether to take the entire design, whether to add the
 * original screenshot, and an optional date window. Dates are stored as nullable DateTime values,
 * but the interface getters and setters carry them as OLE Automation doubles, with 0 standing for
 * no date. ExportToParameters and ImportFromParameters turn the same options into and out of a
 * parameter string tagged with a Record marker, so a stored string can be read back into a fresh
 * instance.
 */
using DXP;
using Rt_Comments.Interfaces;
using RT_Outputs;

namespace Melnotro.Comments.Exporter;

/// <summary>
/// Settings of comments export
/// </summary>
public class ExportCommentsSettings : IExportCommentsSettings, IOutputSettings
{
    /// <summary>
    /// Gets or sets a value indicating whether to export all comments belonging to all pages
    /// </summary>
    public bool IncludeEntireDesign { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to include original screenshot
    /// </summary>
    public bool IncludeOriginalScreenshot { get; set; }

    /// <summary>
    /// Gets or sets the begining datetime restriction
    /// </summary>
    public DateTime? PeriodFrom { get; set; }

    /// <summary>
    /// Gets or sets the ending datetime restriction
    /// </summary>
    public DateTime? PeriodTo { get; set; }

    /// <summary>
    /// Zero maps to null and any other value is read as an OLE Automation date, so a date whose
    /// OADate is exactly 0 also comes back as null.
    /// </summary>
    private DateTime? DoubleToNullableDateTime(double value)
    {
        if (value == 0)
            return null;

        return DateTime.FromOADate(value);
    }

    /// <summary>
    /// Inverse of the conversion above: null becomes 0, so the interface can carry an absent bound
    /// as a plain double.
    /// </summary>
    private double NullableDateTimeToDouble(DateTime? value)
    {
        if (value == null)
            return 0;

        return value!.Value.ToOADate();
    }

    /// <inheritdoc />
    public string ExportToParameters()
    {
        var parameters = new ParameterList();
        parameters.AddParameter("Record", "ExportCommentsView");
        parameters.AddParameter("IncludeEntireDesign", IncludeEntireDesign, true);
        parameters.AddParameter("IncludeOriginalScreenshot", IncludeOriginalScreenshot, true);

        // Each bound is written only when it is set, in UTC using the universal sortable format,
        // for example yyyy-MM-dd HH:mm:ssZ.
        if (PeriodFrom != null)
            parameters.AddParameter("PeriodFrom", PeriodFrom.Value.ToUniversalTime().ToString("u"));

        if (PeriodTo != null)
            parameters.AddParameter("PeriodTo", PeriodTo.Value.ToUniversalTime().ToString("u"));

        return $"{parameters}";
    }

    /// <inheritdoc />
    public bool GetIncludeEntireDesign() => IncludeEntireDesign;

    /// <inheritdoc />
    public bool GetIncludeOriginalScreenshot() => IncludeOriginalScreenshot;

    /// <inheritdoc />
    public double GetPeriodFrom() => NullableDateTimeToDouble(PeriodFrom);

    /// <inheritdoc />
    public double GetPeriodTo() => NullableDateTimeToDouble(PeriodTo);

    /// <inheritdoc />
    public void ImportFromParameters(string argParameters)
    {
        var parameters = new ParameterList(argParameters);

        var recordParameter = parameters.FindParameter("Record"); 
        // A missing or different Record marker leaves every property untouched; the match ignores
        // case.
        if (recordParameter == null || !"ExportCommentsView".Equals(recordParameter.Value, StringComparison.OrdinalIgnoreCase))
            return;

        var parameter = parameters.FindParameter("IncludeEntireDesign");
        // A missing or unparseable value keeps the current setting, so importing a partial string
        // merges into the existing options rather than resetting them.
        if (parameter != null && bool.TryParse(parameter.Value, out bool isIncludeEntireDesign))
            IncludeEntireDesign = isIncludeEntireDesign;

        parameter = parameters.FindParameter("IncludeOriginalScreenshot");
        if (parameter != null && bool.TryParse(parameter.Value, out bool isIncludeOriginalScreenshot))
            IncludeOriginalScreenshot = isIncludeOriginalScreenshot;


        parameter = parameters.FindParameter("PeriodFrom");
        if (parameter != null && DateTime.TryParse(parameter.Value, out DateTime periodFrom))
            PeriodFrom = periodFrom.ToLocalTime();

        parameter = parameters.FindParameter("PeriodTo");
        if (parameter != null && DateTime.TryParse(parameter.Value, out DateTime periodTo))
            PeriodTo = periodTo.ToLocalTime();

        return;
    }

    /// <inheritdoc />
    public void ResetToDefault()
    {
        IncludeEntireDesign = false;
        IncludeOriginalScreenshot = false;
        PeriodFrom = null;
        PeriodTo = null;
    }

    /// <inheritdoc />
    public void SetIncludeEntireDesign(bool argValue) => IncludeEntireDesign = argValue;

    /// <inheritdoc />
    public void SetIncludeOriginalScreenshot(bool argValue) => IncludeOriginalScreenshot = argValue;

    /// <inheritdoc />
    public void SetPeriodFrom(double argValue) => PeriodFrom = DoubleToNullableDateTime(argValue);

    /// <inheritdoc />
    public void SetPeriodTo(double argValue) => PeriodTo = DoubleToNullableDateTime(argValue);
}
