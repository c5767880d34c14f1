/*
 * Contract that turns a source file into an AllegroAlgFile, reporting progress through a status
 * handler, and cleans up temporary files.
 */
using Melnotro.Importers.Allegro.AlgFile;
using RT_Importer;

namespace Melnotro.Importers.Allegro.FileConverter
{
    interface IFileConversionProvider
    {
        AllegroAlgFile ConvertSourceFile(string sourceFilePath, IHandler_Status progressStatus);
        void CleanTemporaryFiles();
    }
}
