/*
 * Routes version-control operations to SharpSVN-based proxy objects and turns their results into
 * dialogs, booleans or reply strings. Three proxies, one for each SVN version string (1.7, 1.8,
 * 1.9), are built lazily by reflection from a platform-specific assembly. A static AssemblyResolve
 * hook lets the SharpSvn dependency load from a matching x86 or x64 file. GetSharpSvnProxy picks a
 * proxy for a connection, either from the user preference or by probing which version can read the
 * URL or working copy. The instance methods call through the connection's SharpSVNProxy and mostly
 * return an empty string or true on success. Instances are shared singletons, one for foreground
 * callers and one for background-thread callers, and each carries its own resolver callback and
 * re-entrancy flag.
 */
#region using statements

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.SVN.Unicode.Common;
using Melnotro.Vcs.SVN.Unicode.Utils;
using DXP;
using System.IO;
using Melnotro.Vcs.SVN.Unicode.Properties;
using System.Windows.Forms;
using Melnotro.Controls.Wpf;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

#endregion using statements

namespace Melnotro.Vcs.SVN.Unicode
{
	/// <summary>
	/// Holds no per-operation state apart from the conflict resolver callback and the re-entrancy
	/// flag. Two callers that get the same instance from GetInstance therefore share both of these.
	/// </summary>
	class SVNProxy
	{
		/// <summary>
		/// Singleton handed out when GetInstance is called without a thread.
		/// </summary>
		private static SVNProxy instance = null;
		/// <summary>
		/// Singleton shared by every caller that passes a background thread, whichever thread it
		/// is.
		/// </summary>
		private static SVNProxy backgroundInstance = null;


		/// <summary>
		/// Each Lazy loads the same proxy assembly but passes its own version string to the
		/// constructor. Nothing is loaded until the first Value access. The default Lazy mode
		/// builds each proxy at most once, even under concurrent access.
		/// </summary>
		private static Lazy<ISharpSVNProxy> sharpSVNProxy17 = new Lazy<ISharpSVNProxy>(() => GetSharpSVNProxy("1.7"));
		private static Lazy<ISharpSVNProxy> sharpSVNProxy18 = new Lazy<ISharpSVNProxy>(() => GetSharpSVNProxy("1.8"));
        private static Lazy<ISharpSVNProxy> sharpSVNProxy19 = new Lazy<ISharpSVNProxy>(() => GetSharpSVNProxy("1.9"));
		/// <summary>
		/// Set through SetConflictResolverCallbackImpl. When it is non-null, Resolve switches to
		/// the per-file path in ResolveWithCallback, where the callback picks mine or theirs for
		/// each file.
		/// </summary>
		private IVCSResolveConflictCallback resolverCallback = null;
		/// <summary>
		/// Re-entrancy guard used only by GetInfoOnWorkingCopyIfNeeded. It is a plain per-instance
		/// field with no synchronization.
		/// </summary>
		bool gettingInfoLoopDetect;

		/// <summary>
		/// A static constructor runs once per AppDomain before the type is first used, so the
		/// resolve hook is registered before any proxy assembly can ask for SharpSvn.
		/// </summary>
		static SVNProxy()
		{
            AppDomain.CurrentDomain.AssemblyResolve += LoadFromSVNFolder;
		}

		/// <summary>
		/// Handles only a request whose simple name is exactly SharpSvn. It answers with
		/// SharpSvn.x86.dll or SharpSvn.x64.dll, taken from the folder of the executing assembly.
		/// Any other request, or a missing file, returns null so normal resolution failure or other
		/// handlers proceed. Example: in a 64-bit process IntPtr.Size is 8, so the handler looks
		/// for SharpSvn.x64.dll next to this assembly.
		/// </summary>
		private static Assembly LoadFromSVNFolder(object sender, ResolveEventArgs args)
		{
			// The substring test is a cheap pre-filter. The parsed name check below still rejects
			// a name such as "Foo.SharpSvn, Version=…", which contains the substring but has a
			// different simple name.
			if (args.Name.IndexOf("SharpSvn,") >= 0)
            {
                AssemblyName assemblyName = new AssemblyName(args.Name);
                if (assemblyName.Name == "SharpSvn")
                {
                    // Pointer size gives the process bitness: 4 bytes means a 32-bit process,
                    // anything else is treated as 64-bit.
                    string platform = IntPtr.Size == 4 ? "x86" : "x64";
                    string execPath = Assembly.GetExecutingAssembly().Location;
                    string dllPath = Path.Combine(Path.GetDirectoryName(execPath), assemblyName.Name + "." + platform + ".dll");
                    if (File.Exists(dllPath))
                    {
                        return Assembly.LoadFile(dllPath);
                    }
                }
            }

            return null;
		}

		/// <summary>
		/// Loads Melnotro.Vcs.SVN.Unicode.SharpSVNProxy.x86.dll or .x64.dll by process bitness and
		/// finds the type by full name. It calls the constructor that takes a file-names factory
		/// and a version string. The same DLL serves all three versions; only the version argument
		/// differs. The "as" cast yields null when the created object does not implement
		/// ISharpSVNProxy.
		/// </summary>
		private static ISharpSVNProxy GetSharpSVNProxy(string svnVersion)
		{
			var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string sharpSvnProxyFileName = IntPtr.Size == 4 ? "x86" : "x64";
			string dllPath = Path.Combine(dir, "Melnotro.Vcs.SVN.Unicode.SharpSVNProxy." + sharpSvnProxyFileName + ".dll");
			return Assembly.LoadFrom(dllPath).GetType("Melnotro.Vcs.SVN.Unicode.SharpSVNProxy")
                .GetConstructor(new Type[] { typeof(ISVNVcsFileNamesFactory), typeof(string) })
                .Invoke(new object[] { new SVNVcsFileNamesFactory(), svnVersion }) as ISharpSVNProxy;
		}

