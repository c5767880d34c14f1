/*
 * Provides helpers for building HTML reports from templates. They cut marked regions out of
 * template text, replace placeholders, and format board coordinates as plain mil or millimetre
 * numbers. They also unpack a zipped template into the results folder under a unique name, derive
 * stable MD5-based IDs for networks and layers, and open an Explorer window with a file selected
 * through two shell32 calls. The only shared data are constants and a character set, so the
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EDP;
using RT_PCB;
using System.Runtime.InteropServices;
using System.IO.Compression;
using PDNA.Common;
using Melnotro;
using PDNAnalyzer.WPF.ViewModel;
using System.Windows.Controls;
using DXP;
using PDNAnalyzer.Source_Code.Report.Utils;
using PDNA.Services;
using PDNA.DataModel;

namespace PDNAnalyzer.Source_Code.Report
{
    public static class ReportUtils
    {
        private const string MainReportFileExtension = ".html";        
        /// <summary>
        /// These salts wrap names before hashing, so a network and a layer with the same name still
        /// get different IDs.
        /// </summary>
        private const string NetworkHashAdditionalFix = "networkhashstr";
        private const string LayerHashAdditionalFix = "layerhashstr";

        /// <summary>
        /// SHParseDisplayName turns a path into an item ID list that must be freed with
        /// CoTaskMemFree. SHOpenFolderAndSelectItems opens a folder window with the given child
        /// items selected.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern int SHOpenFolderAndSelectItems(IntPtr pidlFolder, uint cidl, [In][MarshalAs(UnmanagedType.LPArray)] IntPtr[] apidl, uint dwflags);

        [DllImport("shell32.dll", SetLastError = true)]
        public static extern void SHParseDisplayName([MarshalAs(UnmanagedType.LPWStr)] string name, IntPtr bindingContext, [Out] out IntPtr pidl, uint sfgaoIn, [Out] out uint psfgaoOut);

        /// <summary>
        /// This overload throws when the start signature is missing and discards the position.
        /// </summary>
        public static string ExtractSignedPart(ref string baseStr, string signatureStart, string signatureEnd)
        {
            int index;
            return ExtractSignedPart(ref baseStr, signatureStart, signatureEnd, out index);
        }

        /// <summary>
        /// Cuts from baseStr the text from the first start signature through the end of the first
        /// end signature, returns it, and sets index to its start. For example, with
        /// "ab&lt;!--X--&gt;cd", start "&lt;!--X" and end "--&gt;": start is 2, end is found at 7
        /// and extended to 9, the result is "&lt;!--X--&gt;", baseStr becomes "abcd" and index is
        /// 2.
        /// </summary>
        public static string ExtractSignedPart(ref string baseStr, string signatureStart, string signatureEnd, out int index, bool suppressExceptions = false)
        {
            index = -1;
            int startIndex = baseStr.IndexOf(signatureStart);
            if (-1 == startIndex)
            {
                // suppressExceptions covers only a missing start signature; a missing or misplaced
                // end signature still throws.
                if (!suppressExceptions)
                {
                    throw new Exception("Can not find signature [" + signatureStart + "]");
                }
                return null;
            }

            // The end signature is searched across the whole string. If its first occurrence lies
            // before the start signature, the check below throws.
            int endIndex = baseStr.IndexOf(signatureEnd);
            if (-1 == endIndex)
            {
                throw new Exception("Can not find signature [" + signatureEnd + "]");
            }
            // Moves endIndex to the last character of the end signature, which makes the range
            // inclusive.
            endIndex += signatureEnd.Length - 1;

            if (endIndex < startIndex)
            {
                throw new Exception("Error signature [" + signatureEnd + "] finding");
            }

            string res = baseStr.Substring(startIndex, endIndex - startIndex + 1);
            baseStr = baseStr.Remove(startIndex, endIndex - startIndex + 1);

            index = startIndex;
            return res;
        }

        public static void ReplaceSignature(ref string baseStr, string signature, string replaceTo)
        {
            // Replaces every occurrence, not just the first.
            baseStr = baseStr.Replace(signature, replaceTo);
        }

        /// <summary>
        /// Imperial units format the coordinate as mils, and any other unit as millimetres. With
        /// extractUnitName, ExtractNums strips the result, so a formatter output of "12.5mil"
        /// becomes "12.5".
        /// </summary>
        public static string ValueToUnitStr(int value, RT_PCB.TUnit displayUnits, bool extractUnitName = true)
        {
            if (displayUnits == RT_PCB.TUnit.eImperial)
            {
                string milStr = EDP.Utils.CoordToMilStr(value);
                if (extractUnitName)
                {
                    milStr = ExtractNums(milStr);
                }

                return milStr;
            }

            string mmStr = EDP.Utils.CoordToMMStr(value);
            if (extractUnitName)
            {
                mmStr = ExtractNums(mmStr);
            }

            return mmStr;
        }

        /// <summary>
        /// These are the characters ExtractNums keeps: digits, comma, period and minus.
        /// </summary>
        private static HashSet<char> availNUmChars = new HashSet<char> { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0', ',', '.', '-' };

        /// <summary>
        /// Keeps those characters in their original order and drops everything else, so "-1,5 mm"
        /// becomes "-1,5". Empty input gives an empty string.
        /// </summary>
        public static string ExtractNums(string str)
        {
            string numLine = "";
            for (int i = 0; i < str.Length; ++i)
            {
                char c = str[i];
                if (availNUmChars.Contains(c))
                {
                    numLine += c;
                }
            }

            return numLine;
        }

        /// <summary>
        /// Passes the full path and the bare file name to the overload below.
        /// </summary>
        public static void OpenFolderAndSelectItem(string fullFilePath)
        {
            string folderPath = Path.GetFullPath(fullFilePath);
            string itemName = Path.GetFileName(fullFilePath);
            OpenFolderAndSelectItem(folderPath, itemName);
        }

        /// <summary>
        /// Returns without doing anything if the folder path cannot be parsed. If only the file
        /// cannot be parsed, the folder opens with nothing selected. Every ID list that was
        /// obtained is freed after the shell call.
        /// </summary>
        public static void OpenFolderAndSelectItem(string folderPath, string file)
        {
            IntPtr nullPtr = new IntPtr();

            SHParseDisplayName(folderPath, nullPtr, out IntPtr folder, 0, out uint unused);
            if (folder == IntPtr.Zero)
            {
                return;
            }

            SHParseDisplayName(Path.Combine(folderPath, file), nullPtr, out IntPtr fileIdList, 0, out unused);

            IntPtr[] fileArray;
            if (fileIdList == IntPtr.Zero)
            {
                fileArray = new IntPtr[] { };
            }
            else
            {
                fileArray = new IntPtr[] { fileIdList };
            }

            SHOpenFolderAndSelectItems(folder, (uint)fileArray.Length, fileArray, 0);
            Marshal.FreeCoTaskMem(folder);

            if (fileIdList != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(fileIdList);
            }
        }

        /// <summary>
        /// Unpacks a zipped template into the results folder and renames its top folder to the
        /// report name. It returns the path of the .html entry inside that folder, or null when
        /// there is no .html entry or the top folder is missing after extraction. reportName is
        /// updated whenever a numbered suffix has to be added.
        /// </summary>
        public static string ExtractTemplateArchive(string setSolverResultsFolder, ref string reportName, byte[] reportArchive)
        {            
            string templateFolderName = null;
            string mainDesignHtmlFile = null;

            using (MemoryStream archiveStream = new MemoryStream(reportArchive))
            {
                ZipArchive reportZipArchive = new ZipArchive(archiveStream, ZipArchiveMode.Read);

                foreach (ZipArchiveEntry entry in reportZipArchive.Entries)
                {
                    // The path is joined with '/', matching the separator used in zip entry names.
                    string entryFilePath = setSolverResultsFolder + "/" + entry.FullName;
                    
                    // If there are any files in the template cointaining main design HTML,
                    // think that this folder contains a dedicated template
                    // It means that we can remove the folder in result folder
                    if (MainReportFileExtension == Path.GetExtension(entryFilePath))
                    {
                        mainDesignHtmlFile = entryFilePath;
                    }

                    // Every entry must sit inside a top folder. The first entry's name up to its
                    // first '/' is used, so "tpl/index.html" gives "tpl"; a name without '/' makes
                    // Substring throw.
                    if (string.IsNullOrEmpty(templateFolderName))
                    {
                        templateFolderName = entry.FullName.Substring(0, entry.FullName.IndexOf('/'));
                    }

                    // Whatever already exists at each entry's target is deleted first, because
                    // ExtractToDirectory throws when a file is already present.
                    if (File.Exists(entryFilePath))
                    {
                        File.Delete(entryFilePath);
                    }

                    if (Directory.Exists(entryFilePath))
                    {
                        Directory.Delete(entryFilePath, true);
                    }
                }

                reportZipArchive.ExtractToDirectory(setSolverResultsFolder);
                reportZipArchive.Dispose();
            }

            // If the archive has several .html entries, mainDesignHtmlFile holds the last one
            // seen.
            if (string.IsNullOrEmpty(mainDesignHtmlFile))
            {
                return null;
            }

            if (!Directory.Exists(setSolverResultsFolder + "/" + templateFolderName))
            {
                return null;
            }

            DirectoryInfo di = new DirectoryInfo(setSolverResultsFolder + "/" + templateFolderName);

            // Overwriting ("renaming") the design folder if exist
            string designFolderName = reportName;
            string designFolderPath = setSolverResultsFolder + "/" + reportName;
            // Finds a free folder name: if "Report" exists, it tries "Report_(0)", then
            // "Report_(1)", and so on, writing the chosen name back to reportName.
            for (int suffixIndx = 0; Directory.Exists(designFolderPath); ++suffixIndx)
            {
                reportName = designFolderName + "_(" + suffixIndx + ")";
                designFolderPath = setSolverResultsFolder + "/" + reportName;
            }

            di.MoveTo(designFolderPath);

            mainDesignHtmlFile = mainDesignHtmlFile.Replace(setSolverResultsFolder + "/" + templateFolderName, setSolverResultsFolder + "/" + reportName);
            return mainDesignHtmlFile;
        }

        /// <summary>
        /// A network's ID is the MD5 text of its salted name with '=' and '/' removed, so equal
        /// names always give equal IDs.
        /// </summary>
        public static string GetNetworkStringID(NetworkModel network)
        {
            string saltedName = NetworkHashAdditionalFix + "_" + network.Name + "_" + NetworkHashAdditionalFix;
            return PDNA.Common.StringUtils.CalculateMD5Hash(saltedName).Replace("=", "").Replace("/", "");
        }

        public static string GetLayerStringID(LayerObject layer)
        {
            // The layer's info name is appended only when Info is present. Only '=' is removed
            // from this hash text.
            string layerNameEx = layer.DisplayedName + (layer.Info == null ? "" : layer.Info.LayerName);
            string saltedName = LayerHashAdditionalFix + "_" + layerNameEx + "_" + LayerHashAdditionalFix;
            return PDNA.Common.StringUtils.CalculateMD5Hash(saltedName).Replace("=", "");
        }
    }
}
