/*
 * Uploads generated files to an FTP server through a connection object built from the server name,
 * user name and password in the FTP settings. Login connects and then walks into the configured
 * output directory, creating missing folders, so later UploadFile and ConfirmOverwrite calls act
 * on that current remote folder. Errors from the connection are caught, their messages are stored
 * in fLastErrorMessage and false is returned. Dispose disconnects the connection when disposing.
 */
using System;
using DelphiObjects_Interfaces;
using DXP;
using Melnotro.Edp.Classes.Utils;
using System.IO;
using Melnotro.WorkspaceManager.Core;
using RT_CommonInterfaces;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    class FTPUploadPublisher : UploadPublisher
    {
        private IFTPConnection fConnection;
        private IWSM_PublishWebSettingsForFTP fFTPSettings; 
        
        public FTPUploadPublisher(IWSM_PublishWebSettings aSettings)
        {
            fFTPSettings = (IWSM_PublishWebSettingsForFTP)aSettings;
            fConnection = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateFTPConnection(fFTPSettings.GetServerName(), fFTPSettings.GetUserName(),
                fFTPSettings.GetPassword());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fConnection.Disconnect();
            }
            base.Dispose(disposing);
        }

        public override String GetIndexURL()
        {
            if (!fFTPSettings.GetOpenOutput())
            {
                return String.Empty;
            }
            return fFTPSettings.GetHTTPUrl();
        }

        public override bool UploadFile(string aFileName)
        {
            try
            {
                // The file size is passed to Allocate before the transfer; any failure here,
                // including a missing file, is ignored and the Put below still runs.
                long lFileSize = new FileInfo(aFileName).Length;
                fConnection.Allocate((int)lFileSize);
            }
            catch (Exception)
            {
                
            }

            try
            {
                // The remote name is the bare file name, placed in the current remote folder set
                // by Login.
                fConnection.Put(aFileName, Path.GetFileName(aFileName), false);
            }
            catch(Exception e)
            {
                fLastErrorMessage = e.Message;
                return false;
            }
            return true;
        }

        public override bool Login()
        {
            try
            {
                fConnection.Connect();
            }
            catch(Exception e)
            {
                fLastErrorMessage = e.Message;

                return false;
            }

            // Each slash-separated segment of the output directory is trimmed and entered in turn,
            // and a segment that cannot be entered is created. A leading slash makes the walk
            // start from the root; otherwise it starts from the folder the server logs into.
            if (!String.IsNullOrEmpty(fFTPSettings.GetOutputDirectory()))
            {
                TStringList lDirs = new TStringList();
                String lOutputDirectory = fFTPSettings.GetOutputDirectory();
                String[] lDirSplit = System.Array.ConvertAll(lOutputDirectory.Split('/'), s => s.Trim()); // net48: no StringSplitOptions.TrimEntries
                lDirs.AddStrings(lDirSplit);

                if (lOutputDirectory.StartsWith("/"))
                {
                    fConnection.ChangeDir("/");
                }

                for (int i = 0, iCount = lDirs.Count; i < iCount; i++)
                {
                    try
                    {
                        fConnection.ChangeDir(lDirs[i]);
                    }
                    catch (Exception)
                    {
                        // A segment that cannot be entered is made and then entered; if that fails
                        // too, Login stops and returns false, leaving the connection in the
                        // folders already entered.
                        try
                        {
                            fConnection.MakeDir(lDirs[i]);
                            fConnection.ChangeDir(lDirs[i]);
                        }
                        catch (Exception exx)
                        {
                            fLastErrorMessage = exx.Message;
                            return false;
                        }
                    }
                }
                lDirs = null;
            }

            return true;
        }

        /// <summary>
        /// Checks the parameters with a trial connect. The finally block disconnects whether or not
        /// the connect succeeded and ignores any disconnect error, so only the connect result
        /// decides the return value.
        /// </summary>
        public override bool ConnectionParamsOK()
        {
            try
            {
                fConnection.Connect();
            }
            catch(Exception e)
            {
                fLastErrorMessage = e.Message;
                return false;
            }
            finally
            {
                try
                {
                    fConnection.Disconnect();
                }
                catch(Exception)
                {
                }
            }

            return true;
        }

        public override bool ConfirmOverwrite(TStringList aFileNames)
        {
            bool lResult;
            
            TStringList lLocalFileNames = new TStringList();
            TStringList lServerConflictFileNames = new TStringList();

            Melnotro.Edp.Classes.Utils.StringsImpl lServerFileNames = new StringsImpl();
            try
            {
                // Lists file names in the current remote folder, which is the output directory
                // after Login.
                fConnection.List(lServerFileNames, String.Empty, false);

                for (int i = 0, iCount = aFileNames.Count; i < iCount; i++)
                {
                    string lFileName = aFileNames[i];
                    // Local paths are cut after the last backslash, e.g. "C:\out\page.html" gives
                    // "page.html". A name without a backslash is kept whole, as LastIndexOf
                    // returns -1.
                    int lFileNameStart = lFileName.LastIndexOf("\\");
                    lLocalFileNames.Add(lFileName.Substring(lFileNameStart + 1, lFileName.Length - (lFileNameStart + 1)));
                }

                for (int i = 0, iCount = lServerFileNames.GetCount(); i < iCount; i++)
                {
                    if (lLocalFileNames.IndexOf(lServerFileNames.GetItem(i)) >= 0)
                    {
                        lServerConflictFileNames.Add(lServerFileNames.GetItem(i));
                    }
                }

                lResult = true;

                // Without conflicts the result stays true and no prompt is shown; one conflict
                // names the file, and several are listed one per line.
                if (lServerConflictFileNames.Count > 0)
                {
                    String lConflictMessage;
                    if (lServerConflictFileNames.Count == 1)
                    {
                        lConflictMessage = lServerConflictFileNames[0] + "\r\nalready exists.  Do you wish to overwrite?";
                    }
                    else
                    {
                        lConflictMessage = "The following files already exist.\r\n\r\n" + lServerConflictFileNames.Text +
                                          "\r\nDo you wish to overwrite them?";
                    }

                    lResult = DXP.Utils.ConfirmNoYes(lConflictMessage);
                }
            }
            catch (Exception e)
            {
                fLastErrorMessage = e.Message;
                return false;
            }

            lServerFileNames = null;
            lServerConflictFileNames = null;
            lLocalFileNames = null;

            return lResult;
        }
    }
}
