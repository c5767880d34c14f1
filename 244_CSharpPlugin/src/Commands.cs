/*
 * Runs two commands on the active PCB document. Export saves the document in ASCII form to a
 * temporary path, then restores its name, modified flag and date. During the save, a background
 * thread dismisses any "Information" dialog. A converter then produces a .pdbb file; it is opened
 * directly, or first turned into a project directory and then opened. Open launches the viewer on
 * the .pdbb inside the project directory next to the design. Both commands need bin and config
 * directories read from machine environment variables, and they test paths through
 * GetFileAttributes with a long-path prefix.
 */
using QuabeNex;
using DXP;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public class Commands
{
    // DLL Import
    [DllImport("USER32.DLL")]
    private static extern IntPtr GetShellWindow();

    [DllImport("USER32.DLL")]
    public static extern IntPtr GetWindow(IntPtr hWnd, int wFlag);

    [DllImport("USER32.DLL")]
    private static extern bool IsWindowVisible(IntPtr hWnd);

    [DllImport("User32.dll")]
    private static extern bool IsIconic(IntPtr hwnd);

    [DllImport("USER32.DLL")]
    private static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder lpString, int nMaxCount);

    [DllImport("USER32.DLL")]
    private static extern int GetWindowTextLength(IntPtr hWnd);

    [DllImport("USER32.DLL")]
    public static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

    [DllImport("USER32.DLL")]
    private static extern bool EnumWindows(EnumWindowsProc enumFunc, int lParam);

    /// <summary>
    /// The callback returns true to continue enumerating windows and false to stop.
    /// </summary>
    public delegate bool EnumWindowsProc(IntPtr hWnd, int lParam);

    /// <summary>
    /// On failure this returns all ones (INVALID_FILE_ATTRIBUTES), which the existence helpers test
    /// for.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    private static extern uint GetFileAttributes(string lpFileName);

    /// <summary>
    /// The body is empty, so every ref argument comes back exactly as the host passed it.
    /// </summary>
    public void GetState_OpenPollExPCB(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled,
                                ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
    }

    /// <summary>
    /// The kind check runs only when a view is given; a null view goes straight to OpenPollExPCB.
    /// </summary>
    public void Command_OpenPollExPCB(IServerDocumentView view, ref string parameters)
    {
        if (view != null)
        {
            IServerDocument doc = IServerDocumentViewHelper.GetOwnerDocument(view);

            // The comparison is exact and case-sensitive against "PCB".
            if (doc.GetKind() != "PCB")
            {
                Utils.ShowWarning("This is not a PCB Document!", "");
                return;
            }
        }

        OpenPollExPCB(view);
    }

    public void GetState_ExportPollExPCB(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled,
                                ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
    }

    public void Command_ExportPollExPCB(IServerDocumentView view, ref string parameters)
    {
        if (view != null)
        {
            IServerDocument doc = IServerDocumentViewHelper.GetOwnerDocument(view);

            if (doc.GetKind() != "PCB")
            {
                Utils.ShowWarning("This is not a PCB Document!", "");
                return;
            }
        }

        ExportPollExPCB(view);
    }

    private void OpenPollExPCB(IServerDocumentView view)
    {
        try
        {
            IServerDocument doc = IServerDocumentViewHelper.GetOwnerDocument(view);

            // Both directories must resolve and exist; otherwise a dialog is shown and nothing is
            // launched.
            string pollExDir = GetPollExBinDirectory();
            string configDir = GetPollExConfigDirectory();

            if (string.IsNullOrEmpty(pollExDir) || !DirectoryExists(pollExDir))
            {
                PollExMessageBox box = new PollExMessageBox();
                box.ShowDialog();
                return;
            }

            if (string.IsNullOrEmpty(configDir) || !DirectoryExists(configDir))
            {
                PollExMessageBox box = new PollExMessageBox();
                box.ShowDialog();
                return;
            }

            string fileName = doc.GetFileName();

            string dir = Path.GetDirectoryName(fileName);
            string strippedFileName = Path.GetFileNameWithoutExtension(fileName);
            // For example, C:\Designs\Board.PcbDoc becomes C:\Designs\Board\Board.pdbb, which is
            // the project-directory location that export produces.
            string filePath = Path.Combine(dir, strippedFileName, strippedFileName + ".pdbb");

            if (FileExists(filePath))
            {
                // The path is quoted so spaces survive, and the process is started without
                // waiting.
                Process.Start(Path.Combine(pollExDir, "PollExPCB.exe"), "\"" + filePath + "\"");
            }
            else
            {
                MessageBox.Show("Cannot detect saved PDBB file.\nSave a file through Export Design to PollEx menu.", "Pelrolia PollEx", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        catch (Exception e)
        {
            Utils.ShowError(e.Message, "");
        }
    }

    private void ExportPollExPCB(IServerDocumentView view)
    {
        try
        {
            IServerDocument doc = IServerDocumentViewHelper.GetOwnerDocument(view);

            string pollExDir = GetPollExBinDirectory();
            string configDir = GetPollExConfigDirectory();

            if (string.IsNullOrEmpty(pollExDir) || !DirectoryExists(pollExDir))
            {
                PollExMessageBox box = new PollExMessageBox();
                box.ShowDialog();
                return;
            }

            if (string.IsNullOrEmpty(configDir) || !DirectoryExists(configDir))
            {
                PollExMessageBox box = new PollExMessageBox();
                box.ShowDialog();
                return;
            }

            // Remember original values
            string fileName = doc.GetFileName();
            // Name, modified flag and file date are captured so the finally block can undo the
            // temporary save-as.
            bool modified = doc.GetModified();
            double modifiedDate = doc.GetFileModifiedDate();

            string dir = Path.GetDirectoryName(fileName);
            string strippedFileName = Path.GetFileNameWithoutExtension(fileName);
            // The project directory is a folder named after the design, next to it:
            // C:\Designs\Board for Board.PcbDoc.
            string pollExProjectDir = Path.Combine(dir, strippedFileName);

            bool pollExProjectDirExist = false;

            // If the directory exists, only the .pdbb inside it is refreshed; Cancel returns
            // before anything is saved.
            if (DirectoryExists(pollExProjectDir))
            {
                pollExProjectDirExist = true;
                if (MessageBox.Show("PollEx project directory has been already created in the design directory.\nIf you click the OK, only the PDBB file will be updated.\nTo update the parts directory, please delete all created files and create through Export Design to PollEx menu.", "Pelrolia PollEx", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Save as temporary ASCII file
            string tempFileName = Path.ChangeExtension(Utils.GetTemporaryFileName(), ".PcbDoc");
            // The temp file's stem becomes a directory. For example, ...\tmp1A2.tmp gives
            // ...\tmp1A2\Board.PcbDoc, which keeps the design's own file name.
            string tempDir = Path.Combine(Path.GetDirectoryName(tempFileName), Path.GetFileNameWithoutExtension(tempFileName));
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            string tempPath = Path.Combine(tempDir, Path.GetFileName(fileName));

            // Begin and End are paired, and End sits in the finally block so it runs even if the
            // save throws.
            GlobalVars.Client.BeginRecoverySave();
            try
            {
                // Pointing the document at the temp path makes the save below write there instead
                // of over the user's file.
                doc.SetFileName(tempPath);
                doc.UpdateModifiedDate();

                // The flag is raised before the watcher starts so its loop runs. After the save it
                // is cleared, and Join waits for the watcher to exit before the document is
                // restored.
                bCheckInfomation = true;
                Thread myThread = new Thread(() => Commands.CheckInformationBox());
                myThread.Start();
                try
                {
                    // The format name passed to DoFileSave selects ASCII output.
                    doc.DoFileSave("PCB ASCII File");
                }
                finally
                {
                    bCheckInfomation = false;
                    myThread.Join();
                }
            }
            finally
            {
                // Restoring in finally leaves the document's name, modified flag and date as they
                // were, whether or not the save succeeded.
                doc.SetFileName(fileName);
                doc.SetModified(modified);
                doc.SetFileModifiedDate(modifiedDate);

                GlobalVars.Client.EndRecoverySave();
            }

            // The file's existence is the only evidence that the ASCII save worked.
            if (!FileExists(tempPath))
            {
                Utils.ShowError("Fail to save PcbDoc in ASCII format.", "Pelrolia PollEx");
                return;
            }

            string pollExApp = Path.Combine(pollExDir, "PollExPCB.exe");

            string converter = Path.Combine(pollExDir, "ExtractPDBB.exe");

            string filePath;

            string temp = strippedFileName + ".pdbb";

            // Example converter arguments: /T "…\tmp1A2\Board.PcbDoc" "C:\Designs\Board"
            // "Board.pdbb". These are the source, then the output directory, then the output file
            // name.
            string commonArguments = "/T \"" + tempPath + "\" ";
            string convertOption;

            // Output goes into the existing project directory, otherwise beside the design;
            // filePath is where the result is expected to appear.
            if (pollExProjectDirExist)
            {
                convertOption = commonArguments + "\"" + pollExProjectDir + "\" \"" + temp + "\"";
                filePath = Path.Combine(pollExProjectDir, temp);
            }
            else
            {
                convertOption = commonArguments + "\"" + dir + "\" \"" + temp + "\"";
                filePath = Path.Combine(dir, temp);
            }

            // Create PDDBB database format
            Process extractPDBB = Process.Start(converter, convertOption);
            // Waiting here lets the existence check below see the finished output; the exit code
            // is not read.
            extractPDBB.WaitForExit();

            if (FileExists(filePath))
            {
                // Open PDBB
                if (pollExProjectDirExist)
                {
                    string argu = "\"" + filePath + "\"";
                    Process.Start(pollExApp, argu);
                }
                else
                {
                    // Create PollEx project and save parts directory
                    // PollExPCB.exe /SAVEASPROJ SourceFile DestinationDirectory [/SAVE:n] [/DELETE] 
                    string saveAsProj = "/SAVEASPROJ \"" + filePath + "\" \"" + pollExProjectDir + "\" /SAVE:2 /DELETE";

                    // The project-creation run is awaited so that the project's .pdbb exists
                    // before the check below.
                    Process saveAsPollEx = Process.Start(pollExApp, saveAsProj);
                    saveAsPollEx.WaitForExit();

                    // After project creation the .pdbb is expected inside the new project
                    // directory, and it is opened only if found there.
                    string filePathNew = Path.Combine(pollExProjectDir, temp);

                    if (FileExists(filePathNew))
                    {
                        // Open PDBB
                        string argu = "\"" + filePathNew + "\"";
                        Process.Start(pollExApp, argu);
                    }
                    else
                    {
                        Utils.ShowError("Fail to save PollEx database format.", "Pelrolia PollEx");
                    }
                }
            }
            else
            {
                Utils.ShowError("Fail to save PollEx database format.", "Pelrolia PollEx");
            }
        }
        catch (Exception e)
        {
            Utils.ShowError(e.Message, "");
        }
    }

    /// <summary>
    /// Three machine-level variables are tried in order and the first non-empty one wins; the
    /// result is null or empty if none is set. Any exception is shown and null is returned.
    /// </summary>
    private string GetPollExBinDirectory()
    {
        try
        {
            string pollExDir = Environment.GetEnvironmentVariable("PELROLIA_POLLEX_BIN_PATH", EnvironmentVariableTarget.Machine);
            if (string.IsNullOrEmpty(pollExDir))
            {
                pollExDir = Environment.GetEnvironmentVariable("PELROLIA_POLLEXFORECAD_BIN_PATH", EnvironmentVariableTarget.Machine);
            }
            if (string.IsNullOrEmpty(pollExDir))
            {
                pollExDir = Environment.GetEnvironmentVariable("PELROLIA_POLLEXFORALTIUM_BIN_PATH", EnvironmentVariableTarget.Machine);
            }
            return pollExDir;
        }
        catch (Exception e)
        {
            Utils.ShowError(e.Message, "");
        }
        return null;
    }

    /// <summary>
    /// Uses the same three-step fallback as GetPollExBinDirectory, applied to the config variables.
    /// </summary>
    private string GetPollExConfigDirectory()
    {
        try
        {
            string pollExConfig = Environment.GetEnvironmentVariable("PELROLIA_POLLEX_CONFIG_PATH", EnvironmentVariableTarget.Machine);
            if (string.IsNullOrEmpty(pollExConfig))
            {
                pollExConfig = Environment.GetEnvironmentVariable("PELROLIA_POLLEXFORECAD_CONFIG_PATH", EnvironmentVariableTarget.Machine);
            }
            if (string.IsNullOrEmpty(pollExConfig))
            {
                pollExConfig = Environment.GetEnvironmentVariable("PELROLIA_POLLEXFORALTIUM_CONFIG_PATH", EnvironmentVariableTarget.Machine);
            }
            return pollExConfig;
        }
        catch (Exception e)
        {
            Utils.ShowError(e.Message, "");
        }
        return null;
    }

    /// <summary>
    /// This flag is shared between the saving thread and the watcher, and the watcher's loop stops
    /// once it is false.
    /// </summary>
    public static bool bCheckInfomation = true;
    /// <summary>
    /// Every 10 ms, scans the visible, non-minimized top-level windows (skipping the shell window)
    /// for one titled exactly "Information", and clicks the control it takes to be OK. After a
    /// click the callback stops the enumeration, so EnumWindows returns false and the loop ends; at
    /// most one dialog is dismissed per run.
    /// </summary>
    private static void CheckInformationBox()
    {
        try
        {
            bool isWindowFound = true;
            while (bCheckInfomation & isWindowFound)
            {
                IntPtr lShellWindow = GetShellWindow();

                isWindowFound = EnumWindows(delegate (IntPtr hWnd, int lParam)
                {
                    if (hWnd == lShellWindow) return true;
                    if (!IsWindowVisible(hWnd)) return true;
                    if (IsIconic(hWnd)) return true;

                    int lLen = GetWindowTextLength(hWnd);
                    if (lLen == 0) return true;

                    StringBuilder lStrBuilder = new System.Text.StringBuilder(lLen);
                    GetWindowText(hWnd, lStrBuilder, lLen + 1);
                    if (!lStrBuilder.ToString().Equals("Information")) return true;

                    // Walks first child, then its next sibling, then that sibling's first child;
                    // this relies on the dialog's child-window layout.
                    IntPtr tmpPtr = GetWindow(hWnd, 5); // GW_CHILD
                    tmpPtr = GetWindow(tmpPtr, 2); // GW_HWNDNEXT
                    IntPtr okBtnPtr = GetWindow(tmpPtr, 5);

                    // Sends button-down then button-up with wParam 1 (MK_LBUTTON) at client point
                    // 0,0; SendMessage blocks until each message is handled.
                    SendMessage(okBtnPtr, 0x201, 1, 0); // WM_LBUTTONDOWN 
                    SendMessage(okBtnPtr, 0x202, 1, 0); // WM_LBUTTONUP

                    return false;
                }, 0);

                Thread.Sleep(10);
            }
        }
        catch (ThreadAbortException e)
        {
            e.ExceptionState.Equals("Finish");
        }
    }

    /// <summary>
    /// An all-ones attribute value means the path was not found; the path must also carry the
    /// Directory flag. FileExists requires that flag to be absent.
    /// </summary>
    public static bool DirectoryExists(string path)
    {
        uint dwAttr = GetFileAttributes(ToLongPath(path));
        return dwAttr != uint.MaxValue && ((FileAttributes)dwAttr).HasFlag(FileAttributes.Directory);
    }

    /// <summary>
    /// Examples: C:\x becomes \\?\C:\x, \\host\share becomes \\?\UNC\host\share, and a path that is
    /// already prefixed is returned unchanged.
    /// </summary>
    private static string ToLongPath(string path)
    {
        if (path.StartsWith("\\\\?\\")) return path;
        if (path.StartsWith("\\\\")) return "\\\\?\\UNC\\" + path.Substring(2);
        return "\\\\?\\" + path;
    }

    public static bool FileExists(string path)
    {
        uint dwAttr = GetFileAttributes(ToLongPath(path));
        return dwAttr != uint.MaxValue && !((FileAttributes)dwAttr).HasFlag(FileAttributes.Directory);
    }
}
