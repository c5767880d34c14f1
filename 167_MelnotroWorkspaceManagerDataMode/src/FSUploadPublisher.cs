/*
 * Uploads generated files by copying them into a local output directory taken from file-system web
 * settings, which the constructor reads once. Every target path is the output directory plus the
 * source's bare file name, so sources from different folders with the same name land on one
 * target. Login creates the directory when it is missing and always reports success.
 */
using System;
using System.IO;
using DXP;
using RT_CommonInterfaces;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    class FSUploadPublisher : UploadPublisher
    {
        private String fOutputDirectory;
        private bool fOpenOutputs;

        public FSUploadPublisher(IWSM_PublishWebSettings aSettings)
        {
            fOutputDirectory = ((IWSM_PublishWebSettingsForFileSystem) aSettings).GetOutputDirectory();
            fOpenOutputs = ((IWSM_PublishWebSettingsForFileSystem) aSettings).GetOpenOutput();
        }

        public override String GetIndexURL()
        {
            // Callers receive an empty string when opening outputs is turned off.
            if (!fOpenOutputs)
            {
                return String.Empty;
            }
            return Path.Combine(fOutputDirectory, "index.html");
        }

        public override bool UploadFile(string aFileName)
        {
            bool lResult = false;

            try
            {
                String lFileName = GetUploadFileName(aFileName);
                

                if (!Directory.Exists(fOutputDirectory))
                {
                    Directory.CreateDirectory(fOutputDirectory);
                }

                // Existing targets are overwritten. Any failure, including creating the directory,
                // is caught, its message is kept in fLastErrorMessage and false is returned.
                File.Copy(aFileName, lFileName, true);
                lResult = true;
            }
            catch (Exception e)
            {
                fLastErrorMessage = e.Message;

                return lResult;
            }

            return lResult;
        }

        public override bool Login()
        {
            if (!ConnectionParamsOK())
            {
                Directory.CreateDirectory(fOutputDirectory);
            }

            return true;
        }

        public override bool ConnectionParamsOK()
        {
            return Directory.Exists(fOutputDirectory);
        }

        /// <summary>
        /// Conflicts are checked against the mapped target paths, not the source paths.
        /// </summary>
        public override bool ConfirmOverwrite(TStringList aFileNames)
        {
            TStringList lTargetFileNames = new TStringList();
            for (int i = 0, count = aFileNames.Count; i < count; i++)
            {
                lTargetFileNames.Add(GetUploadFileName(aFileNames[i]));
            }

            bool lResult = OutputUtils.ConfirmOverwriteFiles(lTargetFileNames, true);

            lTargetFileNames = null;

            return lResult;
        }

        private String GetUploadFileName(String aFileName)
        {
            return Path.Combine(fOutputDirectory, Path.GetFileName(aFileName));
        }
    }
}
