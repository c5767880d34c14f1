/*
 * Gathers version-control constants in one static holder: file and folder names, command ids,
 * source-control result codes, SVN access scheme names, status texts, special-string keys and
 * cloud command codes. Four read-only dictionaries keyed by TProviderType give each provider an id
 * string, a folder name, a display caption and a default enabled flag. All four list the same
 * seven providers, so a lookup that succeeds in one table succeeds in the others. The class holds
 * no state beyond these values and needs no call order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using RT_ClientServerInterface;
using RT_VCSFileNames;

namespace RT_VcsInterfaces // from Interfaces.pas
{
    public class Consts
    {
        public const string cSCCFileName = "asccprj.scc";
        public const string cOtherDriveFolder = "Copied Files From Other Drives";

        /// <summary>
        /// Fixed numeric command ids; changing a value breaks any code that sends or matches the
        /// same number.
        /// </summary>
        public const int
            CM_VCSGETSTATUS = 1325,
            CM_VCSGETREVISIONS = 1326,
            CM_VCSTERMINATE = 1328;

        /// <summary>
        /// Result codes grouped by sign: SCC_OK is 0, informational codes run from 1 to 7 and error
        /// codes from -1 to -28. A test for 0 or above therefore separates non-errors from errors;
        /// SCC_I_RELOADFILE (5) passes it, while SCC_E_FILENOTEXIST (-28) does not.
        /// </summary>
        public const int
            SCC_I_PARTIALCOMMIT = 7,
            SCC_I_FILEDIFFERS = 6,
            SCC_I_RELOADFILE = 5,
            SCC_I_FILENOTAFFECTED = 4,
            SCC_I_PROJECTCREATED = 3,
            SCC_I_OPERATIONCANCELED = 2,
            SCC_I_ADV_SUPPORT = 1,
            SCC_OK = 0,
            SCC_E_INITIALIZEFAILED = -1,
            SCC_E_UNKNOWNPROJECT = -2,
            SCC_E_COULDNOTCREATEPROJECT = -3,
            SCC_E_NOTCHECKEDOUT = -4,
            SCC_E_ALREADYCHECKEDOUT = -5,
            SCC_E_FILEISLOCKED = -6,
            SCC_E_FILEOUTEXCLUSIVE = -7,
            SCC_E_ACCESSFAILURE = -8,
            SCC_E_CHECKINCONFLICT = -9,
            SCC_E_FILEALREADYEXISTS = -10,
            SCC_E_FILENOTCONTROLLED = -11,
            SCC_E_FILEISCHECKEDOUT = -12,
            SCC_E_NOSPECIFIEDVERSION = -13,
            SCC_E_OPNOTSUPPORTED = -14,
            SCC_E_NONSPECIFICERROR = -15,
            SCC_E_OPNOTPERFORMED = -16,
            SCC_E_TYPENOTSUPPORTED = -17,
            SCC_E_VERIFYMERGE = -18,
            SCC_E_FIXMERGE = -19,
            SCC_E_SHELLFAILURE = -20,
            SCC_E_INVALIDUSER = -21,
            SCC_E_PROJECTALREADYOPEN = -22,
            SCC_E_PROJSYNTAXERR = -23,
            SCC_E_INVALIDFILEPATH = -24,
            SCC_E_PROJNOTOPEN = -25,
            SCC_E_NOTAUTHORIZED = -26,
            SCC_E_FILESYNTAXERR = -27,
            SCC_E_FILENOTEXIST = -28;

        /// <summary>
        /// Scheme names for SVN access: local file, HTTP and the svn protocol.
        /// </summary>
        public const string cSVNMethod_File = "file";
        public const string cSVNMethod_Http = "http";
        public const string cSVNMethod_SVN = "svn";

        /// <summary>
        /// Lists two TCreateKind values, ckAuto and ckAutoProject, in a shared static array created
        /// once per process.
        /// </summary>
        public static readonly TCreateKind[] cManagedReposCreateKinds = { TCreateKind.ckAuto, TCreateKind.ckAutoProject };

        /// <summary>
        /// Fixed status texts; a string comparison matches them only with the exact wording and
        /// case given here.
        /// </summary>
        public const string cVCSStatusNotInVersionControl = "Not in version control";
        public const string cVCSStatusVersionControlDisabled = "Version control disabled";

        /// <summary>
        /// Length of 8 characters for the short form of a Git revision id string.
        /// </summary>
        public const int cGitRevisionIdShortStringLength = 8;

        /// <summary>
        /// Maps each provider to its id string. ReadOnlyDictionary wraps an inner dictionary that
        /// nothing else references, so the entries cannot change after type initialization.
        /// Indexing with a provider that is not listed throws KeyNotFoundException.
        /// </summary>
        public static readonly IReadOnlyDictionary<TProviderType, string> cVCSProviderTypeIDs = new ReadOnlyDictionary<TProviderType, string>(
            new Dictionary<TProviderType, string>()
            {
                { TProviderType.ptLocalOnly, "None" },
                { TProviderType.ptCVS, "CVS" },
                { TProviderType.ptSVN, "SVN" },
                { TProviderType.ptCloudVCS, "CloudVCS" },
                { TProviderType.ptSVNU, "SVN Unicode" },
                { TProviderType.ptGIT, "GIT" },
                { TProviderType.ptISR, "ISR" }
            });

        /// <summary>
        /// Folder name per provider; only SVN (.svn) and GIT (.git) have a non-empty name.
        /// </summary>
        public static readonly IReadOnlyDictionary<TProviderType, string> cVCSProviderTypeFolders = new ReadOnlyDictionary<TProviderType, string>(
            new Dictionary<TProviderType, string>()
            {
                { TProviderType.ptLocalOnly, "" },
                { TProviderType.ptCVS, "" },
                { TProviderType.ptSVN, ".svn" },
                { TProviderType.ptCloudVCS, "" },
                { TProviderType.ptSVNU, "" },
                { TProviderType.ptGIT, ".git" },
                { TProviderType.ptISR, "" }
            });

        /// <summary>
        /// Human-readable captions per provider, with the same seven keys as the id table.
        /// </summary>
        public static readonly IReadOnlyDictionary<TProviderType, string> cVCSProviderTypeCaptions = new ReadOnlyDictionary<TProviderType, string>(
            new Dictionary<TProviderType, string>()
            {
                { TProviderType.ptLocalOnly, "Don't Use Version Control System" },
                { TProviderType.ptCVS, "CVS - Concurrent Versions System" },
                { TProviderType.ptSVN, "SVN - Subversion" },
                { TProviderType.ptCloudVCS, "CloudVCS - Cloud Version Control System" },
                { TProviderType.ptSVNU, "SVN Unicode - SharpSVN" },
                { TProviderType.ptGIT, "GIT" },
                { TProviderType.ptISR, "ISR - Informal Storage Repository" }
            });

        /// <summary>
        /// Default enabled flags: true for SVN, GIT and ISR, and false for the other four
        /// providers.
        /// </summary>
        public static readonly IReadOnlyDictionary<TProviderType, bool> cVCSProviderTypeDefaultEnabled = new ReadOnlyDictionary<TProviderType, bool>(
            new Dictionary<TProviderType, bool>()
            {
                { TProviderType.ptLocalOnly, false },
                { TProviderType.ptCVS, false },
                { TProviderType.ptSVN, true },
                { TProviderType.ptCloudVCS, false },
                { TProviderType.ptSVNU, false },
                { TProviderType.ptGIT, true },
                { TProviderType.ptISR, true }
            });

        /// <summary>
        /// Name string for the version-control server entry.
        /// </summary>
        public const string CServerName_VersionControl = "VersionControl";

        /// <summary>
        /// Special-string keys come in pairs, a full form and a Short form.
        /// </summary>
        public const string cSpecialStringVersionControlRevNumber = "VersionControl_RevNumber";
        public const string cSpecialStringVersionControlRevNumberShort = "VersionControl_RevNumberShort";

        public const string cSpecialStringVersionControlPrjFolderRevNumber = "VersionControl_PrjFolderRevNumber";
        public const string cSpecialStringVersionControlPrjFolderRevNumberShort = "VersionControl_PrjFolderRevNumberShort";

        /// <summary>
        /// The Prj and Proj spellings are separate constants with different text, so each spelling
        /// matches only itself.
        /// </summary>
        public const string cSpecialStringVersionControlProjFolderRevNumber = "VersionControl_ProjFolderRevNumber";
        public const string cSpecialStringVersionControlProjFolderRevNumberShort = "VersionControl_ProjFolderRevNumberShort";

        /// <summary>
        /// Column command codes 1 and 2 for the cloud provider.
        /// </summary>
        public const int C_CLOUDVCS_COLCMD_TOGGLE = 1;
        public const int C_CLOUDVCS_COLCMD_GETSTATUS = 2;

        /// <summary>
        /// Progress command codes numbered 1 to 3 in start, update and end order.
        /// </summary>
        public const int C_CLOUDVCS_PROGRESS_CMD_START = 1;
        public const int C_CLOUDVCS_PROGRESS_CMD_UPDATE = 2;
        public const int C_CLOUDVCS_PROGRESS_CMD_END = 3;
    }
}
