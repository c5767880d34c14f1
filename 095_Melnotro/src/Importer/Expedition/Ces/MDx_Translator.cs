using System.IO;
using Melnotro.Importers.Common.XCore;
using Melnotro.Importers.Expedition.Utils;
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Utils;
using MDx_Reader = global::Melnotro.Importer.Expedition.Ces.MDx_Reader;
using Melnotro.Importers.Common.Collections;
using Melnotro.Dxp.Classes;

namespace Melnotro.Importer.Expedition.Ces
{
    /// <summary>
    ///  MDX_Translator contains only one method: ExtractFileIntoXML
    ///  This method does the extracting, parsing and translating all in one go, 
    ///  and produces an xml file.
    /// </summary>
    public static class MDX_Translator
    {
        /// <summary>
        /// Extracts input into xml, and saves it in the designated output file
        /// </summary>
        /// <param name="inputFileName"> path to input file</param>
        /// <param name="outputFileName">path to intermediate xml file</param>
        /// <param name="topBlockName"> name of top block</param>
        /// <param name="logSection">logging stuff for importer</param>
        /// <param name="handler">handler for progress bar</param>
        public static void ExtractFileIntoXML(
          string inputFileName,
          string outputFileName,
          string topBlockName,
          RT_Importer.ILogSection logSection,
          RT_Importer.IHandler_Status handler)
        {
            // Extraction goes into an ExtractedData folder next to the input. The finally block
            // deletes this folder even when a step fails.
            string path = Path.Combine(Path.GetDirectoryName(inputFileName), "ExtractedData");
            Directory.CreateDirectory(path);
            // The step values passed to the handler go from 1 to 9; the handler only receives
            // them.
            handler?.PercentBegin(9);
            try
            {
                // The old output is removed first, so a load or parse failure leaves no file
                // behind for the caller to take as this run's.
                if (File.Exists(outputFileName))
                {
                    File.Delete(outputFileName);
                }
                try
                {
                    handler?.PercentInc(1);
                    Loader.Run(inputFileName, path, logSection);
                }
                catch
                {
                    // A failure while loading or parsing ends the import quietly, with no output
                    // file. Any logging depends only on what those steps report themselves.
                    return;
                }
                try
                {
                    handler?.PercentInc(2);
                    Parser.Run(path, logSection);
                }
                catch
                {
                    return;
                }
                handler?.PercentBegin(3);
                MDX_Structure.TMDx_Database dataBase = new MDX_Structure.TMDx_Database(Path.GetDirectoryName(inputFileName), path, Path.Combine(path, "s1"));

                handler?.PercentBegin(4);
                dataBase.Read();

                handler?.PercentInc(5);
                MDX_CesTranslator.TCesTranslator cesTranslator = new MDX_CesTranslator.TCesTranslator(Path.GetDirectoryName(inputFileName));
                handler?.PercentBegin(6);
                // The database is passed through a static member, so two translations running at
                // the same time would share it.
                MDX_CesTranslator.TCesTranslator.DataBase = dataBase;
                cesTranslator.Translate(topBlockName, logSection);
                handler?.PercentBegin(7);
                cesTranslator.SaveToFile(outputFileName);
                handler?.PercentInc(8);
            }
            finally
            {
                try
                {
                    // Failure to remove the temporary folder is ignored so that the progress
                    // handler still gets its end call.
                    Directory.Delete(Path.GetFullPath(path), true);
                }
                catch
                {
                }

                handler?.PercentEnd();
            }
        }
    }
}
