/*
 * Turns a source design file into an AllegroAlgFile, either by opening it directly or through a
 * conversion provider. ConvertFile first checks that the file exists. If conversion is needed,
 * GetConversionProvider picks a provider from forceExtracta, whether extracta.exe is on PATH, and
 * a numeric comparison of the Extracta and file versions. The chosen provider is kept in a field
 * so that CleanTemporaryFiles can delegate to it, which means cleanup only has an effect after
 * ConvertFile has created a provider. When the user declines a warning dialog, no provider is made
 * and ConvertFile returns null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using RT_Importer;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;
using Melnotro.Importers.Allegro.Utils;

namespace Melnotro.Importers.Allegro.FileConverter;

internal class AlgFileManager
{
    internal const string ExtractaAppName = "extracta.exe";

    private readonly string sourceFilePath;

    private readonly IHandler_Status progressStatus;

    private readonly ILogSection logSection;

    private IFileConversionProvider conversionProvider;

    /// <summary>
    /// Fixed once per instance: true when direct reading of designs is disabled in the internal
    /// options, and then Extracta is used without any PATH or version checks.
    /// </summary>
    private readonly bool forceExtracta = !InternalOptionsHelper.IsDirectReadingOfAllegroDesignsEnabled();

    /// <summary>
    /// Initializes a new instance of the <see cref="AlgFileManager" /> class.
    /// </summary>
    /// <param name="sourceFilePath">Path to the source file</param>
    /// <param name="progressStatus">Instance of the progress feedback system</param>
    /// <param name="logSection">Instance of the log system</param>
    public AlgFileManager(string sourceFilePath, IHandler_Status progressStatus, ILogSection logSection)
    {
        this.sourceFilePath = sourceFilePath;
        this.progressStatus = progressStatus;
        this.logSection = logSection;
    }

    /// <param name="conversionNeeded"><c>true</c> if the integrated tool "Extracta" needs to be used, <c>false</c> if not</param>
    /// <param name="doPackageGeometry"><c>true</c> if package geometry is to be used, <c>false</c> if not</param>
    /// <param name="fileVersion">File format version</param>
    /// <param name="extractaVersion">Expected Extracta version</param>
    /// <param name="skipWarning">If true, avoid warning messages.</param>
    public AlgFile.AllegroAlgFile ConvertFile(bool conversionNeeded, bool doPackageGeometry, string fileVersion, string extractaVersion, bool skipWarning)
    {
        // Runs before any provider is built, so a missing file throws FileNotFoundException
        // instead of yielding null.
        AssertExistence(sourceFilePath);
        AlgFile.AllegroAlgFile allegroAlgFile = null;
        if (conversionNeeded)
        {
            // Null when the user answered No to a warning; allegroAlgFile then stays null and is
            // returned as such.
            conversionProvider = GetConversionProvider(doPackageGeometry, fileVersion, extractaVersion, skipWarning);
            if (conversionProvider != null)
            {
                allegroAlgFile = conversionProvider.ConvertSourceFile(sourceFilePath, progressStatus);
            }
        }
        else
        {
            // The direct path creates no provider, so the conversionProvider field keeps whatever
            // an earlier call left in it.
            allegroAlgFile = new AlgFile.AllegroAlgFile();
            allegroAlgFile.Open(sourceFilePath);
        }

        // Runs on every path, including a null result; progressStatus itself may be null.
        progressStatus?.PercentEnd();
        return allegroAlgFile;
    }

    public void CleanTemporaryFiles()
    {
        // Does nothing when no provider was ever created.
        conversionProvider?.CleanTemporaryFiles();
    }

    internal static void AssertExistence(string sourceFilePath)
    {
        if (!File.Exists(sourceFilePath))
        {
            throw new FileNotFoundException(null, sourceFilePath);
        }
    }

    /// <summary>
    /// Extracts the number from a string. For example, 2.12s245 -> 2.12245, or 1.0 -> 1.0
    /// </summary>
    private static decimal? ExtractNumber(string text, out string numericPart)
    {
        // The out value is always assigned, and is empty for null or whitespace input.
        numericPart = string.Empty;
        if (string.IsNullOrWhiteSpace(text))
        {
            return null;
        }

        // Extract the numeric part (e.g. 2.12s245 -> 2.12245, or 1.0 -> 1.0)
        numericPart = new string(text.Where(c => (c >= '0' && c <= '9') || c == '.').ToArray());
        // InvariantCulture makes '.' the decimal separator whatever the machine locale. Input with
        // several dots, such as "1.2.3", fails to parse and returns null, but numericPart still
        // holds "1.2.3".
        if (!decimal.TryParse(numericPart, NumberStyles.Number, CultureInfo.InvariantCulture, out var numValue))
        {
            return null;
        }
        return numValue;
    }

    private static bool ShowExtractaWarning(string mainMessage, string caption)
    {
        // Returns true only for Yes. The custom-converter question is appended after a blank line,
        // so Yes means "continue with the custom converter".
        return MessageBoxUtils.ShowUrlMessage($"{mainMessage}{Environment.NewLine}{Environment.NewLine}{ResourceAllegro.Message_UseCustomConverter}",
            "https://docs.example/documentation/design-tool/board-import",
            caption, MessageBoxButton.YesNo, MessageBoxImage.Warning, ResourceAllegro.Message_LearnMore) == MessageBoxResult.Yes;
    }

    private IFileConversionProvider GetConversionProvider(bool doPackageGeometry, string fileVersion, string extractaVersion, bool skipWarning)
    {
        var doExtracta = forceExtracta;
        // Forced mode skips the PATH search, the version check and every dialog.
        if (forceExtracta)
        {
            doExtracta = true;
        }
        else
        {
            // Check if `extracta.exe` is on the PATH
            doExtracta = (Environment.GetEnvironmentVariable("PATH") ?? "")
                .Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries)
                .Any(pathDir => File.Exists(Path.Combine(pathDir, ExtractaAppName)));

            if (!doExtracta)
            {
                // With skipWarning the custom provider is chosen silently. Otherwise Yes falls
                // through to the custom provider and No returns null.
                if (!skipWarning && !ShowExtractaWarning(ResourceAllegro.Message_ExtractaNotFound, ResourceAllegro.Caption_ExtractaNotFound))
                {
                    return null;
                }
            }
            else
            {
                var extractaNum = ExtractNumber(extractaVersion, out var _extractaStr);
                var itemVersionNum = ExtractNumber(fileVersion, out var itemVersionStr);

                // Example: Extracta "16.6" against file "17.2" gives 16.6 < 17.2, so it falls back
                // to the custom provider. An unparsable Extracta version also falls back. An
                // unparsable file version makes the lifted comparison false, so Extracta is kept.
                if (!extractaNum.HasValue || extractaNum < itemVersionNum)
                {
                    doExtracta = false;
                    // Both strings shown are the digit-and-dot parts, not the raw inputs.
                    if (!skipWarning && !ShowExtractaWarning(
                                         string.Format(ResourceAllegro.Message_ExtractaVersionToLow,
                                                       itemVersionStr,
                                                       _extractaStr),
                                         ResourceAllegro.Caption_IncompatibleFileVersion))
                    {
                        return null;
                    }
                }
            }
        }

        IFileConversionProvider result;
        if (!doExtracta)
        {
            result = new CustomConversionProvider(logSection);
        }
        else
        {
            // Receives the raw version strings, not the parsed numbers.
            result = new ExtractaConversionProvider(doPackageGeometry, fileVersion, extractaVersion);
        }

        return result;
    }
}