		public static ISharpSVNProxy GetSharpSvnProxy(ISVNConnectionString connection)
		{
			// When the preference says to use the defined provider, no probing happens at all,
			// even for local repositories.
			if (SVNUtil.UseDefinedSVNProvider())
            {
                return GetDefaultSvnProxy();
            }

			bool repositoryNameEmpty = string.IsNullOrEmpty(connection.GetState_WorkingCopyFullPath());
			bool repositoryUrlEmpty = string.IsNullOrEmpty(connection.GetState_AsURL());

			if (repositoryUrlEmpty && repositoryNameEmpty)
            {
                return GetDefaultSvnProxy();
            }

			// URL only: a non-file URL gets the default proxy straight away without loading the
			// other versions.
			if (!repositoryUrlEmpty && repositoryNameEmpty)
            {
                return StringUtils.SameText(connection.GetState_Method(), "file")
                    ? GetSharpSvnProxyByUrlOrWorkingCopy(connection.GetState_AsURL()) ?? GetDefaultSvnProxy()
                    : GetDefaultSvnProxy();
            }

            // Working copy only: probe the working copy first. If its repository root is a file
            // URL, prefer a version that can read both the repository and the working copy. When
            // no such version exists, the first match (or the default) stays.
            if (repositoryUrlEmpty && !repositoryNameEmpty)
			{
				string workingCopy = connection.GetState_WorkingCopyFullPath();
				string repUri;
				ISharpSVNProxy proxy = GetSharpSvnProxyByUrlOrWorkingCopy(workingCopy, out repUri) ?? GetDefaultSvnProxy();
				if (!string.IsNullOrEmpty(repUri) && IsFileRepository(repUri))
				{
					var proxy2 = GetSharpSvnProxyByUrlAndWorkingCopy(repUri, workingCopy);
                    if (proxy2 != null)
                    {
                        proxy = proxy2;
                    }
				}
				return proxy;
			}

			// Both set and the method is file: a version must read both, otherwise the default is
			// used.
			if (!repositoryUrlEmpty && !repositoryNameEmpty && StringUtils.SameText(connection.GetState_Method(), "file"))
            {
                return GetSharpSvnProxyByUrlAndWorkingCopy(connection.GetState_AsURL(), connection.GetState_WorkingCopyFullPath()) ?? GetDefaultSvnProxy();
            }

            // Reached when both URL and working copy are set and the method is not file.
            return GetDefaultSvnProxy();
        }

        /// <summary>
        /// Parses the URI through a fresh connection string so that the same method extraction as
        /// for real connections decides whether the scheme is file.
        /// </summary>
        private static bool IsFileRepository(string uri)
		{
			ISVNConnectionString connection = new SVNConnectionString();
			connection.SetState_AsURL(uri);
			return StringUtils.SameText(connection.GetState_Method(), "file");
		}

		private static ISharpSVNProxy GetSharpSvnProxyByUrlOrWorkingCopy(string urlOrWorkingCopy)
		{
			string repositoryRoot;
			return GetSharpSvnProxyByUrlOrWorkingCopy(urlOrWorkingCopy, out repositoryRoot);
		}

		/// <summary>
		/// Tries 1.7, then 1.8, then 1.9, and returns the first proxy whose GetInfo succeeds, or
		/// null if none does. Each probe forces that proxy's Lazy, so probing can load every
		/// version. repositoryRoot holds whatever the last GetInfo call wrote, which matches the
		/// returned proxy on success.
		/// </summary>
		private static ISharpSVNProxy GetSharpSvnProxyByUrlOrWorkingCopy(string urlOrWorkingCopy, out string repositoryRoot)
		{
			// Empty input returns null with an empty root and loads no proxy.
			if (string.IsNullOrEmpty(urlOrWorkingCopy))
			{
                repositoryRoot = string.Empty;
                return null;
            }

			string uri, repositoryGuid, revision, message;
            if (sharpSVNProxy17.Value.GetInfo(urlOrWorkingCopy, out uri, out repositoryRoot, out repositoryGuid, out revision, out message))
            {
                return sharpSVNProxy17.Value;
            }

            if (sharpSVNProxy18.Value.GetInfo(urlOrWorkingCopy, out uri, out repositoryRoot, out repositoryGuid, out revision, out message))
            {
                return sharpSVNProxy18.Value;
            }

            if (sharpSVNProxy19.Value.GetInfo(urlOrWorkingCopy, out uri, out repositoryRoot, out repositoryGuid, out revision, out message))
            {
                return sharpSVNProxy19.Value;
            }

            return null;
		}

		/// <summary>
		/// A version is chosen only when the same proxy succeeds on both the URL and the working
		/// copy, in the order 1.7, 1.8, 1.9. The early null covers only the case where both are
		/// empty. If just one is empty, GetInfo still runs on the empty string.
		/// </summary>
		private static ISharpSVNProxy GetSharpSvnProxyByUrlAndWorkingCopy(string url, string workingCopy)
		{
			if (string.IsNullOrEmpty(url) && string.IsNullOrEmpty(workingCopy))
            {
                return null;
            }

            string uri, repositoryRoot, repositoryGuid, revision, message;
            if (sharpSVNProxy17.Value.GetInfo(url, out uri, out repositoryRoot, out repositoryGuid, out revision, out message)
                && sharpSVNProxy17.Value.GetInfo(workingCopy, out uri, out repositoryRoot, out repositoryGuid, out revision, out message))
            {
                return sharpSVNProxy17.Value;
            }

			if (sharpSVNProxy18.Value.GetInfo(url, out uri, out repositoryRoot, out repositoryGuid, out revision, out message)
				&& sharpSVNProxy18.Value.GetInfo(workingCopy, out uri, out repositoryRoot, out repositoryGuid, out revision, out message))
			{
				return sharpSVNProxy18.Value;
			}

			if (sharpSVNProxy19.Value.GetInfo(url, out uri, out repositoryRoot, out repositoryGuid, out revision, out message)
				&& sharpSVNProxy19.Value.GetInfo(workingCopy, out uri, out repositoryRoot, out repositoryGuid, out revision, out message))
			{
				return sharpSVNProxy19.Value;
			}

			return null;
		}

		/// <summary>
		/// Maps the preferred SvnVersion to a proxy. Any value other than "1.8" or "1.7", including
		/// an unknown one such as "1.6", gets the 1.9 proxy.
		/// </summary>
		private static ISharpSVNProxy GetDefaultSvnProxy()
		{
			switch (SVNPreferences.GetInstance().SvnVersion)
			{
				case "1.9":
					return sharpSVNProxy19.Value;
				case "1.8":
					return sharpSVNProxy18.Value;
				case "1.7":
					return sharpSVNProxy17.Value;
				default:
					return sharpSVNProxy19.Value;
			}
		}

		/// <summary>
		/// Protected, so outside the type and its subclasses instances come only from GetInstance.
		/// </summary>
		protected SVNProxy()
        {
        }

		/// <summary>
		/// Returns the foreground singleton when thread is null and the background singleton
		/// otherwise, creating it on first use. Any non-null thread maps to the same background
		/// instance.
		/// </summary>
		public static SVNProxy GetInstance(IVcsBackgroundThread thread = null)
		{
			SVNProxy local = thread == null ? instance : backgroundInstance;
			if (local == null)
			{
				local = new SVNProxy();
				if (thread == null)
				{
					instance = local;
				}
				else
				{
					backgroundInstance = local;
				}
			}
			return local;
		}

        /// <summary>
        /// Asks the connection's proxy whether the local folder is under version control. Several
        /// callers use this to decide whether to add, link or skip a folder.
        /// </summary>
        public bool IsInRepository(SVNConnectionString connectionString, string localFolderFullPath)
        {
            return connectionString.SharpSVNProxy.IsInRepository(localFolderFullPath);
        }


        /// <summary>
        /// Treats a non-null listing of the connection's URL as proof that the repository is
        /// reachable. Credentials come from the connection string.
        /// </summary>
        public bool CheckRepository(SVNConnectionString connectionString, SvnRunFlags flags)
		{
			string reply;
            return connectionString.SharpSVNProxy.GetList(connectionString.ExportTo_URL(""), false, connectionString.UserName, connectionString.Password, out reply) != null;
        }

