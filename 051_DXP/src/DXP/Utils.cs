/*
 * Collects the static helpers the client shares. Host dialogs use the host's dialog manager or
 * fall back to WinForms, and status-bar output does nothing when the host objects in GlobalVars
 * are missing. Commands are routed through the client's IProcessLauncher, progress states are kept
 * on a stack, and file ownership uses side-car lock files. Locking runs in order:
 * FileOwnershipRegisterAcquisition writes a '~$<name>_loc' file beside the data file and keeps it
 * open, other instances read it through FileOwnershipDetails and FileOwnershipIsOwnedByOther, and
 * FileOwnershipUnRegisterAcquisition closes the stream before deleting the file. Shared state
 * lives in static fields: the progress stack, the cached viewer flag, the first thread's id, the
 * module handle, and lazily computed runtime, code page and option values. The static constructor
 * fills MelnotroSystemPath and registers the code-page encoding provider before any encoding is
 * resolved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Utils;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using rt_basic;
using Rt_EDMS;

namespace DXP
{
    public static partial class Utils
    {
        public const string LockedFilesRecordName = "LockedFiles.loc";
        public const string SectionName = "LockedFile";
        /// <summary>
        /// These four key names are written as key=value lines into each lock file and matched by
        /// prefix when the file is read back.
        /// </summary>
        public const string LockedFileName = "Filename";
        public const string ComputerName = "ComputerName";
        public const string UserName = "UserName";
        public const string ProcessID = "ProcessID";
        /// <summary>
        /// GetOwnershipFileName wraps the data file name in this prefix and suffix, so board.dat
        /// gets the lock file ~$board.dat_loc in the same folder.
        /// </summary>
        public const string LockFileExtensionSuffix = "_loc";
        public const string LockFileNamePrefix = "~$";
        /// <summary>
        /// Panel name queried by IsPropertiesPanelOpen.
        /// </summary>
        public const string SCHPropertiesPanelName = "SCHInteractivePropertiesPanelView";
        /// <summary>
        /// Key passed to the portal's global service URL lookup in OpenA365Register.
        /// </summary>
        private const string A365SignUp = "A365SignUp";
        /// <summary>
        /// Set once in the static constructor from GetMelnotroSystemPath and always ends with a
        /// directory separator.
        /// </summary>
        public static readonly string MelnotroSystemPath;

        #region Fields

        /// <summary>
        /// Progress stack with its top at the end of the list. PercentInit and
        /// PercentBeginUndeterminedOperation push; PercentFinish and
        /// PercentEndUndeterminedOperation pop only when the top is of their own kind (counted or
        /// marquee). There is no locking around it.
        /// </summary>
        private static List<TPercentState> percentStack = new List<TPercentState>();

        /// <summary>
        /// Warning levels at which FileOwnershipRemoveFilesOwnedByOther collects owner details and
        /// shows a warning. Files owned by others are removed at every level, silently for levels
        /// outside this set.
        /// </summary>
        private static TFileOwnershipWarningLevel[] removeFileWarning =
        {
            TFileOwnershipWarningLevel.eFileOwnershipWarnMessage,
            TFileOwnershipWarningLevel.eFileOwnershipWarnDialog
        };

        /// <summary>
        /// Cache for IsMelnotroViewer: the flag records whether isMelnotroUser holds a real answer,
        /// so the client API is only asked again while no answer has been stored.
        /// </summary>
        private static bool isMelnotroUserSet = false;
        private static bool isMelnotroUser;
        /// <summary>
        /// Gates status-bar output through GuiManagerWhenShowingStatus and the early returns in the
        /// counted Percent helpers.
        /// </summary>
        private static bool commandShowStatus = true;

        /// <summary>
        /// Image indexes handed to the messages manager, chosen from an error level by
        /// GetImageIndexByErrorLevel.
        /// </summary>
        private const int cImageIndexMarker_NoError = 71;
        private const int cImageIndexMarker_Warning = 72;
        private const int cImageIndexMarker_Error = 73;
        private const int cImageIndexMarker_Fatal = 74;
        #endregion



        #region LongPathsSupport

        /// <summary>
        /// Returns the system's Windows ANSI code page identifier, from which EncodingACP is built.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern int GetACP();

        /// <summary>
        /// Read once on first use; a missing options object and an unset feature both give false,
        /// and later option changes are not seen.
        /// </summary>
        private static readonly Lazy<bool> longPathsSupportOption = new Lazy<bool>(() =>
        {
            var options = GlobalVars.InternalOptions;
            return options?.ReadFeatureBoolean("System.LongPathsSupport", false) ?? false;
        });

        public static bool IsLongPathsSupported()
        {
            return longPathsSupportOption.Value;
        }

        #endregion

        #region Locale Encoding

        /// <summary>
        /// Lazy so GetEncodingACP runs only after the static constructor has registered the
        /// code-page provider. Field initializers run before the constructor body, and on runtimes
        /// without built-in ANSI code pages an eager GetEncoding here could fail.
        /// </summary>
        private static readonly Lazy<Encoding> encodingACP = new Lazy<Encoding>(GetEncodingACP);

        private static Encoding GetEncodingACP()
        {
            var codePage = GetACP();
            return Encoding.GetEncoding(codePage);
        }

        /// <summary>
        /// The default text encoding is the system ANSI code page, not UTF-8.
        /// </summary>
        public static Encoding EncodingDefault => EncodingACP;

        public static Encoding EncodingACP => encodingACP.Value;

        #endregion

        #region .Net Runtime

        /// <summary>
        /// Runs before the first use of any static member. It resolves the system folder once and
        /// registers CodePagesEncodingProvider so Encoding.GetEncoding can resolve ANSI code pages
        /// such as the one EncodingACP asks for.
        /// </summary>
        static Utils()
        {
            MelnotroSystemPath = GetMelnotroSystemPath();
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        private static Lazy<DotNetRuntime> currentDotNetRuntime = new Lazy<DotNetRuntime>(GetDotNetRuntime);

        /// <summary>
        /// Classifies the runtime by the prefix of RuntimeInformation.FrameworkDescription. Order
        /// matters: the generic '.NET' test would also match '.NET Framework' and '.NET Native', so
        /// those two are tested first.
        /// </summary>
        private static DotNetRuntime GetDotNetRuntime()
        {
            string description = RuntimeInformation.FrameworkDescription;
            if (string.IsNullOrEmpty(description))
            {
                return DotNetRuntime.Unknown;
            }

            if (description.StartsWith("Mono"))
            {
                return DotNetRuntime.Mono;
            }

            if (description.StartsWith(".NET Framework"))
            {
                return DotNetRuntime.NetFramework;
            }
            else if (description.StartsWith(".NET Native"))
            {
                return DotNetRuntime.NetNative;
            }
            else if (description.StartsWith(".NET Core") || description.StartsWith(".NET"))
            {
                return DotNetRuntime.NetCore;
            }

            return DotNetRuntime.Unknown;
        }

        public static DotNetRuntime CurrentDotNetRuntime => currentDotNetRuntime.Value;

        #endregion

        #region MelnotroSystemPath

        /// <summary>
        /// Walks up from the executable folder and returns the first folder (starting with the
        /// startup folder itself) that has a 'System' subfolder, with a trailing separator added.
        /// For a startup path Root\App\Bin it tries Root\App\Bin\System, then Root\App\System, then
        /// Root\System; Path.GetDirectoryName returns null at the root, which ends the loop.
        /// </summary>
        private static string GetMelnotroSystemPath()
        {
            for (string path = Application.StartupPath; !string.IsNullOrEmpty(path); path = Path.GetDirectoryName(path))
            {
                string systemPath = Path.Combine(path, "System");
                if (Directory.Exists(systemPath))
                {
                    return systemPath + Path.DirectorySeparatorChar;
                }
            }

            // No System folder exists anywhere up the chain, so the expected location under the
            // startup folder is returned even though it does not exist.
            return $"{Application.StartupPath}\\System\\";
        }

        #endregion

        #region HourGlass
        /// <summary>
        /// Forwards the cursor index as an int to the host client's BeginCursor, matched by
        /// EndCursor in EndHourGlass; without a client API both calls do nothing.
        /// </summary>
        public static void BeginHourGlass(CursorIndex cursor = CursorIndex.crHourGlass)
        {
            GlobalVars.ClientAPI?.BeginCursor((int)cursor);
        }

        public static void EndHourGlass()
        {
            GlobalVars.ClientAPI?.EndCursor();
        }
        #endregion

        #region AlphaNumericComparator
        /// <summary>
        /// Compares two paths after resolving each to a full path, ignoring case. Relative names
        /// resolve against the current directory, so 'a.txt' matches 'C:\Dir\A.TXT' when the
        /// current directory is C:\Dir. Null and empty inputs are compared unchanged, so null
        /// matches null but not an empty string.
        /// </summary>
        public static bool SameFileName(string fileName1, string fileName2)
        {
            if (!string.IsNullOrEmpty(fileName1))
            {
                fileName1 = Path.GetFullPath(fileName1);
            }

            if (!string.IsNullOrEmpty(fileName2))
            {
                fileName2 = Path.GetFullPath(fileName2);
            }
            
            return string.Equals(fileName1, fileName2, StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// Shared comparator instances: this one compares with the current culture, the Delphi-like
        /// one compares ordinally ignoring case with its second flag set.
        /// </summary>
        private static AlphaNumericComparator alphaNumericComparator =
            new AlphaNumericComparator(StringComparison.CurrentCulture, false);

        public static AlphaNumericComparator AlphaNumericComparator => alphaNumericComparator;

        private static AlphaNumericComparator alphaNumericDelphiLikeComparator =
            new AlphaNumericComparator(StringComparison.OrdinalIgnoreCase, true);

        public static AlphaNumericComparator AlphaNumericDelphiLikeComparator => alphaNumericDelphiLikeComparator;
        #endregion

        #region QueryInterface

        /// <summary>
        /// The standard COM interface identifier of IUnknown.
        /// </summary>
        public static Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        /// <summary>
        /// Asks an object whether it implements the COM interface iid. On success, result holds the
        /// runtime wrapper for that interface; a null object or a failing QueryInterface gives null
        /// and false.
        /// </summary>
        public static bool COMObjectSupports(object obj, Guid iid, out object result)
        {
            if (obj is null)
            {
                result = null;
                return false;
            }

            // GetIUnknownForObject adds a COM reference, which the outer finally releases on every
            // path.
            IntPtr iptr = Marshal.GetIUnknownForObject(obj);

            try
            {
                // A successful QueryInterface hands back an extra reference on the interface
                // pointer. The inner finally releases it after GetObjectForIUnknown has taken its
                // own reference through the wrapper.
                int hr = Marshal.QueryInterface(iptr, ref iid, out IntPtr itfGUID);
                try
                {
                    // Only an HRESULT of 0 (S_OK) counts as support.
                    if (hr == 0)
                    {
                        result = Marshal.GetObjectForIUnknown(itfGUID);
                        return true;
                    }
                    else
                    {
                        result = null;
                        return false;
                    }
                }
                finally
                {
                    if (itfGUID != IntPtr.Zero)
                    {
                        Marshal.Release(itfGUID);
                    }
                }
            }
            finally
            {
                Marshal.Release(iptr);
            }
        }

        #endregion

        #region GetLastErrorMessage
        /// <summary>
        /// Must run straight after the failing native call, because Marshal.GetLastWin32Error only
        /// reports the most recent error saved from a P/Invoke declared with SetLastError.
        /// </summary>
        public static string GetLastErrorMessage()
        {
            int lastError = Marshal.GetLastWin32Error();
            return GetErrorMessage(lastError);
        }

        /// <summary>
        /// Win32Exception looks up the system's message text for the code in the system language.
        /// </summary>
        public static string GetErrorMessage(int lastError)
        {
            return new Win32Exception(lastError).Message;
        }
        #endregion

        #region GetMainModuleHandle

        /// <summary>
        /// Captured when the Utils type is first initialized, so IsMainThread compares against
        /// whichever thread first touched Utils.
        /// </summary>
        private static int mainThreadId = Thread.CurrentThread.ManagedThreadId;

        public static bool IsMainThread => Thread.CurrentThread.ManagedThreadId == mainThreadId;

        /// <summary>
        /// Cached module handle; zero means it has not been found yet.
        /// </summary>
        private static IntPtr mainModuleHandle = IntPtr.Zero;
        
        /// <summary>
        /// Looks the handle up once: the named wrapper DLL if it is loaded in the process, else the
        /// result of the null-name lookup. Later calls return the cached value, but if both lookups
        /// give zero the lookup repeats on the next call.
        /// </summary>
        public static IntPtr GetMainModuleHandle()
        {
            if (mainModuleHandle == IntPtr.Zero)
            {
                mainModuleHandle = WindowsAPI.GetModuleHandle("DefaultClientWrapper.dll");
                if (mainModuleHandle == IntPtr.Zero)
                {
                    mainModuleHandle = WindowsAPI.GetModuleHandle(null);
                }
            }
            
            return mainModuleHandle;
        }

        #endregion

        #region RaiseSafecallExceptionIfFailed
        /// <summary>
        /// Turns a failing HRESULT into an exception. Null, 0 (S_OK) and 1 (S_FALSE) pass silently.
        /// Any other value goes to Marshal.GetExceptionForHR, and nothing is thrown when that gives
        /// null, as it does for other non-negative success codes.
        /// </summary>
        public static void RaiseSafecallExceptionIfFailed(int? hr)
        {
            if (hr.HasValue && hr != 0 && hr != 1)
            {
                Exception e = Marshal.GetExceptionForHR(hr.Value);
                if (e != null)
                {
                    throw e;
                }
            }
        }
        #endregion

        /// <summary>
        /// Strips a leading prefix and one dot right after it. ('Project.Compile', 'Project') gives
        /// 'Compile', ('ProjectX', 'Project') gives 'X', and a string not starting with the prefix
        /// comes back unchanged. IndexOf(string) compares with the current culture.
        /// </summary>
        public static string CutNotificationLeft(string argStr, string argSubStr)
        {
            string result = argStr;
            if (argStr.IndexOf(argSubStr) == 0)
            {
                result = argStr.Substring(argSubStr.Length);
                if (result.Length > 0 && result[0] == '.')
                {
                    result = result.Substring(1);
                }
            }

            return result;
        }

        #region DXPNavigateTo
        /// <summary>
        /// Uses the host navigator when the client API provides one; otherwise the link is passed
        /// to SafeStartProcess.
        /// </summary>
        public static void DXPNavigateTo(string link)
        {
            var navigator = GlobalVars.ClientApi?.GetDxpNavigator();
            if (navigator != null)
            {
                navigator.DXPNavigateTo(link);
            }
            else
            {
                link.SafeStartProcess();
            }
        }

        /// <summary>
        /// Unlike DXPNavigateTo there is no fallback: without a client API or navigator nothing
        /// happens.
        /// </summary>
        public static void DXPNavigateInNewWindow(string link)
        {
            GlobalVars.ClientApi?.GetDxpNavigator()?.DXPNavigateInNewWindow(link);
        }
        #endregion
        #region NotificationStartsFrom
        /// <summary>
        /// Examples: ('A.B', 'A') and ('A', 'A') give true, ('AB', 'A') and ('B.A', 'A') give
        /// false.
        /// </summary>
        public static bool NotificationStartsFrom(string argStr, string argSubStr)
        {
            // True when the string starts with the prefix and either equals it exactly or has '.'
            // as the character right after the prefix.
            return (argStr.IndexOf(argSubStr) == 0 && (argSubStr.Length == argStr.Length || argStr[argSubStr.Length] == '.'));
        }
        #endregion
        #region ProcessKeyByClient

        /// <summary>
        /// Offers a key to the host's hotkey buffer together with the modifier keys held at the
        /// moment of the call, and runs the current hotkey when the buffer accepts it. Returns true
        /// only in that case; with no GUI manager the key is left unhandled.
        /// </summary>
        public static bool ProcessKeyByClient(ushort keyID)
        {
            bool result = false;
            IGUIManager gUIManager = GlobalVars.GUIManager;
            if (gUIManager != null)
            {
                Keys modifierKeys = Control.ModifierKeys;
                bool altKey = (modifierKeys & Keys.Alt) != 0;
                bool controlKey = (modifierKeys & Keys.Control) != 0;
                bool shiftKey = (modifierKeys & Keys.Shift) != 0;

                // The arguments go in the order alt, shift, control, unlike the order of the
                // locals above.
                if (gUIManager.AddKeyToBuffer(keyID, altKey, shiftKey, controlKey))
                {
                    gUIManager.LaunchCurrentHotkey();
                    result = true;
                }
            }


            return result;
        }
        #endregion
        #region MessageRouterGetStateMainWindowHandle
        /// <summary>
        /// Zero when no client is set.
        /// </summary>
        public static IntPtr MessageRouterGetStateMainWindowHandle()
        {
            if (GlobalVars.Client != null)
            {
                return GlobalVars.Client.GetRealMainWindowHandle();
            }
            return IntPtr.Zero;
        }
        #endregion
        #region MessageRouterSendCommandToModule
        /// <summary>
        /// Wraps the parameter string in a StringBuilder so the module can write a reply into it,
        /// then copies the builder's text back into argParameters.
        /// </summary>
        public static void MessageRouterSendCommandToModule(string argProcess, ref string argParameters, IServerDocumentView argDocumentView = null)
        {
            var argParameters2 = new StringBuilder(argParameters);
            MessageRouterSendCommandToModule(argProcess, argParameters2, argDocumentView);
            argParameters = argParameters2.ToString();
        }
        #endregion
        #region MessageRouterGetCommandEnabled
        /// <summary>
        /// Asks for the full command state and returns only the enabled flag. All flags start
        /// false, so a missing client means disabled.
        /// </summary>
        public static bool MessageRouterGetCommandEnabled(string argProcess, string argParameters, IServerDocumentView argDocumentView)
        {
            bool enabled = false;
            bool @checked = false;
            bool visible = false;
            string caption = String.Empty;
            string imageFile = String.Empty;

            MessageRouterGetCommandState(argProcess, argParameters, argDocumentView, ref enabled, ref @checked, ref visible, ref caption, ref imageFile);

            return enabled;
        }
        #endregion
        #region MessageRouterGetCommandState
        /// <summary>
        /// Queries the command state through the client's IProcessLauncher. When the client is
        /// missing or is not a launcher, the ref values keep what the caller passed in.
        /// </summary>
        public static void MessageRouterGetCommandState(string argProcess, string argParameters, IServerDocumentView argDocumentView, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            if (GlobalVars.Client is IProcessLauncher client)
            {
                client.GetCommandState(
                    new StringBuilder(argProcess), new StringBuilder(argParameters), argDocumentView,
                    ref argEnabled, ref argChecked, ref argVisible,
                    new StringBuilder(argCaption), new StringBuilder(argImageFile));
            }
        }
        #endregion
        #region MessageRouterSendCommandToModule
        /// <summary>
        /// Passes the caller's own builder, so text the module writes into argParameters stays
        /// visible to the caller. The length passed is the builder's current length, or 0 for a
        /// null builder.
        /// </summary>
        public static void MessageRouterSendCommandToModule(string argProcess, StringBuilder argParameters, IServerDocumentView argDocumentView)
        {
            if (GlobalVars.Client != null)
            {
                ((GlobalVars.Client as IProcessLauncher)).SendMessage(new StringBuilder(argProcess), argParameters, argParameters?.Length ?? 0, argDocumentView);
            }
        }
        #endregion
        #region MessageRouterPostCommandToModule
        /// <summary>
        /// Posts rather than sends the command. Returns false without doing anything when the
        /// client is not an IProcessLauncher; otherwise it copies back whatever the builder holds
        /// after the call.
        /// </summary>
        public static bool MessageRouterPostCommandToModule(string argProcess, ref string argParameters, IServerDocumentView argDocumentView)
        {
            if (GlobalVars.Client is IProcessLauncher processLauncher)
            {
                StringBuilder output = new StringBuilder(argParameters);
                processLauncher.PostMessage(new StringBuilder(argProcess), output, argParameters?.Length ?? 0, argDocumentView);
                argParameters = output.ToString();

                return true;
            }
            return false;
        }
        #endregion
        #region CenterControlOnActiveMonitor
        /// <summary>
        /// Centers the control horizontally on the primary screen by taking the left and right
        /// edges minus the control width, halved. For bounds 0..1920 and a 400-pixel-wide control,
        /// x = (0 + 1920 - 400) / 2 = 760. Width and height stay the same.
        /// </summary>
        public static void CenterControlOnActiveMonitor(Control argControl)
        {
            Screen activeMonitor = Screen.PrimaryScreen;
            if (activeMonitor != null)
            {
                argControl.SetBounds(
                    (activeMonitor.Bounds.Left + activeMonitor.Bounds.Right - argControl.Bounds.Width) / 2,
                    (activeMonitor.Bounds.Top + activeMonitor.Bounds.Height - argControl.Bounds.Height) / 2,
                    argControl.Bounds.Width, argControl.Bounds.Height);
            }
        }
        #endregion
        #region IsPropertiesPanelOpen
        /// <summary>
        /// False when there is no GUI manager.
        /// </summary>
        public static bool IsPropertiesPanelOpen()
        {
            return GlobalVars.GUIManager?.GetPanelIsOpen(Utils.SCHPropertiesPanelName) ?? false;
        }
        #endregion

        #region FileOwnershipRemoveFilesOwnedByOther
        /// <summary>
        /// Removes, in place, every entry whose lock file names another computer, user or process,
        /// so the list must be modifiable. At the message and dialog levels the owners are grouped
        /// and a single warning pass is shown; other levels remove silently. An empty list returns
        /// at once.
        /// </summary>
        public static void FileOwnershipRemoveFilesOwnedByOther(IList<string> files, TFileOwnershipWarningLevel warningLevel)
        {
            if (!files.Any())
            {
                return;
            }
            
            var filteredFiles = new List<string>();
            var filteredFilesDetails = new List<Owner>();
            // Each entry's lock file is read separately, so a file listed twice is checked, and
            // grouped, twice.
            foreach (var @file in files)
            {
                if (FileOwnershipIsOwnedByOther(@file, out var computerName, out var userName))
                {
                    if (removeFileWarning.Contains(warningLevel))
                    {
                        FileOwnershipRememberFilesDetails(filteredFilesDetails, @file, computerName, userName);
                    }

                    filteredFiles.Add(@file);
                }
            }

            if (filteredFiles.Any())
            {
                if (removeFileWarning.Contains(warningLevel))
                {
                    FileOwnershipWarnListOwnedByOther(filteredFilesDetails, warningLevel);
                }

                // Removes by value through a set, walking backwards so RemoveAt does not shift
                // indexes still to be visited; every duplicate of a flagged name goes. Matching
                // here is exact and case-sensitive.
                var removingList = new HashSet<string>(filteredFiles);
                for (int i = files.Count-1; i >= 0; i--)
                {
                    if (removingList.Contains(files[i]))
                    {
                        files.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the grouped owner list to a dialog or to the message panel. Nothing is shown for
        /// the viewer or for an empty list, and levels other than dialog and message show nothing.
        /// </summary>
        internal static void FileOwnershipWarnListOwnedByOther(List<Owner> filteredFilesDetails, TFileOwnershipWarningLevel warningLevel)
        {
            if (IsMelnotroViewer() || !filteredFilesDetails.Any())
            {
                return;
            }

            if (warningLevel == TFileOwnershipWarningLevel.eFileOwnershipWarnDialog)
            {
                ProcessWarningLevelDialog(filteredFilesDetails);
            }
            else if (warningLevel == TFileOwnershipWarningLevel.eFileOwnershipWarnMessage)
            {
                ProcessWarningLevelMessage(filteredFilesDetails);
            }
        }

        /// <summary>
        /// Adds one message-panel entry per file, repeating its owner's computer and user names.
        /// </summary>
        private static void ProcessWarningLevelMessage(List<Owner> filteredFilesDetails)
        {
            foreach (var owner in filteredFilesDetails)
            {
                foreach (var file in owner.Files)
                {
                    FileOwnershipWarnOwnedByOtherMessage(file, owner.ComputerName, owner.UserName);
                }
            }
        }

        /// <summary>
        /// Builds a single warning with one block per owner. Each block starts with the owner's
        /// Key, lists its files indented by four spaces, and is separated from the next by a blank
        /// line; the save notice comes last.
        /// </summary>
        private static void ProcessWarningLevelDialog(List<Owner> filteredFilesDetails)
        {
            StringBuilder message = new StringBuilder();
            foreach (var detail in filteredFilesDetails)
            {
                if (message.Length > 0)
                {
                    message.AppendLine();
                }
                message.AppendLine($"{detail.Key} is currently using: ");
                foreach (var file in detail.Files)
                {
                    message.AppendLine($"    {file}");
                }
            }
            message.AppendLine();
            message.AppendLine("You will not be able to save your changes.");
            
            ShowWarning(message.ToString());
        }

        /// <summary>
        /// Groups files by owner. An Owner is built for the computer and user; if an entry with the
        /// same Key already exists (current culture, ignoring case) the file is added to it,
        /// otherwise the new Owner is appended with this file. The list keeps the order in which
        /// owners first appear.
        /// </summary>
        internal static void FileOwnershipRememberFilesDetails(List<Owner> filteredFilesDetails, string file, string computerName, string userName)
        {
            var owner = new Owner(computerName, userName);
            var existingOwner = filteredFilesDetails.FirstOrDefault(o => o.Key.Equals(owner.Key, StringComparison.CurrentCultureIgnoreCase));
            if (existingOwner == null)
            {
                owner.Files.Add(file);
                filteredFilesDetails.Add(owner);
            }
            else
            {
                existingOwner.Files.Add(file);
            }
        }
        #endregion
        #region FileOwnershipRegisterAquisition
        /// <summary>
        /// Claims a data file for this process by writing its lock file beside it (file name,
        /// machine, user and process id, one key=value per line) and returning a read-only stream
        /// on that file. The caller owns the stream, keeps it open while holding the file, and
        /// passes it to FileOwnershipUnRegisterAcquisition. Returns null for the viewer or when the
        /// lock file cannot be written.
        /// </summary>
        public static FileStream FileOwnershipRegisterAcquisition(string argDataFileName)
        {
            if (IsMelnotroViewer())
            {
                return null;
            }

            string dataFileName = Path.GetFileName(argDataFileName);
            // Path errors from GetOwnershipFileName are thrown here, before the try, and reach the
            // caller.
            string lockFileName = GetOwnershipFileName(argDataFileName);
            ArrayList content = new ArrayList();
            content.Add($"{LockedFileName}={dataFileName}");
            content.Add($"{ComputerName}={Environment.MachineName}");
            content.Add($"{UserName}={Environment.UserName}");
            content.Add($"{ProcessID}={Process.GetCurrentProcess().Id}");

            try
            {
                // Overwrites any existing lock file. This fails, and null is returned, while
                // another process holds that lock file open, since the held stream shares read
                // access only.
                File.WriteAllLines(lockFileName, (string[])content.ToArray(typeof(string)));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                return null;
            }

            // The stream lets other processes read the details but blocks writers and deletion,
            // which is the condition OwnershipFileIsDangling tests for.
            return new FileStream(lockFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
        #endregion
        #region FileOwnershipWarnOwnedByOther
        /// <summary>
        /// Sends the notice to the message panel or to a dialog, by level; other levels show
        /// nothing.
        /// </summary>
        public static void FileOwnershipWarnOwnedByOther(string argFullFileName, string argComputerName, string argUserName, TFileOwnershipWarningLevel argFileOwnershipWarningLevel)
        {
            if (IsMelnotroViewer())
            {
                return;
            }

            switch (argFileOwnershipWarningLevel)
            {
                case TFileOwnershipWarningLevel.eFileOwnershipWarnMessage:
                    FileOwnershipWarnOwnedByOtherMessage(argFullFileName, argComputerName, argUserName);
                    break;
                case TFileOwnershipWarningLevel.eFileOwnershipWarnDialog:
                    FileOwnershipWarnOwnedByOtherDialog(argFullFileName, argComputerName, argUserName);
                    break;
            }
        }

        /// <summary>
        /// Adds an error-level entry to the workspace messages panel whose action reopens the file
        /// through WorkspaceManager:OpenObject with a FileName parameter. It does nothing for the
        /// viewer or when there is no workspace or messages manager.
        /// </summary>
        public static void FileOwnershipWarnOwnedByOtherMessage(string argFullFileName, string argComputerName, string argUserName)
        {
            if (IsMelnotroViewer())
            {
                return;
            }

            var dxpWorkSpace = GlobalVars.DXPWorkSpace;
            if (dxpWorkSpace == null)
            {
                return;
            }

            var messagesManager = dxpWorkSpace.DM_MessagesManager();
            if (messagesManager == null)
            {
                return;
            }

            string message = Path.GetFileName(argFullFileName) + " is used by " + argUserName + " on " + argComputerName + ". You will not be able to save your changes.";
            string productName = GlobalVars.Client.GetProductName();
            string extraDescription = argFullFileName;
            string actionParameters = "FileName=" + argFullFileName;
            int imageIndex = GetImageIndexByErrorLevel(TErrorLevel.eErrorLevelError);
            messagesManager.AddMessage("[Locked File]", message, productName, extraDescription, "WorkspaceManager:OpenObject", actionParameters, imageIndex, false, string.Empty, string.Empty);
        }

        /// <summary>
        /// Shows the same notice as a warning box through ShowWarning.
        /// </summary>
        public static void FileOwnershipWarnOwnedByOtherDialog(string argFullFileName, string argComputerName, string argUserName)
        {
            if (IsMelnotroViewer())
            {
                return;
            }
          
            ShowWarning(Path.GetFileName(argFullFileName) + " is used and locked by " + argUserName + " on " + argComputerName + ".\nYou will not be able to save your changes.");
        }
        #endregion
        #region FileOwnershipReportAcquisitionMessage
        /// <summary>
        /// Counterpart of the locked-file message, posted with the no-report image when a file
        /// becomes available to this user.
        /// </summary>
        public static void FileOwnershipReportAcquisitionMessage(string argFullFileName, string argComputerName, string argUserName)
        {
            if (IsMelnotroViewer())
            {
                return;
            }

            var dxpWorkSpace = GlobalVars.DXPWorkSpace;
            if (dxpWorkSpace == null)
            {
                return;
            }

            var messagesManager = dxpWorkSpace.DM_MessagesManager();
            if (messagesManager == null)
            {
                return;
            }

            string source = "[Unlocked File]";
            string description = Path.GetFileName(argFullFileName) + " is available for " + argUserName + " on " + argComputerName + ". You will be able to save your changes.";
            string productName = GlobalVars.Client.GetProductName();
            string extraDescription = argFullFileName;
            string actionProcName = "WorkspaceManager:OpenObject";
            string actionParameters = "FileName=" + argFullFileName;
            int imageIndex = GetImageIndexByErrorLevel(TErrorLevel.eErrorLevelNoReport);
            messagesManager.AddMessage(source, description, productName, extraDescription, actionProcName, actionParameters, imageIndex, false, string.Empty, string.Empty);
        }
        #endregion

        #region FileOwnershipIsOwnedByOther
        /// <summary>
        /// Tells whether a lock file exists but nobody holds it. Opening it for read and write
        /// succeeds only when no process keeps it open with the read-only sharing that
        /// FileOwnershipRegisterAcquisition uses. Any open failure, such as a held file or a
        /// permission error, gives false, and so does a missing file.
        /// </summary>
        public static bool OwnershipFileIsDangling(string argLockFileName)
        {
            if (File.Exists(argLockFileName))
            {
                FileStream lockFileHandle = null;
                try
                {
                    lockFileHandle = new FileStream(argLockFileName, FileMode.Open, FileAccess.ReadWrite);
                    return true; // File is not owned by anyone
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.StackTrace);
                    return false;
                }
                finally
                {
                    // The probe stream is closed at once so the caller can delete the file.
                    if (lockFileHandle != null)
                    {
                        lockFileHandle.Close();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A file counts as owned by someone else when its lock file holds all three details and
        /// any of computer name, user name or process id differs from this process. No lock file or
        /// an incomplete one gives false. Any exception, such as an unreadable lock file or a path
        /// with no file name, gives true with both outs left empty.
        /// </summary>
        public static bool FileOwnershipIsOwnedByOther(string argDataFileName, out string argComputerName, out string argUserName)
        {
            bool isOwnedbyOther = false;
            argComputerName = string.Empty;
            argUserName = string.Empty;

            try
            {
                if (FileOwnershipDetails(argDataFileName, out TFileOwnershipDetails details))
                {
                    argComputerName = details.ComputerName;
                    argUserName = details.UserName;
                    // Example: a lock file naming this machine and user but process 4120, read by
                    // process 3880, counts as owned by another, so a second instance on the same
                    // desktop is also kept out.
                    isOwnedbyOther = !(details.ComputerName == Environment.MachineName && details.UserName == Environment.UserName && details.ProcessID == Process.GetCurrentProcess().Id.ToString());
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                isOwnedbyOther = true;
            }

            return isOwnedbyOther;
        }
        #endregion
        #region FileOwnershipClose
        /// <summary>
        /// Releases this process's claim. The held stream is closed and cleared first, because it
        /// blocks deletion; then the lock file is deleted. A path without a folder part stops
        /// before GetOwnershipFileName, which would throw. Nothing at all happens for the viewer.
        /// </summary>
        public static void FileOwnershipUnRegisterAcquisition(string argDataFileName, ref FileStream argLockFileHandle)
        {
            if (IsMelnotroViewer())
            {
                return;
            }

            if (argLockFileHandle != null)
            {
                argLockFileHandle.Close();
                argLockFileHandle = null;
            }

            string directoryName = RtUtils.GetDirectoryName(argDataFileName);
            if (string.IsNullOrEmpty(directoryName))
            {
                return;
            }

            string lockFileName = GetOwnershipFileName(argDataFileName);
            if (File.Exists(lockFileName))
            {
                File.Delete(lockFileName);
            }
        }
        #endregion
        #region GetOwnershipFileName
        /// <summary>
        /// Builds folder + '\' + '~$' + name + '_loc', so D:\Work\board.dat gives
        /// D:\Work\~$board.dat_loc. Throws ArgumentException when RtUtils.GetDirectoryName gives no
        /// folder or the path has no file name, such as a path ending in a separator.
        /// </summary>
        public static string GetOwnershipFileName(string argDataFileName)
        {
            string directoryName = RtUtils.GetDirectoryName(argDataFileName);
            if (string.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentException();
            }

            var fileName = Path.GetFileName(argDataFileName);
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException();
            }

            return directoryName + @"\" + LockFileNamePrefix + fileName + LockFileExtensionSuffix;
        }
        #endregion
        #region FileOwnershipDetails
        /// <summary>
        /// Reads the lock file into argDetails and returns true only when computer, user and
        /// process id were all found. Each line is matched by its leading key name; the value is
        /// the text between the first and second '=', so 'UserName=abc' gives 'abc'. A later line
        /// with the same key overwrites an earlier one, and the Filename line is not stored.
        /// </summary>
        public static bool FileOwnershipDetails(string argDataFileName, out TFileOwnershipDetails argDetails)
        {
            argDetails.ComputerName = string.Empty;
            argDetails.UserName = string.Empty;
            argDetails.ProcessID = string.Empty;
            string directoryName = RtUtils.GetDirectoryName(argDataFileName);
            if (string.IsNullOrEmpty(directoryName))
            {
                return false;
            }

            string lockFileName = GetOwnershipFileName(argDataFileName);
            if (!File.Exists(lockFileName))
            {
                return false;
            }

            foreach (var nameValue in File.ReadAllLines(lockFileName))
            {
                string[] names = nameValue.Split(new char[] { '=' });
                if (nameValue.StartsWith(ComputerName))
                {
                    argDetails.ComputerName = names[1];
                }
                else if (nameValue.StartsWith(UserName))
                {
                    argDetails.UserName = names[1];
                }
                else if (nameValue.StartsWith(ProcessID))
                {
                    argDetails.ProcessID = names[1];
                }
            }

            return !(string.IsNullOrEmpty(argDetails.ComputerName) || string.IsNullOrEmpty(argDetails.UserName) || string.IsNullOrEmpty(argDetails.ProcessID));
        }
        #endregion
        #region FileOwnershipCleanDanglingOwnershipFile
        /// <summary>
        /// Deletes a data file's lock file only when OwnershipFileIsDangling finds it unheld, such
        /// as one left behind by a process that ended without unregistering; a held lock file is
        /// left alone.
        /// </summary>
        public static void FileOwnershipCleanDanglingOwnershipFile(string argDataFileName)
        {
            string directoryName = RtUtils.GetDirectoryName(argDataFileName);
            if (string.IsNullOrEmpty(directoryName))
            {
                return;
            }

            var lockFileName = GetOwnershipFileName(argDataFileName);
            if (OwnershipFileIsDangling(lockFileName))
            {
                File.Delete(lockFileName);
            }
        }
        #endregion
        #region FileOwnershipSaveStringsToFile
        /// <summary>
        /// Writes each string as a line to aFileName, refusing with a panel message and false when
        /// another party owns the file. If the file is open as a client document, its data file
        /// handle is released for the write and reacquired in the finally, even when writing
        /// throws; write errors reach the caller. A null encoding uses StreamWriter's default,
        /// UTF-8 without a byte order mark.
        /// </summary>
        public static bool FileOwnershipSaveStringsToFile(IStrings aStrings, string aFileName, Encoding encoding = null)
        {
            if (FileOwnershipIsOwnedByOther(aFileName, out var computerName, out var userName))
            {
                Utils.FileOwnershipWarnOwnedByOther(aFileName, computerName, userName, TFileOwnershipWarningLevel.eFileOwnershipWarnMessage);
                return false;
            }

            IServerDocument doc = GlobalVars.Client?.GetDocumentByPath(aFileName);
            if (doc != null)
            {
                doc.ReleaseDataFileHandle();
            }

            try
            {
                using (var sw = encoding == null 
                           ? new StreamWriter(aFileName, false) 
                           : new StreamWriter(aFileName, false, encoding))
                {
                    int stringsCount = aStrings.GetCount();
                    for (int i = 0; i < stringsCount; i++)
                    {
                        sw.WriteLine(aStrings.GetItem(i));
                    }

                    sw.Close(); 
                }

                return true;
            }
            finally
            {
                if (doc != null)
                {
                    doc.AcquireDataFileHandle();
                }
            }
        }
        /// <summary>
        /// Moves a freshly written temporary file over its destination. Equal names, ignoring case,
        /// are a successful no-op. If the destination is owned by another party, the temporary file
        /// is deleted and false returned with a panel warning; a failed rename also deletes the
        /// temporary file and returns false. A missing source returns true without touching the
        /// destination.
        /// </summary>
        public static bool FileOwnership_MoveTempFile(string srcFileName, string dstFileName)
        {
            if (string.Equals(srcFileName, dstFileName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (FileOwnershipIsOwnedByOther(dstFileName, out var computerName, out var userName))
            {
                FileOwnershipWarnOwnedByOther(dstFileName, computerName, userName, TFileOwnershipWarningLevel.eFileOwnershipWarnMessage);

                if (FileExists(srcFileName)) 
                {
                    File.Delete(srcFileName);
                }
                return false;
            }

            // The document looked up is the one at the source path; its handle is released around
            // the move and reacquired in the finally.
            IServerDocument doc = GlobalVars.Client?.GetDocumentByPath(srcFileName);
            if (doc != null)
            {
                doc.ReleaseDataFileHandle();
            }

            try
            {
                if (FileExists(srcFileName))
                {
                    // The two-argument File.Move does not overwrite, so an existing destination is
                    // deleted first; between the delete and the move no destination file exists.
                    if (FileExists(dstFileName)) 
                    {
                        File.Delete(dstFileName);
                    }

                    if (!RenameFile(srcFileName, dstFileName)) 
                    {
                        File.Delete(srcFileName);
                        return false;
                    }
                }
            }
            finally
            {
                if(doc != null)
                {
                    doc.AcquireDataFileHandle();
                }
            }

            return true;
        }


        #endregion

        #region AddSlash
        /// <summary>
        /// Appends argSlash unless the string already ends with it: ('C:\Dir', '\') gives
        /// 'C:\Dir\', and an empty string gives just the slash.
        /// </summary>
        public static string AddSlash(string argStr, char argSlash)
        {
            int stringLength = argStr.Length;
            if (stringLength == 0 || argStr[stringLength - 1] != argSlash)
            {
                return argStr + argSlash;
            }
            return argStr; // String already ends with '\'
        }
        #endregion

        #region ShowWarning
        /// <summary>
        /// Uses the host's dialog manager when the client API provides one, otherwise a WinForms
        /// MessageBox; a null or empty caption becomes 'Warning'.
        /// </summary>
        public static void ShowWarning(string argText, string argCaption = "")
        {
            string caption = string.IsNullOrEmpty(argCaption) ? "Warning" : argCaption;
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                uIDialogManager.ShowWarning(argText, caption);
                return;
            }

            MessageBox.Show(argText, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion
        #region ShowInfo
        /// <summary>
        /// Same routing as ShowWarning, with 'Information' as the default caption.
        /// </summary>
        public static void ShowInfo(string argText, string argCaption = "")
        {
            string caption = string.IsNullOrEmpty(argCaption) ? "Information" : argCaption;
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                uIDialogManager.ShowInfo(argText, caption);
                return;
            }

            MessageBox.Show(argText, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region ShowError
        /// <summary>
        /// Same routing as ShowWarning, with 'Error' as the default caption.
        /// </summary>
        public static void ShowError(string argText, string argCaption = "")
        {
            string caption = string.IsNullOrEmpty(argCaption) ? "Error" : argCaption;
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                uIDialogManager.ShowError(argText, caption);
                return;
            }

            MessageBox.Show(argText, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region ShowMessage

        /// <summary>
        /// Shows an information box with an empty caption through the same routing.
        /// </summary>
        public static void ShowMessage(string argText)
        {
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                uIDialogManager.ShowInfo(argText, string.Empty);
                return;
            }

            MessageBox.Show(argText, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion ShowMessage

        #region ConfirmOKCancel
        /// <summary>
        /// True only when OK is chosen; closing the fallback box gives Cancel and so false.
        /// </summary>
        public static bool ConfirmOKCancel(string argText)
        {
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                return uIDialogManager.ConfirmOKCancel(argText, string.Empty);
            }

            return (MessageBox.Show(argText, string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK);
        }
        #endregion
        #region ConfirmNoYes
        /// <summary>
        /// True only for Yes.
        /// </summary>
        public static bool ConfirmNoYes(string argText)
        {
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                return uIDialogManager.ConfirmNoYes(argText, string.Empty);
            }

            return (MessageBox.Show(argText, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

        /// <summary>
        /// Always uses the WinForms box, never the host dialog manager, so it also works without a
        /// client API.
        /// </summary>
        public static bool ConfirmNoYesWithExclamation(string argText)
        {
            return (MessageBox.Show(argText, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
        }
        #endregion
        #region ConfirmNoYesCancel
        /// <summary>
        /// The fallback casts the WinForms DialogResult to TDialogResult by numeric value, so the
        /// result is whichever TDialogResult member has that number.
        /// </summary>
        public static TDialogResult ConfirmNoYesCancel(string argText)
        {
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                return uIDialogManager.ConfirmNoYesCancel(argText, string.Empty);
            }

            return (TDialogResult)MessageBox.Show(argText, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        #endregion
        #region ConfirmNoYesCancelWithCaption
        /// <summary>
        /// Takes the caption first, while the host call and MessageBox take the text first.
        /// </summary>
        public static TDialogResult ConfirmNoYesCancelWithCaption(string argCaption, string argText)
        {
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                return uIDialogManager.ConfirmNoYesCancel(argText, argCaption);
            }

            return (TDialogResult)MessageBox.Show(argText, argCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        #endregion
        #region ConfirmNoYesWithCaption
        /// <summary>
        /// Caption and text are swapped into the host's (text, caption) order.
        /// </summary>
        public static bool ConfirmNoYesWithCaption(string argCaption, string argText)
        {
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                return uIDialogManager.ConfirmNoYes(argText, argCaption);
            }

            return (MessageBox.Show(argText, argCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }
        #endregion
        #region ConfirmNoYesWithCaption
        /// <summary>
        /// The warning icon only appears in the WinForms fallback; the host path makes the same
        /// call as ConfirmNoYesWithCaption.
        /// </summary>
        public static bool ConfirmNoYesWithCaptionExclamation(string argCaption, string argText)
        {
            var uIDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
            if (uIDialogManager != null)
            {
                return uIDialogManager.ConfirmNoYes(argText, argCaption);
            }

            return (MessageBox.Show(argText, argCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
        }
        #endregion
        #region ServerOptionsReader
        /// <summary>
        /// Null when no OptionsManager instance exists; otherwise the global reader for the server,
        /// or the per-server reader with an empty second argument.
        /// </summary>
        public static IOptionsReader ServerOptionsReader(string serverName, bool isGlobal = false)
        {
            if (OptionsManager.Instance is not {} om)
            {
                return null;
            }

            if (isGlobal)
            {
                return om.GetGlobalOptionsReader(serverName);
            }
            return om.GetOptionsReader(serverName, string.Empty);
        }
        #endregion
        #region ServerOptionsWriter
        /// <summary>
        /// Mirrors ServerOptionsReader for writers.
        /// </summary>
        public static IOptionsWriter ServerOptionsWriter(string serverName, bool isGlobal = false)
        {
            if (OptionsManager.Instance is not {} om)
            {
                return null;
            }

            if (isGlobal)
            {
                return om.GetGlobalOptionsWriter(serverName);
            }
            return om.GetOptionsWriter(serverName);
        }
        #endregion
        #region IsMelnotroViewer
        /// <summary>
        /// Caches the viewer flag the first time the client API is available. While the API is
        /// missing, false is returned without caching, so later calls ask again. The file-ownership
        /// helpers that check this return early for the viewer.
        /// </summary>
        public static bool IsMelnotroViewer()
        {
            if(!isMelnotroUserSet)
            {
                var clientAPI  = GlobalVars.Client.GetClientAPI();
                if (clientAPI == null)
                {
                    return false;
                }

                isMelnotroUser = clientAPI.IsMelnotroViewer();
                isMelnotroUserSet = true;
            }
            return isMelnotroUser;
        }
        #endregion
        #region GetProjectOfDocument
        /// <summary>
        /// With direct set, the project is looked up by path alone. Otherwise the project of a
        /// document open at that path is preferred, with the path lookup as fallback. Null without
        /// a workspace.
        /// </summary>
        public static IDXPProject GetProjectOfDocument(string argDocPath, bool direct = false)
        {
            IDXPWorkSpace workSpace = GlobalVars.DXPWorkSpace;
            if (workSpace == null)
            {
                return null;
            }

            if (direct)
            {
                return workSpace.DM_GetProjectFromPath(argDocPath);
            }

            var doc = workSpace.DM_GetDocumentFromPath(argDocPath);
            if (doc != null)
            {
                return doc.DM_Project();
            }

            return workSpace.DM_GetProjectFromPath(argDocPath);
        }

        /// <summary>
        /// True only when the project has both a vault GUID and a managed-project GUID, the server
        /// manager is connected, and the connected enterprise vault's GUID equals the project's,
        /// ignoring case.
        /// </summary>
        public static bool IsConnectedToProjectServer(IDXPProject project)
        {
            if (string.IsNullOrEmpty(project.DM_VaultGUID()) || string.IsNullOrEmpty(project.DM_ManagedProjectGUID()))
            {
                return false;
            }

            var dxpServerManager = Edms.GetDxpServerManager();
            if (dxpServerManager == null || !dxpServerManager.IsConnected())
            {
                return false;
            }

            var vaultGuid = dxpServerManager.GetEnterpriseVault()?.GetVaultGUID();
            return string.Equals(vaultGuid, project.DM_VaultGUID(), StringComparison.OrdinalIgnoreCase);
        }
        #endregion
        #region SpecialFolderMyDesigns
        /// <summary>
        /// Empty when the client API is missing.
        /// </summary>
        public static string SpecialFolderMyDesigns()
        {
            IClientAPI_Interface clientAPI = GlobalVars.Client.GetClientAPI();
            if (clientAPI == null)
            {
                return string.Empty;
            }
            return clientAPI.SpecialFolder_MyDesigns();
        }
        #endregion

        #region RunCommand
        /// <summary>
        /// Runs a command against the client's current view. Both overloads go to the string
        /// overload below, which discards anything the module writes back.
        /// </summary>
        public static void RunCommand(string argIdString, string argSpecialParameter)
        {
            IServerDocumentView view = GlobalVars.Client.GetCurrentView();
            Utils.MessageRouterSendCommandToModule(argIdString, argSpecialParameter, view);
        }

        public static void RunCommand(string argIdString, string argSpecialParameter, IServerDocumentView argDocumentView)
        {
            Utils.MessageRouterSendCommandToModule(argIdString, argSpecialParameter, argDocumentView);
        }
        /// <summary>
        /// Wraps both strings in fresh builders, so unlike the ref-string overload no reply is
        /// returned. argParameters must not be null, since its length is read.
        /// </summary>
        public static void MessageRouterSendCommandToModule(string argProcess, string argParameters, IServerDocumentView argDocumentView = null)
        {
            if (GlobalVars.Client != null)
            {
                ((GlobalVars.Client as IProcessLauncher)).SendMessage(new StringBuilder(argProcess), new StringBuilder(argParameters), argParameters.Length, argDocumentView);
            }
        }
        #endregion RunCommand


        #region StringReplace
        /// <summary>
        /// Replaces the first or every occurrence of argOldPattern. With argIgnoreCase the search
        /// runs on upper-cased copies while slices are cut from the original, so untouched text
        /// keeps its case. Trace for ('aXbx', 'x', '-', all, ignore case): 'AXBX' has a match at 1,
        /// result 'a-', remainder 'bx'; 'BX' has a match at 1, result 'a-b-', remainder empty; the
        /// search text is now empty and the loop ends. An empty argStr skips the loop and returns
        /// null.
        /// </summary>
        public static string StringReplace(string argStr, string argOldPattern, string argNewPattern, bool argReplaceAll, bool argIgnoreCase)
        {
            string result = null;
            string cutStr = argStr;
            string oldPattern = argOldPattern;
            if (argIgnoreCase)
            {
                cutStr = cutStr.ToUpper();
                oldPattern = oldPattern.ToUpper();
            }
            string remainingStr = argStr;
            while (cutStr != string.Empty)
            {
                int index = cutStr.IndexOf(oldPattern);
                if (index < 0)
                {
                    // No more matches: append the untouched tail and stop.
                    result += remainingStr;
                    break;
                }

                result += remainingStr.Substring(0, index) + argNewPattern;
                remainingStr = remainingStr.Substring(index + oldPattern.Length);
                // Single replacement: the rest is copied unchanged after the first hit.
                if (!argReplaceAll)
                {
                    result += remainingStr;
                    break;
                }

                cutStr = cutStr.Substring(index + oldPattern.Length);
            }

            return result;
        }
        #endregion StringReplace

        #region GetTemporaryFileName
        /// <summary>
        /// Creates an empty, uniquely named file in the system temp folder and returns its path.
        /// </summary>
        public static string GetTemporaryFileName()
        {
            return Path.GetTempFileName();
        }
        /// <summary>
        /// Only builds a name and creates no file. The random name is appended to argBaseFolder
        /// without a separator, so the folder should already end with one (see AddSlash).
        /// </summary>
        public static string GetTemporaryFileName(string argBaseFolder)
        {
            return argBaseFolder + Path.GetRandomFileName(); 
        }
        #endregion GetTemporaryFileName
        #region GetStringPrefixAndIndex
        /// <summary>
        /// Case-insensitive prefix test. When it matches, the IndexOf search finds the prefix at
        /// the start, so argIndex becomes 0; otherwise it stays -1.
        /// </summary>
        public static bool GetStringPrefixAndIndex(string argStr, string argPrefix, out int argIndex)
        {
            argIndex = -1;
            if (argStr.StartsWith(argPrefix, StringComparison.OrdinalIgnoreCase))
            {
                argIndex = argStr.IndexOf(argPrefix, StringComparison.OrdinalIgnoreCase);
                return true;
            }
            return false;
        }

        #endregion GetStringPrefixAndIndex

        #region CommandShowStatus

        /// <summary>
        /// Null whenever commandShowStatus is false, which turns each status-bar helper that uses
        /// it into a no-op.
        /// </summary>
        private static IGUIManager GuiManagerWhenShowingStatus => commandShowStatus ? GlobalVars.GUIManager : null;

        /// <summary>
        /// Forwards a slot index and text to the GUI manager's status bar; the helpers below send
        /// fixed negative indexes, which the GUI manager interprets.
        /// </summary>
        public static void StatusBarSetState(int argIndex, string argStr)
        {
            GuiManagerWhenShowingStatus?.StatusBar_SetState(argIndex, argStr);
        }

        /// <summary>
        /// Empty when status output is off or there is no GUI manager.
        /// </summary>
        public static string StatusBarGetState(int argIndex)
        {
            return GuiManagerWhenShowingStatus?.StatusBar_GetState(argIndex) ?? String.Empty;
        }
        
        public static void StatusBarSetStateDefault()
        {
            GuiManagerWhenShowingStatus?.StatusBar_SetState(-1, string.Empty);
        }

        /// <summary>
        /// Pairs with StatusBarPopStatus; the counted and marquee Percent helpers push before
        /// showing their text and pop when they finish.
        /// </summary>
        public static void StatusBarPushStatus()
        {
            GuiManagerWhenShowingStatus?.StatusBar_SetState(-3, string.Empty);
        }

        public static void StatusBarPopStatus()
        {
            GuiManagerWhenShowingStatus?.StatusBar_SetState(-4, string.Empty);
        }

        /// <summary>
        /// Asks the current document view to refresh its status bar; without a view, slots 1 to 3
        /// are cleared directly.
        /// </summary>
        public static void StatusBarCleanup()
        {
            var docView = GlobalVars.Client?.GetCurrentView();
            if (docView != null)
            {
                docView.UpdateStatusBar();
            }
            else
            {
                var guiManager = GuiManagerWhenShowingStatus;
                guiManager?.StatusBar_SetState(1, String.Empty);
                guiManager?.StatusBar_SetState(2, String.Empty);
                guiManager?.StatusBar_SetState(3, String.Empty);
            }
        }
        #endregion

        #region PercentState

        /// <summary>
        /// Top of the progress stack. The list indexer throws on an empty stack, so callers check
        /// PercentActive or MarqueeActive first.
        /// </summary>
        public static TPercentState CurrentPercentState()
        {
            return percentStack[percentStack.Count - 1];
        }

        /// <summary>
        /// True when the top entry is a counted progress rather than a marquee; an empty stack
        /// gives false.
        /// </summary>
        public static bool PercentActive()
        {
            return percentStack.Count > 0 && !CurrentPercentState().Marquee;
        }

        public static bool MarqueeActive()
        {
            return percentStack.Count > 0 && CurrentPercentState().Marquee;
        }

        /// <summary>
        /// Starts a counted progress: saves the status bar, shows the initial text, and pushes a
        /// state at count 0 with 0 percent shown. Nested calls stack, and only the innermost one is
        /// updated.
        /// </summary>
        public static void PercentInit(string argInitialString, int argTotalCount)
        {
            if (!commandShowStatus)
            {
                return;
            }

            StatusBarPushStatus();
            StatusBarSetState(-5, argInitialString);
            TPercentState newPercentState = new TPercentState { 
                TotalPercentCount = argTotalCount,
                CurrentPercentCount = 0,
                OldPercent = 0,
                Marquee = false
            };
            percentStack.Add(newPercentState);
        }

        /// <summary>
        /// Ends the innermost counted progress. When a marquee is on top, or the stack is empty,
        /// nothing happens, so a marquee entry is never popped here.
        /// </summary>
        public static void PercentFinish()
        {
            if (!commandShowStatus)
            {
                return;
            }
            if (PercentActive())
            {
                StatusBarSetState(-6, string.Empty);
                StatusBarPopStatus();
                percentStack.RemoveAt(percentStack.Count - 1);
            }
        }

        private static void SetMTWeight(double mTWeight)
        {
        }

        public static void PercentInitMT(string initialString, int totalThreads)
        {
            // MT launch methods are async methods that may be called on other threads, we only initialize percent state on the UI thread
            if (Thread.CurrentThread.ManagedThreadId == System.Windows.Application.Current.Dispatcher.Thread.ManagedThreadId)
            {
                // The total is at least 100: 8 threads give a total of 100, 250 threads give 250.
                int total = Math.Max(100, totalThreads);
                PercentInit(initialString, total);
                SetMTWeight(((double)total) / totalThreads);
            }
        }
        public static void PercentFinishMT()
        {
            // see comments in PercentInitMT
            if (Thread.CurrentThread.ManagedThreadId == System.Windows.Application.Current.Dispatcher.Thread.ManagedThreadId)
            {
                PercentFinish();
            }
        }
        /// <summary>
        /// Advances by argAmountToIncrement. The stored count rises by one less than that and
        /// PercentUpdate adds the last one, so an increment of 5 moves the count from 10 to 15, and
        /// an increment of 0 leaves it unchanged.
        /// </summary>
        public static void PercentUpdateByNumber(int argAmountToIncrement)
        {
            if (!commandShowStatus)
            {
                return;
            }
            if (PercentActive())
            {
                CurrentPercentState().CurrentPercentCount = CurrentPercentState().CurrentPercentCount + argAmountToIncrement - 1;
                PercentUpdate();
            }
        }
        /// <summary>Sets the progress to the count (of the total) and shows it.</summary>
        public static void PercentUpdateSetNumber(int argNumber)
        {
            if (!commandShowStatus)
            {
                return;
            }
            if (PercentActive())
            {
                // PercentUpdate adds one more, so one less than the count is stored.
                CurrentPercentState().CurrentPercentCount = argNumber - 1;
                PercentUpdate();
            }
        }
        /// <summary>
        /// Advances the count by one and turns it into a whole percentage, truncated and capped at
        /// 100, with a zero total treated as done. The status bar then gets one step call per
        /// percentage point gained since the last update. With a total of 200, going from 6 to 7
        /// stays at 3 percent and sends nothing, while a jump to 50 reaches 25 and sends 22 calls.
        /// A lower percentage sends no calls.
        /// </summary>
        public static void PercentUpdate()
        {
            if (!commandShowStatus)
            {
                return;
            }
            if (PercentActive())
            {
                // The state is a reference type, so the changes below update the entry held on the
                // stack.
                TPercentState cps = CurrentPercentState();
                cps.CurrentPercentCount = cps.CurrentPercentCount + 1;
                int percent;
                if (cps.TotalPercentCount == 0)
                {
                    percent = 100;
                }
                else
                {
                    percent = (int)(100.0 * cps.CurrentPercentCount / (1.0 * cps.TotalPercentCount));
                }
                if (percent > 100)
                {
                    percent = 100;
                }
                for (int j = cps.OldPercent; j < percent; j++)
                {
                    StatusBarSetState(-7, string.Empty);
                }
                cps.OldPercent = percent;
            }
        }

        /// <summary>
        /// Pushes a marquee entry for work of unknown length. Unlike PercentInit it does not check
        /// commandShowStatus, so the entry is pushed even when status output is off, and its status
        /// calls then do nothing.
        /// </summary>
        public static void PercentBeginUndeterminedOperation(string argInitialString)
        {
            StatusBarPushStatus();
            StatusBarSetState(-10, argInitialString);
            TPercentState newPercentState = new TPercentState();
            newPercentState.Marquee = true;
            percentStack.Add(newPercentState);
        }

        /// <summary>
        /// Pops only when a marquee is on top, so a counted progress is never removed here.
        /// </summary>
        public static void PercentEndUndeterminedOperation()
        {
            if (MarqueeActive())
            {
                StatusBarSetState(-11, string.Empty);
                StatusBarPopStatus();
                percentStack.RemoveAt(percentStack.Count - 1);
            }
        }

        /// <summary>
        /// Sends only status-bar codes; no stack entry is involved.
        /// </summary>
        public static void PercentBeginComplexOperation(string argInitialString)
        {
            StatusBarSetState(-8, argInitialString);
        }
        public static void PercentEndComplexOperation()
        {
            StatusBarSetState(-9, string.Empty);
        }
        #endregion PercentState
        #region CreateNewDocumentFromDocumentKind
        /// <summary>
        /// Asks the workspace to create a document of the given kind and returns the client's
        /// server document for the new path. Null when there is no workspace or the workspace gives
        /// an empty path.
        /// </summary>
        public static IServerDocument CreateNewDocumentFromDocumentKind(string argDocumentKind)
        {
            IServerDocument srcDoc = null;

            IDXPWorkSpace workSpace = GlobalVars.DXPWorkSpace;
            if (workSpace == null)
            {
                return null;
            }

            string docPath = workSpace.DM_CreateNewDocument(argDocumentKind);

            if (docPath != string.Empty)
            {
                srcDoc = GlobalVars.Client.GetDocumentByPath(docPath);
            }

            return srcDoc;
        }


        #endregion
        #region GetParamterValue

        /// <summary>
        /// Reads a value from a 'Name=Value|Name=Value' list. The string is split on both
        /// separators, so names and values alternate: 'Title=Hi|Icon=2' becomes Title, Hi, Icon, 2,
        /// and asking for 'icon' (case-insensitive) gives '2'. A matching name in last position
        /// gives an empty value and true. No match, or an empty list, gives false and leaves argVal
        /// as it was.
        /// </summary>
        public static bool GetParamterValue(string argParams, string argParamName, ref string argVal)
        {
            if (string.IsNullOrEmpty(argParams)) 
            {
                return false;
            }

            char[] pairSeparators = { '|', '=' };

            string[] items = argParams.Split(pairSeparators);
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Equals(argParamName, StringComparison.OrdinalIgnoreCase))
                {
                    if (i < items.Length - 1)
                    {
                        argVal = items[i + 1];
                        return true;
                    }
                    else
                    {
                        argVal = string.Empty;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Appends 'Name=Value', adding '|' first when result already has text, so 'Title=Hi' with
        /// ('Icon', '2') becomes 'Title=Hi|Icon=2'. A null value becomes empty, and an empty name
        /// adds nothing.
        /// </summary>
        public static void SetParamterValue(ref string result, string argParamName, string argVal)
        {
            if (!String.IsNullOrEmpty(argParamName))
            {
                if (!String.IsNullOrEmpty(result))
                {
                    result = result + '|';
                }

                if (argVal == null)
                {
                    argVal = String.Empty;
                }

                result = result + argParamName + '=' + argVal;
            }
        }

        #endregion
        #region CreateNewDocumentFromDocumentKind
        /// <summary>
        /// Same as the other overload but reaches the workspace through the client instead of
        /// GlobalVars.DXPWorkSpace; argDocumentKind is not changed.
        /// </summary>
        public static IServerDocument CreateNewDocumentFromDocumentKind(ref string argDocumentKind)
        {
            IServerDocument srcDoc = null;
            string docPath = GlobalVars.Client.GetDXPWorkspace().DM_CreateNewDocument(argDocumentKind);
            if (docPath != string.Empty)
            {
                srcDoc = GlobalVars.Client.GetDocumentByPath(docPath);
            }
            return srcDoc;
        }

        #endregion


        #region GetImageIndexByErrorLevel
        /// <summary>
        /// Maps an error level to one of the four marker image indexes; any other level gets the
        /// no-error marker.
        /// </summary>
        public static int GetImageIndexByErrorLevel(TErrorLevel errorLevel)
        {
            if (errorLevel == TErrorLevel.eErrorLevelNoReport)
            {
                return cImageIndexMarker_NoError;
            }
            else if (errorLevel == TErrorLevel.eErrorLevelWarning)
            {
                return cImageIndexMarker_Warning;
            }
            else if (errorLevel == TErrorLevel.eErrorLevelError)
            {
                return cImageIndexMarker_Error;
            }
            else if (errorLevel == TErrorLevel.eErrorLevelFatal)
            {
                return cImageIndexMarker_Fatal;
            }
            else
            {
                // This should never happen, but let's play safe
                return cImageIndexMarker_NoError;
            }
        }
        #endregion

        #region FileExists
        /// <summary>
        /// A path for which RtUtils.GetDirectoryName gives no folder counts as missing, whatever is
        /// on disk.
        /// </summary>
        public static bool FileExists(string path)
        {
            return !string.IsNullOrEmpty(RtUtils.GetDirectoryName(path)) && File.Exists(path);
        }
        #endregion FileExists
        #region RenameFile
        /// <summary>
        /// Any exception from File.Move, such as an existing destination, a missing source or a
        /// sharing error, becomes false.
        /// </summary>
        public static bool RenameFile(string oldFileName, string newFileName)
        {
            try
            {
                File.Move(oldFileName, newFileName);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion RenameFile

        #region RunTaskDialog
        /// <summary>
        ///     Runs the Task Dialog.
        /// </summary>
        /// <param name="title">The window title.</param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="instructionDetails">The instruction details.</param>
        /// <param name="commandButtons">The command buttons.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="commonButtons">The common buttons.</param>
        /// <param name="helpAliasName">The help alias.</param>
        /// <returns>
        ///     The result of the task dialog execution.
        /// </returns>
        public static TaskDialogResult RunTaskDialog(
                                string title,
                                string instruction,
                                string instructionDetails,
                                List<string> commandButtons,
                                TaskDialogIcon icon,
                                TaskDialogCommonButtons? commonButtons = null,
                                TaskDialogFlags? taskDialogFlags = null,
                                string helpAliasName = null)
        {
            // This override is kept for compatibility
            bool verifyValue = false;
            // The verification checkbox is sent as False and its returned value is dropped.
            return RunTaskDialogEx(title, instruction, instructionDetails, commandButtons, icon, ref verifyValue, commonButtons, taskDialogFlags, helpAliasName);
        }

        /// <summary>
        ///     Runs the Task Dialog.
        /// </summary>
        /// <param name="title">The window title.</param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="instructionDetails">The instruction details.</param>
        /// <param name="commandButtons">The command buttons.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="verifyValue">Value of the verification checkbox.</param>
        /// <param name="commonButtons">The common buttons.</param>
        /// <param name="hideCancelButton">Hide cancel button.</param>
        /// <param name="verifyCaption">Caption of the Verify CheckBox</param>
        /// <returns>
        ///     The result of the task dialog execution.
        /// </returns>
        public static TaskDialogResult RunTaskDialogEx(
                                string title,
                                string instruction,
                                string instructionDetails,
                                List<string> commandButtons,
                                TaskDialogIcon icon,
                                ref bool verifyValue,
                                TaskDialogCommonButtons? commonButtons = null,
                                TaskDialogFlags? taskDialogFlags = null,
                                string helpAliasName = null,
                                bool hideCancelButton = false,
                                string verifyCaption = "")
        {
            // Without a client no dialog is shown and trUnknown is returned.
            if (GlobalVars.Client == null)
            {
                return TaskDialogResult.trUnknown;
            }

            // Set the parameters; use the "|" char to concatenate each "XXX=value" param pair.
            string pList = String.Empty;
            // Every request carries title, instruction, details, icon, cancel-button flag, verify
            // caption and verify value; help alias, common buttons and flags are added only when
            // given.
            SetParamterValue(ref pList, "Title", title);
            SetParamterValue(ref pList, "Instruction", instruction);
            SetParamterValue(ref pList, "InstructionDetails", instructionDetails);
            SetParamterValue(ref pList, "Icon", ((int)icon).ToString());

            SetParamterValue(ref pList, "HideCancelButton", hideCancelButton.ToString());
            SetParamterValue(ref pList, "VerifyCaption", verifyCaption);
            SetParamterValue(ref pList, "VerifyValue", verifyValue.ToString());

            if (!string.IsNullOrEmpty(helpAliasName))
            {
                SetParamterValue(ref pList, "HelpAliasName", helpAliasName);
            }

            if (commonButtons.HasValue)
            {
                SetParamterValue(ref pList, "CommonButtonsFlags", ((int)commonButtons.Value).ToString());
            }

            if (taskDialogFlags.HasValue)
            {
                SetParamterValue(ref pList, "Flags", ((int)taskDialogFlags.Value).ToString());
            }



            // Add the option strings.
            for (int i = 0; i < commandButtons.Count; i++)
            {
                // Command buttons travel as Option0, Option1 and so on in list order; the switch
                // below maps results 100 to 109 to trButton1 to trButton10.
                SetParamterValue(ref pList, $"Option{i}", commandButtons[i]);
            }

            // Create the parameter string
            var tempOutParams = new StringBuilder(pList, pList.Length + ResultOptionIndexParamName.Length + 100);

            // Send to command                                         
            IServerDocumentView docView = GlobalVars.Client.GetCurrentView();

            ((GlobalVars.Client as IProcessLauncher))?.SendMessage(new StringBuilder("WorkspaceManager:RunTaskDialog"), tempOutParams, tempOutParams.Length, docView);

            // The host writes its reply into the same builder, whose extra capacity leaves room
            // for the appended result parameter. The reply is parsed with GetParamterValue, and
            // Convert.ToBoolean needs VerifyValue to come back as 'True' or 'False'.
            string ResultStr = tempOutParams.ToString();
            string temp = "";
            GetParamterValue(ResultStr, "VerifyValue", ref temp);
            verifyValue = Convert.ToBoolean(temp);

            // A missing result index keeps the default '0', which falls to trUnknown; 2 maps to
            // cancel and, for example, 102 gives trButton3.
            string Temp2 = "0";
            GetParamterValue(ResultStr, ResultOptionIndexParamName, ref Temp2);
            int dlgResult = Convert.ToInt32(Temp2);


            switch (dlgResult)
            {
                case 2:
                    return TaskDialogResult.trCancel;
                case 100:
                    return TaskDialogResult.trButton1;
                case 101:
                    return TaskDialogResult.trButton2;
                case 102:
                    return TaskDialogResult.trButton3;
                case 103:
                    return TaskDialogResult.trButton4;
                case 104:
                    return TaskDialogResult.trButton5;
                case 105:
                    return TaskDialogResult.trButton6;
                case 106:
                    return TaskDialogResult.trButton7;
                case 107:
                    return TaskDialogResult.trButton8;
                case 108:
                    return TaskDialogResult.trButton9;
                case 109:
                    return TaskDialogResult.trButton10;
                default:
                    return TaskDialogResult.trUnknown;
            }
        }
        #endregion

        /// <summary>
        /// Name of the reply parameter that carries the chosen option.
        /// </summary>
        private const string ResultOptionIndexParamName = "ResultOptionIndex";
        #region GetByteArrayMD5Hash
        /// <summary>
        /// Formats the hash bytes as uppercase hex, two digits per byte with no separators, so
        /// bytes 0x0A and 0xFF give '0AFF'.
        /// </summary>
        public static string GetByteArrayMD5Hash(byte[] input)
        {
            byte[] output = NativeMD5.GetHash(input);

            StringBuilder result = new StringBuilder();

            for (int i = 0; i < output.Length; i++)
            {
                result.Append(output[i].ToString("X2"));
            }

            return result.ToString();
        }

        /// <summary>
        /// Hashes the string's bytes in the system ANSI code page, so characters outside that code
        /// page are replaced before hashing, and results can differ between systems with different
        /// code pages.
        /// </summary>
        public static string GetStringMD5Hash(string input)
        {
            return GetByteArrayMD5Hash(EncodingACP.GetBytes(input));
        }

        /// <summary>
        /// Reads the whole file into memory before hashing; file errors reach the caller.
        /// </summary>
        public static string GetFileMD5Hash(string fullFileName)
        {
            using (var file = File.OpenRead(fullFileName))
            using (var memoryStream = new MemoryStream())
            {
                file.CopyTo(memoryStream);
                return GetByteArrayMD5Hash(memoryStream.ToArray());
            }
        }

        #endregion

        #region GetRedableFileSize
        /// <summary>
        /// Divides by 1024 at most three times while the value is at least 1024, picking B, KB, MB
        /// or GB, and prints up to three decimals with group separators. 1,536 bytes give '1.5 KB',
        /// 1,023 give '1,023 B', and anything from 1024 GB up stays in GB. The current culture
        /// decides the separators, and a missing file throws.
        /// </summary>
        public static string GetRedableFileSize(string fullFileName)
        {
            var fileInfo = new FileInfo(fullFileName);
            decimal fileSize = fileInfo.Length;
            var suffix = "B";

            if (fileSize / 1024 >= 1)
            {
                fileSize /= 1024;
                suffix = "KB";
            }
            if (fileSize / 1024 >= 1)
            {
                fileSize /= 1024;
                suffix = "MB";
            }
            if (fileSize / 1024 >= 1)
            {
                fileSize /= 1024;
                suffix = "GB";
            }

            return string.Format("{0:#,0.###} {1}", fileSize, suffix);
        }
        #endregion

        #region GetRevisionDisplayName

        /// <summary>
        /// Null gives empty. A revision without a name shows its HRID; otherwise the name is shown,
        /// followed by ' (v. id)' unless includeRevisionId is false.
        /// </summary>
        public static string GetRevisionDisplayName(IULB_ItemRevision revision, bool includeRevisionId = true)
        {
            if (revision == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(revision.GetName()))
            {
                return revision.GetHRID();
            }

            if (!includeRevisionId)
            {
                return revision.GetName();
            }

            return $"{revision.GetName()} (v. {revision.GetRevisionId()})";
        }

        #endregion

        #region GetRevisionNote

        /// <summary>
        /// Returns the note of the most recently modified life-cycle state change. Off the WPF
        /// dispatcher thread it returns empty without touching the revision's state changes.
        /// </summary>
        public static string GetRevisionNote(IULB_ItemRevision revision)
        {
            if (revision == null)
            {
                return string.Empty;
            }

            if (!System.Threading.Thread.CurrentThread.Equals(System.Windows.Application.Current.Dispatcher.Thread))
            {
                // If this isn't the UI thread, return an empty string
                return string.Empty;
            }

            var lifeCycleChanges = revision.GetLifeCycleStateChanges()?.GetEnumerable<IULB_LifeCycleStateChange>();
            var lastStateChange = lifeCycleChanges?.OrderByDescending(i => i.GetLastModifiedDate()).FirstOrDefault();
            if (lastStateChange == null)
            {
                return string.Empty;
            }

            return lastStateChange.GetNote();
        }

        /// <summary>
        /// Same selection over a given sequence; since OrderByDescending is stable, the earliest of
        /// several changes with equal dates wins.
        /// </summary>
        public static string GetRevisionNote(IEnumerable<IULB_LifeCycleStateChange> revisionStateChanges)
        {
            if (revisionStateChanges == null)
            {
                return string.Empty;
            }

            var lastStateChange = revisionStateChanges.OrderByDescending(i => i.GetLastModifiedDate()).FirstOrDefault();
            if (lastStateChange == null)
            {
                return string.Empty;
            }

            return lastStateChange.GetNote();
        }

        #endregion

        #region IsFeatureAllowed
        /// <summary>
        /// False when the vault, its user details or the answer is missing.
        /// </summary>
        public static bool IsFeatureAllowed(IEDMS_Vault vault, string featureName)
        {
            return vault?.GetUserDetails()?.IsFeatureAllowed(featureName) == true;
        }
        #endregion

        #region OpenA365
        /// <summary>
        /// Opens the sign-up page when the portal returns a URL for the A365SignUp key; an empty
        /// result does nothing.
        /// </summary>
        public static void OpenA365Register()
        {
            var urlSignUp = GlobalVars.Portal.GetPRT_GlobalServiceUrl(Utils.A365SignUp);
            if (!string.IsNullOrEmpty(urlSignUp))
            {
                urlSignUp.SafeStartProcess();
            }
        }

        /// <summary>
        /// Builds a page address from the product info entry read below, optionally extended by
        /// path, and opens it; nothing happens when that entry is empty.
        /// </summary>
        public static void OpenA365LearnMorePage(string path, string utmTag)
        {
            var productInfo = GlobalVars.Client.ProductInfo();

            productInfo.TryGetValue("URLs", "Melnotro365", out var urlPathA365Dashboard);
            if (string.IsNullOrEmpty(urlPathA365Dashboard))
            {
                return;
            }

            var uri = new Uri(urlPathA365Dashboard);

            if (!string.IsNullOrEmpty(path))
            {
                uri = uri.Append(path);
            }

            var uriBuilder = new UriBuilder(uri);
            
            if (!string.IsNullOrEmpty(utmTag))
            {
                // The literal is verbatim, not interpolated, so Replace puts the tag text in
                // place; setting Query replaces any query the base URL had.
                uriBuilder.Query =
                    @"utm_source=melnotro-designer-app&utm_medium=referral&utm_campaign=ad-a365-intro&utm_content={utmTag}"
                        .Replace(@"{utmTag}", utmTag);
            }

            // Rebuilds the address from its escaped scheme, user info, host, path, query and
            // fragment components.
            var finalUrl = uriBuilder.Uri.GetComponents(UriComponents.Scheme | UriComponents.UserInfo | UriComponents.Host | UriComponents.Path | UriComponents.Query | UriComponents.Fragment, UriFormat.UriEscaped);
            if (!string.IsNullOrEmpty(finalUrl))
            {
                finalUrl.SafeStartProcess();
            }
        }

        #endregion

        #region Editor
        /// <summary>
        /// True only when both the DXP_Platform and Schematic_Editor technology sets are supported;
        /// null gives false.
        /// </summary>
        public static bool IsUsingEditorLicense(IServerSecurity serverSecurity)
        {
            return serverSecurity != null
                   && serverSecurity.IsTechnologySetSupported("DXP_Platform")
                   && serverSecurity.IsTechnologySetSupported("Schematic_Editor");
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when the module does not implement
        /// IServerSecurity.
        /// </summary>
        public static bool IsUsingEditorLicense(ServerModule serverModule)
        {
            return Utils.IsUsingEditorLicense((IServerSecurity)serverModule);
        }

        /// <summary>
        /// Shows an error box when the license check fails and returns the check result either way.
        /// </summary>
        public static bool CheckUsingEditorLicense(IServerSecurity serverSecurity)
        {
            var result = Utils.IsUsingEditorLicense(serverSecurity);
            if (!result)
            {
                Utils.ShowError("Your current license does not support this operation");
            }
            return result;
        }

        public static bool CheckUsingEditorLicense(ServerModule serverModule)
        {
            return Utils.CheckUsingEditorLicense((IServerSecurity)serverModule);
        }
        #endregion
        #region ShowMessagePanel
        /// <summary>
        /// Does nothing without a workspace.
        /// </summary>
        public static void ShowMessagePanel()
        {
            GlobalVars.DXPWorkSpace?.DM_ShowMessageView();
        }
        #endregion
    }

}
