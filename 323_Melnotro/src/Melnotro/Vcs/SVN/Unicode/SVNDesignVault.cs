/*
 * Design vault for the Unicode SVN provider. It holds a repository address and credentials, and
 * checks, creates and fills repositories through the SVNProxy singleton. Addresses are normalized
 * by parsing them into an SVNConnectionString and exporting again, which drops credentials.
 * SetRepositoryAddressImpl moves any credentials it finds into the vault's UserName and Password,
 * and each operation copies them back onto the connection string it builds. ImportImpl uses
 * PathStatus to decide whether to create a module, and undoes its own changes when adding files
 * fails.
 */
using DXP;
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.ResourceUtils;
using Melnotro.Vcs.Common;
using Melnotro.Vcs.Common.Classes;


namespace Melnotro.Vcs.SVN.Unicode
{
    public class SVNDesignVault : AbstractVcsDesignVault
    {
        /// <summary>
        /// Registers this vault with the base class under provider type ptSVNU.
        /// </summary>
        public SVNDesignVault() : base(TProviderType.ptSVNU){}

        /// <summary>
        /// Implementation of 'CommitCreationOfDesignVault' method
        /// </summary>
        /// <returns>Error message</returns>
        protected override string CommitCreationImpl()
        {
            var svnProvider = new SVNProvider();
            // Creation is committed by a fresh SVNProvider using the normalized address.
            return svnProvider.CommitCreationOfDesignVault(GetRepositoryAddress());
        }

        /// <summary>
        /// Implementation of 'GetRepositoryAddress' method
        /// </summary>
        /// <returns>Repository address</returns>
        protected override string GetRepositoryAddressImpl()
        {
            // Round-trips the stored address through parse and export, giving its normalized form
            // without credentials. The result is empty when the address has neither a server nor a
            // location.
            var connectionString = new SVNConnectionString();
            connectionString.ImportFrom_FullConnectionString(this.RepositoryAddress);
            return connectionString.ExportTo_FullConnectionString();
        }

        /// <summary>
        /// Implementation of 'Import' method
        /// </summary>
        /// <param name="vcsProject">IVcsProject</param>
        /// <param name="path">path</param>
        /// <param name="localPath">local path</param>
        /// <param name="fileNames">File names</param>
        /// <param name="comment">comment</param>
        /// <returns>Error message</returns>
        protected override string ImportImpl(IVcsProject vcsProject, string path, string localPath, IVcsFileNames fileNames, string comment)
        {
            var result = String.Empty;
            var moduleCreated = false;

            // Only ISVNUnicodeProject projects are accepted; any other type returns this message
            // without touching the repository.
            if (!(vcsProject is ISVNUnicodeProject))
            {
                return "Can't import non-Unicode project into SVN Unicode Design Vault";
            }

            var connectionString = new SVNConnectionString();
            // Path.Combine joins with a backslash on Windows, and for network methods
            // ImportFrom_FullConnectionString turns backslashes into slashes. A rooted path
            // replaces the address entirely.
            connectionString.ImportFrom_FullConnectionString(Path.Combine(GetRepositoryAddress(), path ?? string.Empty));
            connectionString.WorkingCopyFullPath = localPath;

            // The vault address holds no credentials, so they are copied from the vault onto the
            // connection string.
            connectionString.UserName = this.UserName;
            connectionString.Password = this.Password;

            // PathStatus returns empty when the target already exists, so the module is created
            // only when the check fails. An empty result from CreateModule means this call created it.
            if (PathStatus(connectionString.ExportTo_FullConnectionString()) != string.Empty)
            {
                result = SVNProxy.GetInstance().CreateModule(connectionString);
                moduleCreated = result == String.Empty;
            }

            // Walks backwards so that Delete(i) does not shift entries that have not been checked
            // yet; ignored files are dropped before adding.
            for (int i = fileNames.GetCount() - 1; i >= 0; i--)
            {
                if (IVcsProjectHelper.GetStatus(vcsProject, fileNames.GetItems(i), null).ContainsValue(TVCSStatus.eVcsStatus_Ignored))
                {
                    fileNames.Delete(i);
                }
            }

            // An empty message means success; anything else is shown to the user and triggers the
            // rollback below.
            var message = SVNProxy.GetInstance().AddFiles(connectionString, comment, fileNames, false);
            if (message != string.Empty)
            {
                Melnotro.Controls.Wpf.MessageBox.ShowError(message, "Error");

                var folderList = new List<string>();
                folderList.Add(localPath);
                // Reverts folder links for the local path, then deletes the module only if this
                // call created it, so a module that already existed is kept.
                SVNProxy.GetInstance().RevertFolderLinks(folderList);

                if (moduleCreated)
                {
                    SVNProxy.GetInstance().DeleteModule(connectionString);
                }
            }

            return message;
        }