        /// <summary>
        /// Unlike CheckRepository, this returns the proxy's reply text through reply, so a caller
        /// can show why the check failed.
        /// </summary>
        public bool CheckRepositoryWithReply(SVNConnectionString connectionString, SvnRunFlags flags, out string reply)
		{
			return connectionString.SharpSVNProxy.CheckRepository(connectionString.UserName, connectionString.Password, connectionString.ExportTo_URL(""), out reply);
		}

        /// <summary>
        /// Tries a listing first and calls the proxy's CheckRepository only if the listing fails.
        /// An error dialog appears only after both fail, and it shows the reply from the second
        /// attempt.
        /// </summary>
        public bool CheckRepositoryShowError(SVNConnectionString connectionString, ErrorSet errorIgnore = null)
		{
			string reply;
			bool result = connectionString.SharpSVNProxy.GetList(connectionString.ExportTo_URL(""), false, connectionString.UserName, connectionString.Password, out reply) != null;
            if (!result)
            {
                result = connectionString.SharpSVNProxy.CheckRepository(connectionString.UserName, connectionString.Password, connectionString.ExportTo_URL(""), out reply);          
            }
            if (!result)
            {
                MessageBox.ShowError(reply, Resources.SVNErrorCaption);
            }
            return result;
		}

        public bool OpenProject(SVNConnectionString connectionString)
		{
			return false;
		}

        public void CloseProject(SVNConnectionString connectionString)
		{
		}

        /// <summary>
        /// Checks out from the full connection string into the working copy path. The failure text
        /// is shown only when logError is true, so silent probes such as AddAllDirectories can pass
        /// false.
        /// </summary>
        public bool Checkout(SVNConnectionString connectionString, bool logError, bool showDialog)
		{
			string winerror;
			bool success = connectionString.SharpSVNProxy.Checkout(connectionString.ExportTo_FullConnectionString(), connectionString.WorkingCopyFullPath, connectionString.UserName, connectionString.Password, showDialog,  out winerror);
			if (logError && !success)
			{
				MessageBox.ShowError(winerror, Resources.SVNErrorCaption);
			}
			return success;
		}

		public bool Download(SVNConnectionString connectionString, string fileName)
        {
            return false;
        }

		public bool ShallowCheckOut(SVNConnectionString connectionString)
        {
            return false;
        }

		public string Import(SVNConnectionString connectionString, string directory, string comment)
		{
			return string.Empty;
		}

		/// <summary>
		/// Follows the file-wide convention for string-returning operations: an empty string means
		/// success, otherwise the proxy's error text comes back.
		/// </summary>
		public string Export(SVNConnectionString connectionString, string fileName, string directory)
		{
			string winerror;
			if (!connectionString.SharpSVNProxy.Export(fileName, directory, out winerror))
            {
                return winerror;
            }
            return string.Empty;
		}

        public string ExportFolder(SVNConnectionString connectionString, string directory, bool logError, SvnRunFlags flags)
        {
            return string.Empty;
        }

        public string DeleteInRepository(SVNConnectionString connectionString, List<string> repositoryFullPaths, string comment)
		{
			return string.Empty;
		}

