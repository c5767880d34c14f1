using System;

namespace Melnotro.BOM.Options;

/// <summary>
/// Column settings keyed by column name; GetHeader and GetParameterNameByHeader map between
/// parameter names and headers in opposite directions.
/// </summary>
public interface IColumnsOption
{
    /// <param name="name">Column name</param>
    /// <returns>Column value alias</returns>
    string GetAlias(string name);

    /// <param name="name">Column name</param>
    /// <returns>Column display name</returns>
    string GetDisplayName(string name);

    /// <param name="name">Column name</param>
    /// <returns>Parameter provider name</returns>
    string GetProviderName(string name);

    /// <param name="name">Column name</param>
    /// <returns>Column icon uri</returns>
    Uri GetColumnIconSource(string name);

    /// <param name="name">Column name</param>
    /// <returns>Extra details</returns>
    string GetExtraDetails(string name);

    /// <summary>
    /// Maps a parameter name to its column header; GetParameterNameByHeader is the reverse lookup.
    /// </summary>
    string GetHeader(string parameterName);

    string GetParameterNameByHeader(string header);
}
