/*
 * Entry points for DSN schematic files and OLB library files. Each one checks the path and then
 * forwards to ImportInterface for analysis or import. A path is valid only when its extension
 * matches, the file exists and ImportInterface's format check passes. An invalid path is not
 * raised as an error: the Analyze methods return false and the Import methods return without doing
 * anything.
 */
using System.Collections.Generic;
using System.IO;
using Melnotro.Importers.Dratatia.Utils;
using CommonUtils = Melnotro.Importers.Common.Utils.CommonUtils;

namespace Melnotro.Importers.Dratatia
{
    public static class DLLMain
    {
        public static bool IsValidDSN(string aFilePath)
        {
            // The && chain stops at the first failed test, so the format check only runs on an
            // existing file with the right extension.
            return DXP.StringUtils.SameText(Path.GetExtension(aFilePath), ".DSN") && File.Exists(aFilePath) && ImportInterface.SCH_Valid(aFilePath);
        }

        public static bool IsValidOLB(string aFilePath)
        {
            return DXP.StringUtils.SameText(Path.GetExtension(aFilePath), ".OLB") && File.Exists(aFilePath) && ImportInterface.LIB_Valid(aFilePath);
        }

        public static bool AnalyzeDSN(string aFilePath, RT_Importer.IHandler_Status aHandler, List<string> aOutputFileNames, List<string> aPSpiceModels)
        {
            var res = IsValidDSN(aFilePath);
            if (!res)
            {
                return res;
            }

            // The returned value reports only validity; the outcome of AnalyzeSCH is not reflected
            // in it.
            ImportInterface.AnalyzeSCH(aFilePath, aHandler, aOutputFileNames, aPSpiceModels);
            return res;
        }

        public static bool AnalyzeOLB(string aFilePath, RT_Importer.IHandler_Status aHandler, List<string> aOutputFileNames, List<string> aPSpiceModels)
        {
            var res = IsValidOLB(aFilePath);
            if (!res)
            {
                return res;
            }

            // As with DSN, true means only that the file passed validation before AnalyzeLIB ran.
            ImportInterface.AnalyzeLIB(aFilePath, aHandler, aOutputFileNames, aPSpiceModels);
            return res;
        }

        public static void ImportDSN(string aFilePath, RT_Importer_Dratatia.IDratatiaImporterOption aOption, RT_Importer.IHandler_Status aHandler, RT_Importer.ILogSection aLogSection, string aOutputDirPath, RT_Workspace.IProject aProject, ref bool aHasPSpiceParts, RT_Importer_Dratatia.IDratatiaAdvSimSettings advSimSettings)
        {
            if (!IsValidDSN(aFilePath))
            {
                return;
            }

            // aHasPSpiceParts is passed by reference so ImportSCH can set it; for an invalid file
            // it keeps the value the caller gave.
            ImportInterface.ImportSCH(aFilePath, aOption, aHandler, aLogSection, aOutputDirPath, aProject, ref aHasPSpiceParts, advSimSettings);
        }

        public static void ImportOLB(string aFilePath, RT_Importer_Dratatia.IDratatiaImporterOption aOption, RT_Importer.IHandler_Status aHandler, RT_Importer.ILogSection aLogSection, string aOutputDirPath, RT_Workspace.IProject aProject, ref bool aHasPSpiceParts, RT_Importer_Dratatia.IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
        {
            if (!IsValidOLB(aFilePath))
            {
                return;
            }


            ImportInterface.ImportLIB(aFilePath, aOption, aHandler, aLogSection, aOutputDirPath, aProject, ref aHasPSpiceParts, aDratatiaAdvSimSettings);
        }
    }

    }
