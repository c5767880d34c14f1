/*
 * Static helper set for a desktop client: file and folder checks, name cleaning, unit conversion,
 * text formatting, and lookups that go through the shared GlobalVars client, workspace and VFS
 * objects. The folder listing wrappers return an empty array for a missing folder instead of
 * throwing, and the search, scan and recursive lookup helpers are built on them. Only two pieces
 * of static state exist: a lazily cached installation layout flag, and the invalid path character
 * table that the static constructor fills once before any member runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

using RT_ClientServerInterface;

using Rt_Util;

using rt_basic;

namespace DXP
{
    public static class RtUtils
    {
        public const string WSMServerModuleName = "WorkspaceManager";

        public const string CMelnotro = "Melnotro";

        public const string CFile = "file";

        /// <summary>
        /// Compares the whole upper-cased name, so "con" matches but "CON.txt" does not; COM and
        /// LPT match only as exactly four characters ending in a digit, so COM0 to COM9 and LPT0 to
        /// LPT9.
        /// </summary>
        public static bool IsReservedWindowsFileName(string aFileName)
        {
            string[] reservedWindowsNames =
            {
                "CON", "PRN", "AUX", "CLOCK$", "NUL"
            };

            var fileName = StringUtils.Unnull(aFileName).ToUpper();

            for (int i = 0, iCount = reservedWindowsNames.Length; i < iCount; i++)
            {
                if (string.Equals(fileName, reservedWindowsNames[i]))
                {
                    return true;
                }
            }

            if (fileName.Length == 4)
            {
                if (fileName[0] == 'C' && fileName[1] == 'O' && fileName[2] == 'M' && fileName[3] >= '0' && fileName[3] <= '9')
                {
                    return true;
                }

                if (fileName[0] == 'L' && fileName[1] == 'P' && fileName[2] == 'T' && fileName[3] >= '0' && fileName[3] <= '9')
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsFullPathToExistingFile(string fullPath)
        {
            return IsFullPathToFile(fullPath) && File.Exists(fullPath);
        }

        /// <summary>
        /// True when the name has any directory part, absolute or relative: "a\b.txt" gives
        /// GetFileName "b.txt", which differs, so true; a bare "b.txt" gives false.
        /// </summary>
        public static bool IsFullPathToFile(string aFileName)
        {
            return !string.Equals(Path.GetFileName(aFileName), aFileName);
        }

        /// <summary>
        /// A null or empty path returns false without querying the VFS.
        /// </summary>
        public static bool DocumentIsValidInStorage(string fullPath)
        {
            VFSAPI.VFS_IOResult(); // reset
            var res = false;

            if (!string.IsNullOrEmpty(fullPath))
            {
                res = VFSAPI.VFS_FileExists(fullPath);
                VFSAPI.VFS_IOResult(); // prevent VFS from showing any messages on failure 
            }

            return res;
        }

        /// <summary>
        /// Depth-first search: the folder itself is checked before its subfolders, and the first
        /// match ends the whole search. A missing folder yields no subfolders, so recursion stops
        /// there. expandedPath is cleared first, so it stays empty when nothing is found.
        /// </summary>
        public static bool FindFileInFolderBranch(string documentName, ref string expandedPath, string folderPath)
        {
            bool CheckFolder(string path, ref string i)
            {
                if (IsFullPathToExistingFile(Path.Combine(path, documentName)))
                {
                    i = Path.Combine(path, documentName);
                    return true;
                }

                foreach (var entry in GetFolderSubFolders(path, "*"))
                {
                    if (!string.Equals(entry, ".") && !string.Equals(entry, "..") && CheckFolder(Path.Combine(path, entry), ref i))
                    {
                        return true;
                    }
                }

                return false;
            }

            expandedPath = string.Empty;
            return CheckFolder(folderPath, ref expandedPath);
        }

        /// <summary>
        /// Reads the live keyboard modifier state at the moment of the call; each of these three
        /// properties tests one flag of the bitmask.
        /// </summary>
        public static bool ShiftKeyDown
        {
            get { return (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0; }
        }

        public static bool ControlKeyDown
        {
            get { return (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0; }
        }

        public static bool AltKeyDown
        {
            get { return (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) != 0; }
        }

        public static void Swap<T>(ref T left, ref T right)
        {
            T temp = left;
            left = right;
            right = temp;
        }

        public static string GetLocalComputerName()
        {
            return Environment.MachineName;
        }

        public static string GetLocalUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Each overload checks for the folder first, so a missing or null path yields an empty
        /// array instead of an exception.
        /// </summary>
        public static string[] GetFolderFiles(string path)
        {
            return Directory.Exists(path) ? Directory.GetFiles(path) : Array.Empty<string>();
        }

        public static string[] GetFolderFiles(string path, string searchPattern)
        {
            return Directory.Exists(path) ? Directory.GetFiles(path, searchPattern) : Array.Empty<string>();
        }

        public static string[] GetFolderFiles(string path, string searchPattern, SearchOption searchOption)
        {
            return Directory.Exists(path) ? Directory.GetFiles(path, searchPattern, searchOption) : Array.Empty<string>();
        }

        public static string[] GetFolderSubFolders(string path)
        {
            return Directory.Exists(path) ? Directory.GetDirectories(path) : Array.Empty<string>();
        }

        public static string[] GetFolderSubFolders(string path, string searchPattern)
        {
            return Directory.Exists(path) ? Directory.GetDirectories(path, searchPattern) : Array.Empty<string>();
        }

        public static string[] GetFolderSubFolders(string path, string searchPattern, SearchOption searchOption)
        {
            return Directory.Exists(path) ? Directory.GetDirectories(path, searchPattern, searchOption) : Array.Empty<string>();
        }


        /// <summary>
        /// Results are appended to aSearchResult; existing entries are not cleared.
        /// </summary>
        public static void GetAllFolderPathsInFolder(string aFolderPath, bool aRecursive, TStringList aSearchResult)
        {
            var searchOption = aRecursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var paths = GetFolderSubFolders(aFolderPath, "*.*", searchOption);
            aSearchResult.AddStrings(paths);
        }

        public static void GetAllFilePathsInFolder(string aFolderPath, bool aRecursive, TStringList aSearchResult)
        {
            var searchOption = aRecursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var paths = GetFolderFiles(aFolderPath, "*.*", searchOption);
            aSearchResult.AddStrings(paths);
        }

        /// <summary>
        /// An empty start folder returns before the list is touched; a missing folder adds nothing.
        /// </summary>
        public static void GetAllFilePathsMatchingMask(TStringList aFilesList, string aStartDir, string aFileMask, bool aScanSubFolders)
        {
            if (string.IsNullOrEmpty(aStartDir))
            {
                return;
            }

            var searchOption = aScanSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var paths = GetFolderFiles(aStartDir, aFileMask, searchOption);
            aFilesList.AddStrings(paths);
        }

        /// <summary>
        /// Null or empty counts as relative. Any colon, including a drive-relative form such as
        /// "C:x", or a leading double backslash counts as absolute.
        /// </summary>
        public static bool IsPathRelative(string path)
        {
            return string.IsNullOrEmpty(path) || (!path.Contains(":") && !path.StartsWith(@"\\"));
        }

        /// <summary>
        /// The suffix is always built from the original string, not the last candidate: with "Net"
        /// and "Net_1" in the list, "Net" is found, then "Net_1" is found, and "Net_2" is returned.
        /// Matching follows TStringList.Find.
        /// </summary>
        public static string GetNextUniqueString(TStringList aStringList, string aString, bool aAddToList)
        {
            var value = aString;
            var i = 1;
            var index = 0;
            while (aStringList.Find(value, ref index))
            {
                value = aString + '_' + i;
                i += 1;
            }

            if (aAddToList)
            {
                aStringList.Add(value);
            }

            return value;
        }

        /// <summary>
        /// Plain prefix test against the two special folders; the document path must be at least as
        /// long as the folder path before Substring is attempted.
        /// </summary>
        public static bool IsSystemConstraintFile(string documentPath)
        {
            bool TryThisPath(string path)
            {
                var imax = path.Length;

                return documentPath.Length >= imax && StringUtils.SameText(documentPath.Substring(0, imax), path);
            }

            return TryThisPath(GlobalVars.ClientAPI.SpecialFolder_MelnotroConstraintFiles()) ||
                   TryThisPath(GlobalVars.ClientAPI.SpecialFolder_MelnotroExtensions());
        }

        /// <summary>
        /// The invariant-culture text contains slashes and colons, which are replaced with '-'; the
        /// space between date and time is kept.
        /// </summary>
        public static string GetDateAndTimeStamp()
        {
            return RemoveBadCharactersFromFileName(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture), '-');
        }

        public const string CInvalidWindowsFileNameChars = @":/\><|?""*";

        /// <summary>
        /// Replaces each character of CInvalidWindowsFileNameChars in turn.
        /// </summary>
        public static string RemoveBadCharactersFromFileName(string s, char aReplaceBy = '_')
        {
            var res = s;
            for (int i = 0, iCount = CInvalidWindowsFileNameChars.Length; i < iCount; i++)
            {
                res = res.Replace(CInvalidWindowsFileNameChars[i], aReplaceBy);
            }

            return res;
        }

        /// <summary>
        /// isNone means not yet checked; the other two values are the cached answer.
        /// </summary>
        private enum TInstallationState
        {
            isNone,
            isSolid,
            isPartitioned
        }

        private static TInstallationState gvIsInstallationPartitioned = TInstallationState.isNone;

        /// <summary>
        /// The state is set to isSolid before probing and only upgraded if the marker file exists.
        /// After that the answer is cached for the process lifetime, so a marker file created later
        /// is not seen.
        /// </summary>
        public static bool GetIsInstallationPartitioned()
        {
            if (gvIsInstallationPartitioned == TInstallationState.isNone)
            {
                gvIsInstallationPartitioned = TInstallationState.isSolid;
                
                var programPath = GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

                if (File.Exists(AddSlash(programPath) + @"System\PrefFolder.ini"))
                {
                    gvIsInstallationPartitioned = TInstallationState.isPartitioned;
                }
            }

            return gvIsInstallationPartitioned == TInstallationState.isPartitioned;
        }

        /// <summary>
        /// Sized for the platform's invalid path characters plus three extra slots, which the
        /// static constructor fills. The field initializer runs before the static constructor body,
        /// so the array exists when it is filled.
        /// </summary>
        private static char[] gvInvalidPathChars = new char[Path.GetInvalidPathChars().Length + 3];

        static RtUtils()
        {
            int destPos = 0;
            var src = Path.GetInvalidPathChars();
            src.CopyTo(gvInvalidPathChars, destPos);
            destPos += src.Length;
            gvInvalidPathChars[destPos++] = '"';
            gvInvalidPathChars[destPos++] = '<';
            gvInvalidPathChars[destPos++] = '>';
        }

        /// <summary>
        /// Replaces by index, so the result keeps the input's length and positions.
        /// </summary>
        public static string RemoveBadCharactersFromPath(string aPath, char aReplaceBy = '_')
        {
            var arr = new StringBuilder(aPath);
            for (int i = 0, iCount = aPath.Length; i < iCount; i++)
            {
                var c = aPath[i];
                if (gvInvalidPathChars.Contains(c))
                {
                    arr[i] = aReplaceBy;
                }
            }

            return arr.ToString();
        }

        /// <summary>
        /// An empty string becomes a lone separator; "C:\dir" becomes "C:\dir\", and a string that
        /// already ends with the separator is returned unchanged.
        /// </summary>
        public static string AddSlash(string str, char aSlash = '\\')
        {
            int i = str.Length;
            if (i == 0 || (str[i - 1] != aSlash))
            {
                return str + aSlash;
            }

            return str;
        }

        public static string GetCurrentDateString()
        {
            return DateTime.Now.ToShortDateString();
        }

        public static string GetCurrentTimeString()
        {
            return DateTime.Now.ToLongTimeString();
        }

        /// <summary>
        /// Uses only the Hours, Minutes and Seconds components, so whole days are dropped: 1 day 2
        /// hours 3 minutes gives "02:03:00". PadRight keeps the result at least eight characters
        /// wide.
        /// </summary>
        public static string TimeString_Elapsed(TimeSpan timeSpan)
        {
            return $"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}".PadRight(8);
        }

        /// <summary>
        /// False when the module is absent or does not implement IServerSecurity.
        /// </summary>
        public static bool IsTechnologySetSupported(string argTechnologySet)
        {
            return (GlobalVars.Client.GetServerModuleByName(WSMServerModuleName) is IServerSecurity sec && sec.IsTechnologySetSupported(argTechnologySet));
        }

        /// <summary>
        /// Square factor table: the row is the source unit index and the column is the target unit
        /// index, with 1 on the diagonal.
        /// </summary>
        public static readonly double[,] MeasureUnitConvert =
        {
            {1, 0.0254, 0.001, 0.00254, 0.1, 0.0000254},
            {39.37007874015748, 1, 0.03937007874015748, 0.1, 3.937007874015748, 0.001},
            {1000, 25.4, 1, 2.54, 100, 0.0254},
            {393.7007874015748, 10, 0.39370078740157477, 1,  39.37007874015748, 0.01},
            {10, 0.254, 0.01, 0.0254, 1, 0.000254},
            {39370.07874015748, 1000, 39.37007874015748, 100, 3937.007874015748, 1}
        };

        /// <summary>
        /// Enum values are used directly as indices, so they must fall within 0 to 5. For example,
        /// 2 converted from unit index 0 to unit index 1 is 2 * 0.0254 = 0.0508.
        /// </summary>
        public static double ConvertMeasureUnits(double aValue, TMeasureUnit fromUnit, TMeasureUnit toUnit)
        {
            return fromUnit == toUnit ? aValue : aValue * MeasureUnitConvert[(int)fromUnit, (int)toUnit];
        }

        /// <summary>
        /// Abs makes the result positive even when the rectangle's edges are given in reverse
        /// order.
        /// </summary>
        public static int Width(this TRect rect)
        {
            return Math.Abs(rect.Right - rect.Left);
        }

        public static int Height(this TRect rect)
        {
            return Math.Abs(rect.Bottom - rect.Top);
        }

        /// <summary>
        /// Integer division truncates, so 1536 gives "1 KB" and 5,000,000,000 gives "4 GB". The int
        /// thresholds are widened to long for the comparisons.
        /// </summary>
        public static string FileSizeString(long aSize)
        {
            if (aSize < 1024)
            {
                return aSize.ToString() + " B";
            }

            if (aSize < 1024 * 1024)
            {
                return (aSize / 1024).ToString() + " KB";
            }

            if (aSize < 1024 * 1024 * 1024)
            {
                return (aSize / (1024 * 1024)).ToString() + " MB";
            }

            return (aSize / (1024 * 1024 * 1024)).ToString() + " GB";
        }

        public static string GetLocaleData()
        {
            return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }

        /// <summary>
        /// Based on the current region, not the UI language.
        /// </summary>
        public static bool CurrentLocaleIsUS()
        {
            return StringUtils.SameText(GetLocaleData(), "US");
        }

        /// <summary>
        /// Returns null when the workspace gives back no path for the new document.
        /// </summary>
        public static IServerDocument CreateNewDocumentFromDocumentKind(string documentKind)
        {
            var newDocumentPath = GlobalVars.DXPWorkSpace.DM_CreateNewDocument(documentKind);

            return string.IsNullOrEmpty(newDocumentPath) ? null : GlobalVars.Client.GetDocumentByPath(newDocumentPath);
        }

        /// <summary>
        /// False when no internal options object exists or the feature is not set.
        /// </summary>
        public static bool UseNewFileMonitoring()
        {
            var internalOptions = GlobalVars.ClientAPI.GetInternalOptions();

            return internalOptions != null && internalOptions.ReadFeatureBoolean("UI.UseNewFileMonitoring", false);
        }

        /// <summary>
        /// Compares interface references against each logical document of the owning project; a
        /// document without a project is never logical.
        /// </summary>
        public static bool IsLogicalDocument(IDXPDocument document)
        {
            var project = document.DM_Project();
            if (project != null)
            {
                for (int i = 0, iCount = project.DM_LogicalDocumentCount(); i < iCount; i++)
                {
                    if (document == project.DM_LogicalDocuments(i))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Probes by creating and deleting a uniquely named temp file. Any exception in either step
        /// reports true, so a missing folder also counts as read-only.
        /// </summary>
        public static bool IsFolderReadOnly(string aFolder, bool aAddPrefixToLongPath = false)
        {
            var tempFile = Path.Combine(aFolder, GenerateNewGuidDelphiLikeString() + ".tmp");
            if (aAddPrefixToLongPath)
            {
                tempFile = AddPrefixIfTooLong(tempFile);
            }

            try
            {
                File.Create(tempFile).Close();
                File.Delete(tempFile);
                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Long paths of 248 characters or more get the extended-length prefix, unless they already
        /// carry it.
        /// </summary>
        public static string AddPrefixIfTooLong(string aPath)
        {
            //MAX_PATH https://msdn.microsoft.com/en-us/library/windows/desktop/aa365247.aspx
            if (aPath.Length >= 248 && !aPath.StartsWith(@"\\?\"))
            {
                return @"\\?\" + aPath;
            }

            return aPath;
        }

        /// <summary>
        /// Order-sensitive weighted sum of character codes: "ab" gives 1*97 + 2*98 = 293. Different
        /// strings can share a value, and large sums wrap under unchecked int arithmetic.
        /// </summary>
        public static int GetHashID_ForString(string s)
        {
            var res = 0;
            for (int i = 1, iCount = s.Length; i <= iCount; i++)
            {
                res += i * (short)s[i - 1];
            }

            return res;
        }

        /// <summary>
        /// Produces the braced, upper-case GUID form, for example "{0A1B...}".
        /// </summary>
        public static string GenerateNewGuidDelphiLikeString()
        {
            return "{" + Guid.NewGuid().ToString().ToUpper() + "}";
        }

        public static string GetDirectoryName(string path)
        {
            return StringUtils.Unnull(Path.GetDirectoryName(StringUtils.Unnull(path)));
        }

        /// <summary>
        /// An empty second part yields the first part with a trailing backslash; otherwise
        /// Path.Combine is used, which returns path2 alone when path2 is rooted.
        /// </summary>
        public static string PathCombine(string path1, string path2)
        {
            return string.IsNullOrEmpty(path2) ? AddSlash(path1) : Path.Combine(path1, path2);
        }
        
        /// <summary>
        /// Clears the read-only attribute first so the shell delete is not refused for that reason.
        /// FOF_ALLOWUNDO sends the item to the Recycle Bin, and the other two flags suppress
        /// prompts and progress UI. pFrom is a list that SHFileOperation expects to end with a
        /// double null. Only a zero return counts as success.
        /// </summary>
        public static bool SafeDeleteFileToRecycleBin(string filePath)
        {
            void RemoveReadOnly()
            {
                if (!File.Exists(filePath) && !Directory.Exists(filePath))
                {
                    return;
                }

                var attributes = File.GetAttributes(filePath);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    attributes &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(filePath, attributes);
                }
            }

            RemoveReadOnly();

            var operation = new WindowsApi.SHFILEOPSTRUCT
            {
                wFunc = WindowsApi.FileOperationType.FO_DELETE,
                pFrom = filePath + '\0' + '\0',
                fFlags = WindowsApi.FileOperationFlags.FOF_ALLOWUNDO | WindowsApi.FileOperationFlags.FOF_NOCONFIRMATION | WindowsApi.FileOperationFlags.FOF_SILENT
            };

            return WindowsApi.SHFileOperation(ref operation) == 0;
        }
    }
}