		/// <summary>
		/// Walks relativePath one segment at a time on a copy of the connection string, so the
		/// caller's connection is not changed. Example: working copy C:\wc and "a/b" visit C:\wc\a,
		/// then C:\wc\a\b, and extend the repository subdirectory the same way. A folder that is
		/// neither versioned nor checkout-able is added and recorded in both lists. The first
		/// failed add stops the walk, and any exception turns into false.
		/// </summary>
		private bool AddAllDirectories(SVNConnectionString connectionString, string relativePath, List<string> filesAndDirectoriesToCommit, List<string> directoriesToRevert)
		{
			bool success = true;
			// Fills in missing URL information first, so the copied connection has a repository
			// location to extend.
			GetInfoOnWorkingCopyIfNeeded(connectionString);
			SVNConnectionString tempConnectionString = new SVNConnectionString();
			tempConnectionString.ImportFrom_Copy(connectionString);
			try
			{
				// Slashes are normalised to backslashes first, so forward and back separators in
				// relativePath both split into segments.
				var folders = SVNUtil.SlashesToBackSlashes(relativePath).Split(new char[] { '\\' });

                foreach (string folder in folders)
				{
					tempConnectionString.WorkingCopyFullPath = SVNUtil.AppendSubDirectory(tempConnectionString.WorkingCopyFullPath, folder, '\\');
					tempConnectionString.SubDirectoryInRepository = SVNUtil.AppendSubDirectory(tempConnectionString.SubDirectoryInRepository, folder);

                    // Short-circuit order matters: checkout is attempted only for unversioned
                    // folders, and Add runs only when that checkout also fails.
                    if (!IsInRepository(tempConnectionString, tempConnectionString.WorkingCopyFullPath) && !Checkout(tempConnectionString, false, false))
					{
						string winerror;
						success = connectionString.SharpSVNProxy.Add(tempConnectionString.WorkingCopyFullPath, true, false, out winerror);
                        if (!success)
                        {
                            break;
                        }

                        filesAndDirectoriesToCommit.Add(tempConnectionString.WorkingCopyFullPath);
						directoriesToRevert.Add(tempConnectionString.WorkingCopyFullPath);
					}
				}
			}
			catch
			{
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Uses the default proxy because no connection exists yet for a repository that is being
		/// created. The result is empty on success, otherwise the proxy's reply.
		/// </summary>
		private string DoCreateRepository(CreateRepositorySettings settings)
        {
			string reply;
			if (!GetDefaultSvnProxy().CreateRepository(settings.Folder, out reply))
            {
                return reply;
            }

			return String.Empty;
		}

		/// <summary>
		/// On success the file joins the commit list. On failure an error is shown and the caller
		/// carries on with the next file.
		/// </summary>
		private AddedFileReturn AddFile(SVNConnectionString connectionString, string fileName, List<string> filesAndDirectoriesToCommit, out string reply)
		{
			AddedFileReturn success = AddedFileReturn.afrFailed;
			if (connectionString.SharpSVNProxy.Add(fileName, false, true, out reply))
			{
				success = AddedFileReturn.afrSuccess;
				filesAndDirectoriesToCommit.Add(fileName);
			}
			else
			{
				MessageBox.ShowError(reply, Resources.SVNErrorCaption);
			}
			return success;
		}

		/// <summary>
		/// Returns true at once when the folder is already versioned. Otherwise it derives the
		/// folder's path relative to the working copy root, with trailing delimiters on both sides,
		/// and adds each missing directory along it.
		/// </summary>
		private bool LinkLocalFolderNoCommit(SVNConnectionString connectionString, string localFolderFullPath, List<string> filesAndDirectoriesToCommit, List<string> directoriesToRevert)
		{
			bool result = IsInRepository(connectionString, localFolderFullPath);
            if (!result)
            {
                string relativePath = SVNUtil.BackSlashesToSlashes(SVNUtil.ExtractRelativePath(SVNUtil.IncludeTrailingPathDelimiter(connectionString.WorkingCopyFullPath), SVNUtil.IncludeTrailingPathDelimiter(localFolderFullPath)));
                string repPath = SVNUtil.AppendSubDirectory(SVNUtil.URLDecode(connectionString.ExportTo_URL("")), relativePath, '/');
				result = AddAllDirectories(connectionString, relativePath, filesAndDirectoriesToCommit, directoriesToRevert);
            }
			return result;
		}

		/// <summary>
		/// Copies the collected paths into an IVcsFileNames and commits them. An empty reply from
		/// Commit counts as success; Commit shows its own error dialog.
		/// </summary>
		private bool CommitAdded(SVNConnectionString connectionString, string comment, List<string> filesAndDirectoriesToCommit)
		{
			IVcsFileNames fileNames = new VcsFileNames();
			foreach (string fileName in filesAndDirectoriesToCommit)
			{
				fileNames.Add(fileName);
			}
			return Commit(connectionString, comment, fileNames) == string.Empty;
		}

		/// <summary>
		/// Reverts every collected path; a null or empty reply from Revert counts as success.
		/// </summary>
		private bool RevertAdded(SVNConnectionString connectionString, string comment, List<string> filesAndDirectoriesToCommit)
		{
			IVcsFileNames fileNames = new VcsFileNames();
			foreach (string fileName in filesAndDirectoriesToCommit)
			{
				fileNames.Add(fileName);
			}
			return string.IsNullOrEmpty(Revert(connectionString, fileNames));
		}

		/// <summary>
		/// Links the working copy and each file's folder, adds the files, and optionally commits
		/// them. Inside this method success is stored as the negation of the helper results, so it
		/// becomes true once linking or committing fails. A true value stops the per-file loop,
		/// skips the commit and triggers the rollback at the end. The return value is the reply
		/// from the last AddFile call.
		/// </summary>
		public string AddFiles(SVNConnectionString connectionString, string comment, IVcsFileNames fileNames, bool commit)
		{
			string newComment = "";
			bool success = false;
			List<string> filesAndDirectoriesToCommit = new List<string>();
			List<string> filesAndDirectoriesToRevert = new List<string>();
			List<string> directoriesToRevert = new List<string>();
			success = !LinkLocalFolderNoCommit(connectionString, connectionString.WorkingCopyFullPath, filesAndDirectoriesToCommit, directoriesToRevert);

            if (!success)
            {
                for (int i = 0; i < fileNames.GetCount(); i++)
                {
                    string fileName = fileNames.GetItems(i);

                    // A folder that cannot be linked stops the loop before its file is added.
                    success = !LinkLocalFolderNoCommit(connectionString, Path.GetDirectoryName(fileName), filesAndDirectoriesToCommit, directoriesToRevert);
                    if (success)
                    {
                        break;
                    }

                    AddFile(connectionString, fileName, filesAndDirectoriesToCommit, out newComment);
                }
            }

            // Snapshot of everything added so far, used for rollback. Files appended below only
            // for the commit are not part of it.
            filesAndDirectoriesToRevert.AddRange(filesAndDirectoriesToCommit);

            if (commit)
			{
                if (!success)
                {
                    for (int i = 0; i < fileNames.GetCount(); i++)
                    {
                        string fileName = fileNames.GetItems(i);
                        // Requested files that AddFile already recorded are skipped, so no path
                        // appears twice in the commit.
                        if (!filesAndDirectoriesToCommit.Contains(fileName))
                        {
                            filesAndDirectoriesToCommit.Add(fileName);
                        }
                    }

					// A failed commit sets success to true here, which sends the added items into
					// the rollback below.
					success = !CommitAdded(connectionString, comment, filesAndDirectoriesToCommit);
                }
            }

            // Rollback: revert the added files and directories, then remove the administrative
            // folders of directories this call linked.
            if (success)
            {
                RevertAdded(connectionString, comment, filesAndDirectoriesToRevert);

                RevertFolderLinks(directoriesToRevert);
            }

			return newComment;
		}

		/// <summary>
		/// AddSlash ensures a trailing backslash, so the concatenations below give paths such as
		/// C:\wc\sub\.svn and C:\wc\sub\_svn.
		/// </summary>
		public void RevertFolderLinks(List<string> fileNames)
		{
			foreach (string fileName in fileNames)
			{
				string dir = DXP.Utils.AddSlash(fileName, '\\');
				if (Directory.Exists(dir + ".svn"))
				{
					Directory.Delete(dir + ".svn");
				}
				if (Directory.Exists(dir + "_svn"))
				{
					Directory.Delete(dir + "_svn");
				}
			}
		}

		/// <summary>
		/// Posts a command to the host's message router asking it to check for documents modified
		/// outside the editor. Update calls this when reloadFiles is set.
		/// </summary>
		private void PostReloadIfModifiedFilesMessage()
		{
            string messageID = "Client:CheckOutsideModifiedDocuments";
            string messageArgument = string.Empty;
            DXP.Utils.MessageRouterPostCommandToModule(messageID, ref messageArgument, null);
        }

		/// <summary>
		/// Deletes files from version control while keeping the local copies. Each existing file is
		/// renamed to name.$$$ before the delete, and the finally block moves it back. Example:
		/// C:\wc\a.txt becomes C:\wc\a.txt.$$$ during the call. An empty list returns true without
		/// doing anything.
		/// </summary>
		public bool Remove(SVNConnectionString connectionString, string comment, IVcsFileNames fileNames)
		{
			if (fileNames.GetCount() < 1)
			{
				return true;
			}
			bool success = false;
			string reply = string.Empty;
            
            var openFiles = new List<string>();
			IVcsFileNames fileNamesToDelete = new VcsFileNames();

			try
			{
				// Runs backwards because fileNames.Delete(i) removes entries from the caller's
				// list, and lower indices must stay valid.
				for (int i = fileNames.GetCount() - 1; i >= 0; i--)
				{
					string fileName = fileNames.GetItems(i);

					IVcsManager vcsManager = null;

					TVCSStatusSet fileStatus = EDP.RtVcsUtils.GetVCSManager(ref vcsManager) ? IVcsManagerHelper.GetDocumentStatus(vcsManager, fileName) : new TVCSStatusSet();
					if (File.Exists(fileName))
					{
						string tempFileName = fileName + ".$$$";
                        try
						{
							// A rename failure is taken as the file being in use. The file is
							// dropped from the caller's list and named in a dialog afterwards;
							// because it was never renamed, it needs no restore.
							File.Move(fileName, tempFileName);
						}
						catch
						{
                            openFiles.Add(fileName);
                            fileNames.Delete(i);
                            continue;
						}

                    }

					bool failed = true;
					// A file that is checked in but out of date is updated first. If no file
					// exists at its name afterwards, the update removed it, so it is reported and
					// not deleted again.
					if (fileStatus.ContainsValue(TVCSStatus.vcsCheckedIn) && fileStatus.ContainsValue(TVCSStatus.vcsOutOfDate))
					{
						IVcsFileNames singleFileNames = new VcsFileNames();
						singleFileNames.Add(fileName);
						Update(connectionString, singleFileNames, true, true);
						if (!File.Exists(fileName))
						{
							MessageBox.ShowInfo(fileName + " was already removed remotely.", "Information");
							failed = false;
						}
					}

					if (failed)
					{
						fileNamesToDelete.Add(fileName);
					}
				}

                // When nothing is left to delete, success stays false and reply stays empty, so no
                // SVN error dialog appears.
                if (fileNamesToDelete.GetCount() > 0)
                {
                    success = connectionString.SharpSVNProxy.Delete(fileNamesToDelete, out reply);
                }
            }
			finally
			{
				// Restores every renamed file, even after an exception. In-use files were already
				// removed from fileNames and were never renamed.
				for (int i = 0, j = fileNames.GetCount(); i < j; i++)
				{
					string fileName = fileNames.GetItems(i);
					string tempFileName = fileName + ".$$$";
					if (File.Exists(tempFileName))
					{
						File.Move(tempFileName, fileName);
					}
				}

                if (openFiles.Count == 1)
                {
                    MessageBox.ShowError(openFiles[0] + " could not be removed because it is currently in use.", "Error");
                }
                else if (openFiles.Count > 1)
                {
                    MessageBox.ShowError($"The following files could not be removed because they are currently in use:\n\n{String.Join(", ", openFiles)}", "Error");
                }

                if (!success && reply != string.Empty)
				{
					MessageBox.ShowError(reply, Resources.SVNErrorCaption);
				}
			}
			return success;
		}

		/// <summary>
		/// With an empty list the proxy's path-only overload commits the whole working copy;
		/// otherwise only the listed files are committed. The result is empty on success or the
		/// proxy's reply; showError controls only the dialog.
		/// </summary>
		public string Commit(SVNConnectionString connectionString, string comment, IVcsFileNames fileNames, bool showError = true)
		{
			string reply;
			bool success;
	
			if (fileNames.GetCount() > 0)
            {
				success = connectionString.SharpSVNProxy.Commit(connectionString.WorkingCopyFullPath, fileNames, comment, connectionString.UserName, connectionString.Password, out reply);
			}
			else
			{
				success = connectionString.SharpSVNProxy.Commit(connectionString.WorkingCopyFullPath, comment, connectionString.UserName, connectionString.Password, out reply);
			}
	
            if (!success)
            {
                if (showError)
                {
                    MessageBox.ShowError(reply, Resources.SVNErrorCaption);
                }
                return reply;
            }

            return string.Empty;
		}

        /// <summary>
        /// Before updating, each checked-in file with local modifications is confirmed. Yes, or
        /// force being true, deletes the local file so the repository version replaces it. No drops
        /// the file from the caller's list, which is iterated backwards so Delete(i) is safe.
        /// Cancel returns false before any file is deleted or updated. The remaining files are
        /// updated in one proxy call.
        /// </summary>
        public bool Update(SVNConnectionString connectionString, IVcsFileNames fileNames, bool force, bool showError = true, bool reloadFiles = false)
		{
			var filesToRemove = new List<string>();
			string reply;

			for (int i = fileNames.GetCount() - 1; i >= 0; i--)
			{
				string fileName = fileNames.GetItems(i);

				IVcsManager vcsManager = null;
				TVCSStatusSet fileStatus = EDP.RtVcsUtils.GetVCSManager(ref vcsManager)  
					? IVcsManagerHelper.GetDocumentStatus(vcsManager, fileName) 
					: new TVCSStatusSet();

				if (fileStatus.ContainsValue(TVCSStatus.vcsCheckedIn) && fileStatus.ContainsValue(TVCSStatus.vcsModified))
				{
					TaskDialogResult response = force 
						? TaskDialogResult.Yes 
						: SVNUtil.ConfirmNoYesCancel("File: " + fileName + " has changed.\nContinuing with the checkout may result in loss of changes.\n\nCheck this file out anyway?");

                    switch (response)
                    {
                        case TaskDialogResult.Yes:
                            filesToRemove.Add(fileName);
                            break;
                        case TaskDialogResult.No:
                            fileNames.Delete(i);
                            break;
                        case TaskDialogResult.Cancel:
                            return false;
                    }
                }
            }

            // Deletion happens only after all prompts, so a Cancel part-way through leaves every
            // file untouched.
            foreach (string fileName in filesToRemove)
            {
                File.Delete(fileName);
            }

            bool success = connectionString.SharpSVNProxy.Update(fileNames, connectionString.UserName, connectionString.Password, out reply);

            if (!success && showError)
			{
				MessageBox.ShowError(reply, Resources.SVNErrorCaption);
            }

            if (reloadFiles)
            {
                PostReloadIfModifiedFilesMessage();
            }

            return success;
		}

		/// <summary>
		/// Handles each file on its own: update it, then ask the callback how to settle its
		/// conflict. NO_ACTION and MINE call Resolve, THEIRS calls ResolveTheirs, and any other
		/// result leaves the file as updated. The first failure shows an error and stops the loop;
		/// an empty list returns true.
		/// </summary>
		private bool ResolveWithCallback(SVNConnectionString connectionString, IVcsFileNames fileNames)
		{
			string reply;
			bool success = false;
			int fileCount = fileNames.GetCount();
			for (int i = 0; i < fileCount; i++)
			{
			    VcsFileNames singleFileName = new VcsFileNames();
				singleFileName.Add(fileNames.GetItems(i));
				success = connectionString.SharpSVNProxy.Update(singleFileName, connectionString.UserName, connectionString.Password, out reply);
				if (!success)
				{
					MessageBox.ShowError(reply, Resources.SVNErrorCaption);
					return success;
				}

                switch (IVCSResolveConflictCallbackHelper.ResolveForFile(resolverCallback, fileNames.GetItems(i)))
                {
                    case TVcsResolutionResult.NO_ACTION:
                    case TVcsResolutionResult.MINE:
                        success = connectionString.SharpSVNProxy.Resolve(fileNames.GetItems(i), out reply);
                        if (!success)
                        {
                            MessageBox.ShowError(reply, Resources.SVNErrorCaption);
                            return false;
                        }
                        break;

                    case TVcsResolutionResult.THEIRS:
                        success = connectionString.SharpSVNProxy.ResolveTheirs(fileNames.GetItems(i), out reply);
                        if (!success)
                        {
                            MessageBox.ShowError(reply, Resources.SVNErrorCaption);
                            return false;
                        }
                        break;
                }
            }
			return true;
		}

		/// <summary>
		/// Without a callback, all files are updated in one call and then resolved one by one,
		/// stopping at the first failure. With an empty list the result is just that of the update.
		/// </summary>
		public bool Resolve(SVNConnectionString connectionString, IVcsFileNames fileNames)
		{
            if (this.resolverCallback != null)
            {
                return ResolveWithCallback(connectionString, fileNames);
            }

            string reply;
			bool success;
			success = connectionString.SharpSVNProxy.Update(fileNames, connectionString.UserName, connectionString.Password, out reply);
			if (!success)
			{
				MessageBox.ShowError(reply, Resources.SVNErrorCaption);
				return success;
			}
			int fileCount = fileNames.GetCount();
			for (int i = 0; i < fileCount; i++)
			{
				success = connectionString.SharpSVNProxy.Resolve(fileNames.GetItems(i), out reply);                
				if (!success)
				{
					MessageBox.ShowError(reply, Resources.SVNErrorCaption);
					break;
				}
			}
			return success;
		}

        /// <summary>
        /// Asks the proxy to move source to destination. The result is empty on success, otherwise
        /// the reply; showError only controls the dialog.
        /// </summary>
        public string Move(SVNConnectionString connectionString, string source, string destination, bool showError = true)
		{
			string reply;

			bool succes = connectionString.SharpSVNProxy.Move(source, destination, out reply);

            if (!succes)
            {
                if (showError)
                {
                    MessageBox.ShowError(reply, Resources.SVNErrorCaption);
                }

                return reply;
            }

            return string.Empty;
		}

		/// <summary>
		/// Updates the whole working copy path rather than a file list, and shows the reply on
		/// failure.
		/// </summary>
		public bool BringToDate(SVNConnectionString connectionString)
		{
			string reply;
			if (connectionString.SharpSVNProxy.Update(connectionString.WorkingCopyFullPath, connectionString.UserName, connectionString.Password, out reply))
            {
                return true;
            }

            MessageBox.ShowError(reply, Resources.SVNErrorCaption);
            return false;
		}

		/// <summary>
		/// Passes straight through to the proxy's GetInfo. The out values come from the proxy, and
		/// its reply text is discarded.
		/// </summary>
		public bool Info(SVNConnectionString connectionString, string fileName, IVcsBackgroundThread thread, out string uri, out string repositoryRoot, out string repositoryGuid, out string revision)
		{
			string reply;
            return connectionString.SharpSVNProxy.GetInfo(fileName, out uri, out repositoryRoot, out repositoryGuid, out revision, out reply);
        }

		/// <summary>
		/// Returns the proxy's reply whatever its boolean result. Callers treat an empty reply as a
		/// successful lock.
		/// </summary>
		private string DoLock(SVNConnectionString connectionString, IVcsFileNames fileNames, string comment, bool forceLock = false)
		{
			string reply;
			connectionString.SharpSVNProxy.Lock(fileNames, comment, forceLock,  out reply);
			return reply;
		}

		/// <summary>
		/// Refreshes the host's statuses, updates only the files now marked out of date, and
		/// retries the lock on just those files. The original reply comes back unchanged when there
		/// is no VCS manager, nothing is out of date, or the update fails or is cancelled. The
		/// update is not forced, so modified files are confirmed first.
		/// </summary>
		private string HandleOutOfDateFiles(SVNConnectionString connectionString, IVcsFileNames fileNames, string comment, string reply)
		{
			string newReply = reply;

			IVcsManager vcsManager = null;
			if (!EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
            {
                return newReply;
            }

            vcsManager.Refresh(fileNames);

			IVcsFileNames fileNamesToUpdate = new VcsFileNames();

			int count = fileNames.GetCount();
			for (int i = 0; i < count; i++)
			{
                if (IVcsManagerHelper.GetDocumentStatus(vcsManager, fileNames.GetItems(i)).ContainsValue(TVCSStatus.vcsOutOfDate))
                {
                    fileNamesToUpdate.Add(fileNames.GetItems(i));
                }
            }

			if (fileNamesToUpdate.GetCount() == 0)
            {
                return newReply;
            }

            if (!Update(connectionString, fileNamesToUpdate, false))
            {
                return newReply;
            }

            newReply = DoLock(connectionString, fileNamesToUpdate, comment);
			if (newReply != string.Empty)
			{
				MessageBox.ShowError(newReply, Resources.SVNErrorCaption);
			}

			return newReply;
		}

		/// <summary>
		/// A reply containing "Lock failed: newer version of" offers an update-and-retry through
		/// HandleOutOfDateFiles. Any other failure text offers a forced lock instead. The result is
		/// empty when the final attempt succeeded.
		/// </summary>
		public string Lock(SVNConnectionString connectionString, IVcsFileNames fileNames, string comment)
		{
			string newReply = DoLock(connectionString, fileNames, comment);
			if (newReply != string.Empty)
			{
				if (newReply.IndexOf("Lock failed: newer version of") >= 0)
				{
					if (MessageBox.ConfirmNoYes(newReply + "\nWould you like to perform an update and try again?"))
                    {
                        newReply = HandleOutOfDateFiles(connectionString, fileNames, comment, newReply);
                    }
                }
				else if (MessageBox.ConfirmNoYes(newReply + "\nForce the lock?"))
				{
					newReply = DoLock(connectionString, fileNames, comment, true);
					if (newReply != string.Empty)
					{
						MessageBox.ShowError(newReply, Resources.SVNErrorCaption);
					}
				}
			}
			return newReply;
		}

		/// <summary>
		/// A successful unlock whose reply contains "warning" is handled like a failure and offers
		/// a forced unlock. Example: a reply holding "warning: … not locked" prompts for force. If
		/// the user declines, the result is the first reply after a failure and empty after a
		/// warning.
		/// </summary>
		public string Unlock(SVNConnectionString connectionString, IVcsFileNames fileNames)
		{
            string newReply = string.Empty;
			string reply;

            bool force = false;
			if (connectionString.SharpSVNProxy.Unlock(fileNames, false, out reply))
			{
				if (reply.IndexOf("warning") >= 0)
                {
                    force = true;
                }
                newReply = string.Empty;
			}
			else
			{
				newReply = reply;
                force = true;
			}

            // The prompt shows the reply from the first attempt, and the forced attempt overwrites
            // it.
            if (force && MessageBox.ConfirmNoYes(reply + "\nForce the unlock?"))
            {
                if (connectionString.SharpSVNProxy.Unlock(fileNames, true, out reply))
                {
                    newReply = string.Empty;
                }
                else
                {
                    newReply = reply;
                    MessageBox.ShowError(reply, Resources.SVNErrorCaption);
                }
            }
            return newReply;
		}

		/// <summary>
		/// A malformed or null url makes new Uri throw. The catch turns that, and any proxy
		/// exception, into false with logItems left null.
		/// </summary>
		public bool Log(SVNConnectionString connectionString, string url, IVcsBackgroundThread thread, out Collection<LogItem> logItems)
		{
			logItems = null;
			try 
			{
                string reply;
				return connectionString.SharpSVNProxy.GetLog(new Uri(url), connectionString.UserName, connectionString.Password, out logItems, out reply);
			} 
			catch
			{
				return false;
			}
        }
			
		/// <summary>
		/// Calls the proxy's status overload with credentials. GetLocalStatus below differs only by
		/// passing false as an extra argument.
		/// </summary>
		public TVCSStatusSet GetStatus(SVNConnectionString connectionString, string fileName, IVcsBackgroundThread thread, IVcsProject vcsProject)
		{		   
			return connectionString.SharpSVNProxy.GetStatus(fileName, connectionString.UserName, connectionString.Password);
		}

		public TVCSStatusSet GetLocalStatus(SVNConnectionString connectionString, string fileName, IVcsProject vcsProject)
		{					
			return connectionString.SharpSVNProxy.GetStatus(fileName, connectionString.UserName, connectionString.Password, false);
		}

		/// <summary>
		/// For a folder that is not versioned, reports an empty status set for the folder and for
		/// each file directly inside it. Without a background thread, or when the folder does not
		/// exist, nothing is reported.
		/// </summary>
		private void NegativelyCacheAllFilesInDirectory(string fileDirectory, IVcsBackgroundThread thread, IVcsProject vcsProject)
		{
			if (!Directory.Exists(fileDirectory))
            {
                return;
            }

			if (thread == null)
            {
                return;
            }

			IVcsBackgroundThreadHelper.ReportStatus(thread, vcsProject, fileDirectory, new TVCSStatusSet());
			fileDirectory = DXP.Utils.AddSlash(fileDirectory, '\\');
			string[] entries = Directory.GetFiles(fileDirectory);

            foreach (string entryPath in entries)
			{
				string entry = Path.GetFileName(entryPath);
				// Directory.GetFiles returns only files, so this test in effect filters out files
				// named .svn or _svn.
				if (entry != ".." && entry != "." && entry != ".svn" && entry != "_svn")
				{
					IVcsBackgroundThreadHelper.ReportStatus(thread, vcsProject, fileDirectory + entry, new TVCSStatusSet());
				}
			}
		}

        /// <summary>
        /// A bare file name such as "a.txt" has an empty directory part and gets an empty status. A
        /// file in an unversioned folder also gets an empty status, after its whole folder is
        /// reported empty.
        /// </summary>
        public TVCSStatusSet GetStatusWithPrefetch(SVNConnectionString connectionString, string fileName, IVcsBackgroundThread thread, IVcsProject vcsProject)
		{
			TVCSStatusSet localstatus = new TVCSStatusSet();
			string path = Path.GetDirectoryName(fileName);
			if (path == string.Empty)
            {
                return localstatus;
            }

            if (!IsInRepository(connectionString, path))
			{
				NegativelyCacheAllFilesInDirectory(path, thread, vcsProject);
                return localstatus;
            }

			localstatus = connectionString.SharpSVNProxy.GetStatusWithPrefetch(thread, vcsProject, fileName, connectionString.UserName, connectionString.Password);
			return localstatus;
		}

		public string[] GetStatusString(SVNConnectionString connectionString, string fileName)
		{
			return connectionString.SharpSVNProxy.GetStatusString(fileName, connectionString.UserName, connectionString.Password);
		}

		/// <summary>
		/// Builds the repository path from the repository location of the file's folder plus "/"
		/// plus the file name. Example: C:\wc\sub\a.txt becomes that location of C:\wc\sub followed
		/// by "/a.txt". int.Parse throws FormatException for a non-numeric revision.
		/// </summary>
		public bool ExtractRevision(SVNConnectionString connectionString, string fileName, string revision, string revisionFileName, IVcsProject vcsProject)
		{
			IVcsManager vcsManager = null;
			EDP.RtVcsUtils.GetVCSManager(ref vcsManager);

			string repFileName = vcsManager.GetLocationInRepository(vcsProject, Path.GetDirectoryName(fileName)) + "/" + Path.GetFileName(fileName);
			return connectionString.SharpSVNProxy.ExtractRevision(repFileName, int.Parse(revision), revisionFileName);
		}

		/// <summary>
		/// Creates a remote directory at the connection's URL with the fixed log message "Folder
		/// created". The result is empty on success, otherwise the reply.
		/// </summary>
		public string CreateModule(SVNConnectionString connectionString)
		{
			string newReply;
            if (connectionString.SharpSVNProxy.CreateDirectory(connectionString.ExportTo_URL(""), "Folder created", connectionString.UserName, connectionString.Password, out newReply))
            {
                return string.Empty;
            }

            return newReply;
		}

		/// <summary>
		/// Removes the remote directory at the connection's URL with the fixed log message "Folder
		/// deleted".
		/// </summary>
		public string DeleteModule(SVNConnectionString connectionString)
		{
			string newReply;
			if (connectionString.SharpSVNProxy.RemoveDirectory(connectionString.ExportTo_URL(""), "Folder deleted", connectionString.UserName, connectionString.Password, out newReply))
            {
                return string.Empty;
            }

            return newReply;
		}

		/// <summary>
		/// modulePath is appended to the URL with no separator added, so the caller supplies any
		/// needed slash. A failed listing gives back whatever the proxy returns; List treats null
		/// as failure.
		/// </summary>
		public IVcsFileNames GetModuleList(SVNConnectionString connectionString, string modulePath)
		{
			string reply;
			return connectionString.SharpSVNProxy.GetList(connectionString.ExportTo_URL("") + modulePath, false, connectionString.UserName, connectionString.Password, out reply);
		}

		/// <summary>
		/// Returns a DialogResult as an int: Cancel when the dialog is dismissed, Yes on success,
		/// Abort when creation fails. Only on Yes is repositoryAddress rewritten to point at the
		/// chosen folder. The error text from DoCreateRepository is not shown here.
		/// </summary>
		public int CreateRepository(ref string repositoryAddress)
		{
			DialogResult result = DialogResult.Cancel;
			SVNConnectionString connectionString = new SVNConnectionString();
			connectionString.ImportFrom_FullConnectionString(repositoryAddress);
			CreateRepositorySettings settings = new CreateRepositorySettings();
			settings.Folder = connectionString.FileRepositoryLocation;
			settings.TypeIsBDB = false;
			SVNCreateRepositoryForm createRepositoryDlg = new SVNCreateRepositoryForm();
			createRepositoryDlg.SetStateControls(settings);
			if (createRepositoryDlg.ShowDialog() == DialogResult.OK)
			{
				createRepositoryDlg.GetStateControls(settings);
                if (DoCreateRepository(settings) == String.Empty)
                {
                    result = DialogResult.Yes;
                    connectionString.FileRepositoryLocation = settings.Folder;
                    repositoryAddress = connectionString.ExportTo_FullConnectionString();
                }
                else
                {
                    result = DialogResult.Abort;
                }
            }
			return (int)result;
		}

		/// <summary>
		/// Same settings path as CreateRepository but without a dialog. It returns the error text
		/// (empty on success) and leaves the address as given.
		/// </summary>
		public string CreateRepositorySilently(string repositoryAddress, bool typeIsBDB)
		{
			SVNConnectionString connectionString = new SVNConnectionString();
			connectionString.ImportFrom_FullConnectionString(repositoryAddress);
			CreateRepositorySettings settings = new CreateRepositorySettings();
			settings.Folder = connectionString.FileRepositoryLocation;
			settings.TypeIsBDB = typeIsBDB;
			return DoCreateRepository(settings);
		}

		public bool SelectModule(SVNConnectionString connectionString, ref string module)
		{
			return SVNModuleSelectForm.Run(connectionString, ref module);
		}

		string EscapePlusSigns(string url)
		{
			string scheme = string.Empty;
			if (url.StartsWith("svn+ssh:", StringComparison.OrdinalIgnoreCase))
			{
				scheme = "svn+ssh:";
				url = url.Substring(8);
			}
			
			scheme += url.Replace("+", "%2b");

			return scheme;
		}

		/// <summary>
		/// Fills the connection string from the working copy's own URL and repository root. This
		/// happens only when the folder is versioned, and the check uses the path without its
		/// trailing slash. An unversioned working copy returns false without a dialog; a failed
		/// GetInfo shows its reply.
		/// </summary>
		public bool GetInfoOnWorkingCopy(SVNConnectionString connectionString, IVcsBackgroundThread thread = null)
		{
			bool success = false;

            if (IsInRepository(connectionString, SVNUtil.RemoveSlash(connectionString.WorkingCopyFullPath)))
            {
                string uri;
                string repositoryRoot;
                string repositoryGuid;
                string revision;
                string reply;
                success = connectionString.SharpSVNProxy.GetInfo(connectionString.WorkingCopyFullPath, out uri, out repositoryRoot, out repositoryGuid, out revision, out reply);			
            
				if (success)
				{
					// Plus signs are escaped before the values are parsed back into the connection
					// string.
					uri = EscapePlusSigns(uri);
					repositoryRoot = EscapePlusSigns(repositoryRoot);

					connectionString.ImportFrom_FullConnectionString(uri, repositoryRoot);
				}
				else
                {
                    MessageBox.ShowError(reply, Resources.SVNErrorCaption);
                }
            }
            return success;
		}

		/// <summary>
		/// Guards against re-entry: a nested call made while the flag is set returns false at once.
		/// The result is also false when the connection already has connection info, so false does
		/// not by itself mean the info is missing.
		/// </summary>
		public bool GetInfoOnWorkingCopyIfNeeded(SVNConnectionString connectionString)
		{
			bool result = false;
			if (gettingInfoLoopDetect)
			{
				return result;
			}

			gettingInfoLoopDetect = true;

			if (!connectionString.HasConnectionInfo())
			{
				result = GetInfoOnWorkingCopy(connectionString);
			}

			gettingInfoLoopDetect = false;

			return result;
		}

		/// <summary>
		/// Appends to the caller's list without clearing it first. The result is false, with the
		/// list untouched, when the proxy returns no listing.
		/// </summary>
		public bool List(SVNConnectionString connectionString, string repositoryFullPath, List<string> files, bool recursive = false) 
		{
			string reply;
			IVcsFileNames fileNames = connectionString.SharpSVNProxy.GetList(repositoryFullPath, recursive, connectionString.UserName, connectionString.Password, out reply);
	
            if (fileNames != null)
            {
                for (int i = 0, j = fileNames.GetCount(); i < j; i++)
                {
                    files.Add(fileNames.GetItems(i));
                }
                return true;
            }
            return false;
        }

		/// <summary>
		/// Cleans folders in order and stops at the first failure after showing its reply. An empty
		/// folder list returns true.
		/// </summary>
		public bool CleanUp(SVNConnectionString connectionString, IVcsFileNames folders)
		{
			bool success = true;
			string reply = string.Empty;
			for (int i = 0, j = folders.GetCount() ; i < j ; i++)
			{
				success = connectionString.SharpSVNProxy.CleanUp(folders.GetItems(i), out reply);
				if (!success)
				{
					MessageBox.ShowError(reply, Resources.SVNErrorCaption);
					break;
				}
			}
			return success;
		}

		/// <summary>
		/// The result is empty on success; on failure the reply is shown and returned.
		/// </summary>
		public string Delete(SVNConnectionString connectionString, IVcsFileNames fileNames)
		{
			string reply;
			if (connectionString.SharpSVNProxy.Delete(fileNames, out reply))
            {
                return string.Empty;
            }
            else
			{
				MessageBox.ShowError(reply, Resources.SVNErrorCaption);
			}
            return reply;
		}	

		/// <summary>
		/// revertedFiles is handed to the proxy unchanged. The result is empty on success,
		/// otherwise the shown reply.
		/// </summary>
		public string Revert(SVNConnectionString connectionString, IVcsFileNames fileNames, IVcsFileNames revertedFiles = null)
		{
			string newReply;
			if (connectionString.SharpSVNProxy.Revert(fileNames, out newReply, revertedFiles))
            {
                return string.Empty;
            }

            MessageBox.ShowError(newReply, Resources.SVNErrorCaption);
            return newReply;
		}	

		/// <summary>
		/// Uses the working copy path and the full connection string as the target. int.Parse
		/// throws FormatException for a revision that is not a whole number.
		/// </summary>
		public string RevertToRevision(SVNConnectionString connectionString, string revision)
		{
			string localpath = connectionString.WorkingCopyFullPath;
			string url = connectionString.ExportTo_FullConnectionString();
			int SVNRevision = int.Parse(revision);
			string reply;

			if (connectionString.SharpSVNProxy.RevertToRevision(localpath, url, SVNRevision, out reply))
            {
                return string.Empty;
            }

            MessageBox.ShowError(reply, Resources.SVNErrorCaption);
            return reply;
		}

		/// <summary>
		/// Passes through to the proxy's GetOldPath for a single path; GetOldPaths below does the
		/// same for a list.
		/// </summary>
		public string GetOldPath(SVNConnectionString connectionString, string path)
		{
			return connectionString.SharpSVNProxy.GetOldPath(path);
		}

		public IVcsFileNames GetOldPaths(SVNConnectionString connectionString, IVcsFileNames fileNames)
		{			
			return connectionString.SharpSVNProxy.GetOldPaths(fileNames);
		}

		/// <summary>
		/// Returns only the proxy's boolean result; the error text is discarded.
		/// </summary>
		public bool TestConnection(SVNConnectionString connectionString, string target)
		{
			string error;
			return connectionString.SharpSVNProxy.TestConnection(target, connectionString.UserName, connectionString.Password, out error);
		}

		/// <summary>
		/// restoredFilenames is handed to the proxy unchanged. The result is empty on success,
		/// otherwise the shown reply.
		/// </summary>
		public string Restore(SVNConnectionString connectionString, IVcsFileNames filenames, IVcsFileNames restoredFilenames = null)
		{
			string newReply;

			bool result = connectionString.SharpSVNProxy.Restore(filenames, out newReply, restoredFilenames);
			if (result)
            {
                return string.Empty;
            }

            MessageBox.ShowError(newReply, Resources.SVNErrorCaption);
            return newReply;
		}

        /// <summary>
        /// Passing null switches Resolve back to one update for all files followed by per-file
        /// resolution.
        /// </summary>
        public void SetConflictResolverCallbackImpl(IVCSResolveConflictCallback resolverCallback)
        {
            this.resolverCallback = resolverCallback;
        }
    }
}
