/*
 * Turns a source board file into one merged AllegroAlgFile by running an external converter once
 * per entry in AlgFileGeneratorData.FilesToProcess. ConvertSourceFile drives ConvertAllegroFiles,
 * which creates a fresh temp working directory and copies the source there under an ASCII-safe
 * name when needed. It then calls ConvertSingleDataFile for each entry and joins the partial
 * outputs with MergeFiles. The merged file sits at the static OutputAlgFilePath, which every
 * instance shares. That file outlives the working directory and is removed only by
 * CleanTemporaryFiles.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Importers.Allegro.AlgFile;
using Melnotro.Importers.Allegro.Utils;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.Importers.Allegro.FileConverter
{
    internal class ExtractaConversionProvider : IFileConversionProvider
    {
        private const string OutputFileName = "AllegroImportFile.alg";
        /// <summary>
        /// The time limit is shared across all entries, with integer seconds per file; for example,
        /// 10 entries give 300 / 10 = 30 seconds per converter run.
        /// </summary>
        private static readonly TimeSpan MaxWait = new TimeSpan(0, 0, 300 / AlgFileGeneratorData.FilesToProcess.Length);
        /// <summary>
        /// Matches runs of characters outside letters, digits and the listed path punctuation, so
        /// each run collapses to one replacement character.
        /// </summary>
        private static readonly Regex FileNameNormalizingRegex = new(@"[^A-Za-z0-9._ /\:\\\-]+");

        private readonly bool doPackageGeometry;
        private readonly string fileVersion;
        private readonly string extractaVersion;

        public ExtractaConversionProvider(bool doPackageGeometry, string fileVersion, string extractaVersion)
        {
            this.doPackageGeometry = doPackageGeometry;
            this.fileVersion = fileVersion;
            this.extractaVersion = extractaVersion;
        }

        /// <summary>
        /// Returns null when any conversion step fails, so callers must check before using the
        /// result.
        /// </summary>
        public AllegroAlgFile? ConvertSourceFile(string sourceFilePath, RT_Importer.IHandler_Status? progressStatus)
        {
            if (!ConvertAllegroFiles(sourceFilePath, progressStatus))
            {
                return null;
            }

            var result = new AllegroAlgFile();
            result.Open(OutputAlgFilePath);
            return result;
        }

        /// <summary>
        /// Call this only after the returned file is no longer needed, because the file is deleted
        /// from the shared path.
        /// </summary>
        public void CleanTemporaryFiles()
        {
            File.Delete(OutputAlgFilePath);
        }

        /// <summary>
        /// Only the file name is normalized for the copy, because the copy lands in the temp
        /// directory rather than the source's original directory.
        /// </summary>
        private static string GetWorkingSourceFilePath(string sourceFilePath, string tempDirPath)
        {
            var asciiSourceFilePath = NameToAscii(sourceFilePath);
            if (asciiSourceFilePath == sourceFilePath)
            {
                // File name contains no special characters - we can just use it as it is.
                return sourceFilePath;
            }

            var tempSourceFilePath = Path.Combine(tempDirPath, Path.GetFileName(asciiSourceFilePath));
            File.Copy(sourceFilePath, tempSourceFilePath);
            return tempSourceFilePath;
        }

        /// <summary>
        /// Concatenates the inputs in the given order into a created or truncated output file,
        /// deleting each input after it is copied.
        /// </summary>
        private static void MergeFiles(IEnumerable<string> inputFiles, string outputFilePath, string workingDir)
        {
            using var outputFile = File.Create(outputFilePath);
            foreach (var filePath in inputFiles.Select(fileName => Path.Combine(workingDir, fileName)))
            {
                using (var inputFile = File.OpenRead(filePath))
                {
                    inputFile.CopyTo(outputFile);
                }

                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Replace illegal file name characters with "X" - works only for ASCII.
        /// </summary>
        private static string NameToAscii(string fileName) => FileNameNormalizingRegex.Replace(fileName, "X");

        /// <summary>
        /// A random directory name keeps concurrent runs from sharing partial outputs.
        /// </summary>
        private bool ConvertAllegroFiles(string sourceFilePath, RT_Importer.IHandler_Status? progressStatus)
        {
            var tempWorkingDirPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var workingSourceFilePath = GetWorkingSourceFilePath(sourceFilePath, tempWorkingDirPath);

            progressStatus?.PercentBegin(AlgFileGeneratorData.FilesToProcess.Length);

            progressStatus?.Set_StatusText1(ResourceAllegro.Message_ExtractingDataFromBinaryToFiles);
            foreach (var fileName in AlgFileGeneratorData.FilesToProcess)
            {
                progressStatus?.Set_StatusText2(AlgFileGeneratorData.GetStatusMessageForFile(fileName));
                progressStatus?.PercentInc(1);
                // Stops at the first failing entry, so later entries are neither converted nor
                // merged.
                if (!ConvertSingleDataFile(workingSourceFilePath, fileName, tempWorkingDirPath))
                {
                    return false;
                }
            }

            // The output is merged in FilesToProcess order, and it goes outside the working
            // directory so the recursive delete below keeps it.
            MergeFiles(AlgFileGeneratorData.FilesToProcess.Select(s => AlgFileGeneratorData.GetOutputFileName(s)), OutputAlgFilePath, tempWorkingDirPath);
            Directory.Delete(tempWorkingDirPath, true);
            return true;
        }

        private bool ConvertSingleDataFile(string sourceFilePath, string inputFileName, string tempWorkingDirPath)
        {
            var outputFileName = AlgFileGeneratorData.GetOutputFileName(inputFileName);
            // With package geometry on, SpecialCaseFiles may swap in a different data file,
            // falling back to the entry's own name when no mapping exists.
            var dataFileName = !this.doPackageGeometry ? inputFileName : AlgFileGeneratorData.SpecialCaseFiles.GetValueOrDefault<string, string>(inputFileName, inputFileName);
            var melnotroSystemFolder = DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem();
            var dataFilePath = Path.Combine(melnotroSystemFolder, dataFileName);
            AlgFileManager.AssertExistence(dataFilePath);
            var startTime = DateTime.Now;

            using Process process = new()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "extracta.exe",
                    Arguments = $"\"{sourceFilePath}\" \"{dataFilePath}\" \"{outputFileName}\"",
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WorkingDirectory = tempWorkingDirPath
                }
            };

            // Treats an exception from Start the same as a false return, so both show the
            // not-found message.
            bool started;
            try
            {
                started = process.Start();
            }
            catch
            {
                started = false;
            }

            if (!started)
            {
                MessageBox.Show(ResourceAllegro.Message_ExtractaNotFound, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // Polls every 10 ms while pumping UI events so the interface stays responsive during a
            // long conversion.
            while (!process.WaitForExit(10))
            {
                if (DateTime.Now - startTime > MaxWait)
                {
                    var messageBoxResult = MessageBoxUtils.ShowUrlMessage(
                        ResourceAllegro.Message_ExtractaFreeze,
                        "https://docs.example/documentation/allegro-import",
                        string.Empty,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Warning,
                        null);

                    // Answering No kills the converter and fails the conversion; any other answer
                    // restarts the timer and grants another full MaxWait period.
                    if (messageBoxResult == MessageBoxResult.No)
                    {
                        process.Kill();
                        return false;
                    }

                    startTime = DateTime.Now;
                }

                ApplicationEvents.DoEvents();
            }

            // A nonzero exit code counts as failure, and the error message includes both version
            // strings passed to the constructor.
            if (process.ExitCode != 0)
            {
                MessageBox.ShowError(string.Format(ResourceAllegro.Message_BrdConversionFailed, sourceFilePath) + Environment.NewLine + string
                    .Format(ResourceAllegro.Message_ExtractaVersionAndPath, fileVersion, extractaVersion), ResourceAllegro.Caption_Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A fixed name in the temp root, so successive conversions overwrite the same file.
        /// </summary>
        public static string OutputAlgFilePath { get; } = Path.Combine(Path.GetTempPath(), OutputFileName);
    }
}
