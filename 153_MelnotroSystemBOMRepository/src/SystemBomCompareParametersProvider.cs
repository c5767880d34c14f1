/*
 * Reads two system BOM files and works out which column captions to compare and which are visible
 * in each file. The compare set is the union of each file's compare-eligible captions, and each
 * visible list holds that file's non-system captions. Both files are fully loaded before any
 * filtering, so a file that cannot be opened or parsed stops the whole call before any result is
 * built.
 */
using Melnotro.SystemBOM.DataModel;
using RT_BOM2;

namespace Melnotro.SystemBOM.Repository;

public static class SystemBomCompareParametersProvider
{
    public static Parameters GetParameterNames(string targetFilePath, string sourceFilePath, IBomCompareAdditionalOptions compareOptions)
    {
        var targetDto = LoadSystemBomDto(targetFilePath);
        var sourceDto = LoadSystemBomDto(sourceFilePath);

        var targetCompareParameters = GetSystemBomCompareParameters(targetDto, compareOptions);
        var sourceCompareParameters = GetSystemBomCompareParameters(sourceDto, compareOptions);

        // Union drops duplicate captions and keeps first-seen order, so target captions come first
        // and source-only captions follow them.
        var compareParameters = targetCompareParameters.Union(sourceCompareParameters).ToList();
        var targetVisibleParameters = GetVisibleParameters(targetDto);
        var sourceVisibleParameters = GetVisibleParameters(sourceDto);

        return new Parameters(compareParameters, targetVisibleParameters, sourceVisibleParameters);
    }

    private static SystemBomDto LoadSystemBomDto(string systemBomFilePath)
    {
        // The stream is disposed when this method returns, after Load has finished, so Load must
        // read everything it needs from the stream before returning.
        using var stream = File.OpenRead(systemBomFilePath);
        return SystemBomDto.Load(stream);
    }

    private static List<string> GetSystemBomCompareParameters(SystemBomDto systemBom, IBomCompareAdditionalOptions compareOptions)
    {
        return systemBom.Columns.Where(c => NeedToCompare(c, compareOptions)).Select(x => x.Caption).ToList();
    }

    /// <summary>
    /// The checks run in order: DesignItemId and UniqueId are always compared, even if they are
    /// system or Cloud columns. Quantity is never compared. Supplier captions follow only the
    /// option, whatever their IsSystem or Source. Any other column is compared only if it is
    /// neither a system column nor sourced from Cloud.
    /// </summary>
    private static bool NeedToCompare(ColumnDto column, IBomCompareAdditionalOptions compareOptions)
    {
        if (column.Name == "DesignItemId")
        {
            return true;
        }

        // We always want to present UniqueId, because it is used for identification items in compare results
        if (column.Name == "UniqueId")
        {
            return true;
        }

        if (column.Name == "Quantity")
        {
            return false;
        }

        if (IsSupplierParameterName(column.Caption) ||
            IsSupplierPartNumberParameterName(column.Caption))
        {
            return compareOptions.GetIncludeSupplierData();
        }

        return !column.IsSystem && column.Source != "Cloud";
    }

    private static List<string> GetVisibleParameters(SystemBomDto systemBom)
    {
        return systemBom.Columns.Where(c => !c.IsSystem).Select(x => x.Caption).ToList();
    }

    private static bool IsSupplierParameterName(string parameterName)
    {
        return IsPrefixWithNumberParameterName(parameterName, "Supplier");
    }

    private static bool IsSupplierPartNumberParameterName(string parameterName)
    {
        return IsPrefixWithNumberParameterName(parameterName, "Supplier Part Number");
    }

    /// <summary>
    /// Matches the prefix, one space, then an unsigned 32-bit number. "Supplier 2" gives number
    /// part "2" and matches. "Supplier Part Number 3" fails for prefix "Supplier" because "Part
    /// Number 3" does not parse, but it matches the "Supplier Part Number" check.
    /// </summary>
    private static bool IsPrefixWithNumberParameterName(string parameterName, string prefix)
    {
        var prefixWithWhitespace = prefix + " ";
        if (!parameterName.StartsWith(prefixWithWhitespace))
        {
            return false;
        }
        // Rejects a caption that is only the prefix and a space, such as "Supplier ", because it
        // has no number part.
        if (parameterName.Length <= prefixWithWhitespace.Length)
        {
            return false;
        }
        var offset = prefix.Length + 1;
        var numberPart = parameterName.Substring(offset);
        return UInt32.TryParse(numberPart, out _);
    }

    /// <summary>
    /// Holds the three result lists. They are stored as the references passed in, not copied.
    /// </summary>
    public class Parameters
    {
        public Parameters(List<string> compareParameters, List<string> targetVisibleParameters, List<string> sourceVisibleParameters)
        {
            CompareParameters = compareParameters;
            TargetVisibleParameters = targetVisibleParameters;
            SourceVisibleParameters = sourceVisibleParameters;
        }

        public List<string> CompareParameters { get; }
        public List<string> TargetVisibleParameters { get; }
        public List<string> SourceVisibleParameters { get; }
    }
}