        /// <summary>
        /// Implementation of 'Initialize' method
        /// </summary>
        /// <param name="vcsProject">IVcsProject</param>
        /// <param name="path">path</param>
        /// <param name="localPath">local path</param>
        protected override void InitializeImpl(IVcsProject vcsProject, string path, string localPath)
        {
            // Projects that are not ISVNUnicodeProject are silently skipped.
            var unicodeProject = vcsProject as ISVNUnicodeProject;
            if (unicodeProject == null)
            {
                return;
            }

            // Fills the project's connection string the same way ImportImpl builds its own:
            // address plus path, working copy and vault credentials.
            var connectionString = unicodeProject.GetConnectionString();
            connectionString.ImportFrom_FullConnectionString(Path.Combine(GetRepositoryAddress(), path ?? string.Empty));
            connectionString.WorkingCopyFullPath = localPath;

            connectionString.UserName = this.UserName;
            connectionString.Password = this.Password;
        }

        /// <summary>
        /// Implementation of 'RunPropertiesForm' method
        /// </summary>
        /// <param name="existingNames">existing file</param>
        /// <param name="createNew">create new</param>
        /// <returns>True if Ok</returns>
        protected override bool RunPropertiesFormImpl(IVcsFileNames existingNames, bool createNew)
        {
            return SVNDesignVaultForm.Run(this, existingNames, createNew);
        }

        /// <summary>
        /// Implementation of 'SetRepositoryAddress' method
        /// </summary>
        /// <param name="value">value</param>
        protected override void SetRepositoryAddressImpl(string value)
        {
            var connectionString = new SVNConnectionString();
            connectionString.ImportFrom_FullConnectionString(value);
            this.UserName = connectionString.UserName;
            this.Password = connectionString.Password;
            this.RepositoryAddress = connectionString.ExportTo_URL();
        }

        /// <summary>
        /// Implementation of 'Status' method
        /// </summary>
        /// <returns>Error message</returns>
        protected override string StatusImpl()
        {
            // Status is PathStatus of the repository root.
            return PathStatus(GetRepositoryAddress());
        }

        /// <summary>
        /// Returns empty when the repository answers, otherwise a message: either the sign-in
        /// notice for Melnotro Vault vaults with no signed-in user, or the reply from
        /// CheckRepositoryWithReply.
        /// </summary>
        protected string PathStatus(string fullRepositoryPath)
        {
            if (this.CreateKind == TCreateKind.kCreateKind_MelnotroServer &&
                (IEDMS_DXPServerManagerHelper.GetUserInfo(Edms.GetDxpServerManager()) == null))
            {
                return "Please, sign in to Melnotro Vault in order to use this repository";
            }

            var connectionString = new SVNConnectionString();
            connectionString.ImportFrom_FullConnectionString(fullRepositoryPath);
            connectionString.UserName = this.UserName;
            connectionString.Password = this.Password;

            var runFlags = new SvnRunFlags();
            if (GetRepositoryTypeImpl() == TRepositoryType.TRepositoryType_Internal)
            {
                // Internal repositories are checked without a password prompt.
                runFlags.Add(SvnRunFlag.eSvnRun_SuppressPasswordPrompt);
            }

            string reply;
            if (SVNProxy.GetInstance().CheckRepositoryWithReply(connectionString, runFlags, out reply))
            {
                return String.Empty;
            }

            return reply;
        }

        #region COM-Interface Methods
        /// <summary>
        /// Get or set root path
        /// </summary>
        public string Root
        {
            get
            {
                // Root goes through the base Get/SetRepositoryAddress, so setting it also extracts
                // credentials through SetRepositoryAddressImpl.
                return this.GetRepositoryAddress();
            }
            set
            {
                this.SetRepositoryAddress(value);
            }
        }

        /// <summary>
        /// Get or set UserName
        /// </summary>
        public string UserName
        {
            get
            {
                return this.GetUserName();
            }
            set
            {
                this.SetUserName(value);
            }
        }

        /// <summary>
        /// Get or set Password
        /// </summary>
        public string Password
        {
            get
            {
                return this.GetPassword();
            }
            set
            {
                this.SetPassword(value);
            }
        }

        #endregion
    }
}
