/*
 * Wraps the SharpSvn client library behind one COM-visible class so the host can run Subversion
 * operations on local working copies and repository URLs. Nearly every public method creates a
 * short-lived SvnClient through CreateSvnClient, shows the wait cursor, runs one or more library
 * calls, and restores the cursor in a finally block. Failures usually turn into a false or null
 * result, with the exception chain flattened into the out reply string and written to the optional
 * logger. The exceptions are GetStatus, GetStatusWithPrefetch and GetRepositoryRoot, which let
 * errors reach the caller. Commit, revert and old-path lookups share GetOriginalFilePathIfRenamed
 * to pull in the source of a rename, and status queries share ConvertToVcsStatusSet and GetUri.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SharpSvn;
using SharpSvn.Security;
using DXP;
using EDP;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.SVN.Unicode.Common;

namespace Melnotro.Vcs.SVN.Unicode
{
	/// <summary>
	/// AutoDual exposes both a dispatch and a vtable interface to COM clients, so callers outside
	/// .NET can bind to these public members directly.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class SharpSVNProxy : ISharpSVNProxy
	{
		/// <summary>
		/// Builds and converts the host's file-name lists; GetOldPaths uses it to turn its input
		/// into strings and to create its result list.
		/// </summary>
		private readonly ISVNVcsFileNamesFactory fileNamesFactory;
		/// <summary>
		/// Version text such as "1.8" that GetRepositoryCompatibility maps to a repository format
		/// when CreateRepository runs.
		/// </summary>
		private readonly string svnVersion;
		/// <summary>
		/// Stays null when any link in the host chain (client, client API, log manager) is missing,
		/// so every use goes through the null-conditional operator.
		/// </summary>
		private readonly RT_LoggerInterfaces.ILogger logger;

		public SharpSVNProxy(ISVNVcsFileNamesFactory fileNamesFactory, string svnVersion)
		{
			this.fileNamesFactory = fileNamesFactory;
			this.svnVersion = svnVersion;

			// Each step of the chain is guarded, so a missing host client gives a null logger
			// rather than an exception during construction.
			var client = DXP.GlobalVars.Client;
			var clientApi = client == null ? null : DXP.IClientHelper.GetClientAPI(client);
			var logManager = clientApi == null ? null : DXP.IClientAPI_InterfaceHelper.GetLogManager(clientApi);
			logger = logManager == null ? null : DXP.ILogManagerHelper.CreateLogger(logManager, "SVNClient");
		}

		/// <summary>
		/// Adds a path to version control. With recursive false the depth is Empty, so only the
		/// item itself is scheduled and a folder's contents are left alone.
		/// </summary>
		public bool Add(string path, bool forceAdd, bool recursive, out string reply)
		{
			using (var svnClient = CreateSvnClient())
			{
				reply = string.Empty;
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					var args = new SvnAddArgs { Depth = recursive ? SvnDepth.Infinity : SvnDepth.Empty, Force = forceAdd };
					return svnClient.Add(path, args);
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}
				return false;
			}
		}

		/// <summary>
		/// Credentials feed both ForceCredentials and the login prompt, and svnPath is passed as
		/// the URL the prompt shows.
		/// </summary>
		public bool Checkout(string svnPath, string checkoutTo, string username, string password, bool showDialog, out string reply)
		{
			using (var svnClient = CreateSvnClient(username, password, true, svnPath))
			{
				reply = string.Empty;
				// In dialog mode the checkout form runs the checkout with the same client and
				// produces the reply itself, so the wait cursor and the error handling below are
				// skipped.
				if (showDialog)
				{
					return CheckoutForm.CheckOut(svnClient, svnPath, checkoutTo, logger, out reply);
				}

				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					// Externals are ignored, so only the tree at svnPath is fetched; new Uri
					// throws on a malformed URL, and that is reported through reply like any other
					// failure.
					return svnClient.CheckOut(SvnUriTarget.FromUri(new Uri(svnPath)), checkoutTo, new SvnCheckOutArgs { Depth = SvnDepth.Infinity, IgnoreExternals = true });
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
					Analytics.TrackFeatureException("Project", "VCS.Svn.Checkout.Fail", exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}
				return false;
			} 
		}

		/// <summary>
		/// Before the batch update, recreates any missing local folder that the repository still
		/// knows about by checking it out, so the update has a working copy to write into.
		/// </summary>
		public bool Update(IVcsFileNames fileNames, string username, string password, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient(username, password, requestCredentialsIfNeeded: true))
			{
				try
				{
					ICollection<string> paths = new List<string>();
					var count = fileNames.GetCount();
					for (var i = 0; i < count; i++)
					{
						var file = fileNames.GetItems(i);
						var directory = Path.GetDirectoryName(file);
						// GetInfo can resolve a missing folder through its nearest versioned
						// ancestor (via GetUri); the URL it returns becomes the checkout source
						// for that folder.
						if (!Directory.Exists(directory) && GetInfo(directory, out var url, out _, out _, out _, out reply))
						{
							Directory.CreateDirectory(directory);
							Checkout(url, directory, username, password, false, out reply);
						}

						paths.Add(file);
					}
					var cursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						// All paths go to a single Update call, so the result is one success flag
						// for the whole batch.
						return svnClient.Update(paths, new SvnUpdateArgs { Depth = SvnDepth.Infinity });
					}
					finally
					{
						Cursor.Current = cursor;
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				return false;
			}

		}

		/// <summary>
		/// Single-path update. The path is also passed as the URL shown if a login prompt appears.
		/// </summary>
		public bool Update(string path, string username, string password, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient(username, password, true, path))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					return svnClient.Update(path, new SvnUpdateArgs { Depth = SvnDepth.Infinity });
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}
				return false;
			}
		}

		/// <summary>
		/// Folder commit at Infinity depth, so everything changed below the folder goes in one
		/// revision.
		/// </summary>
		public bool Commit(string folder, string comment, string username, string password, out string reply)
		{
			return Commit(new[] { folder }, comment, username, password, SvnDepth.Infinity, out reply);
		}

		/// <summary>
		/// Commits an exact list of files at Empty depth. The list is first widened with rename
		/// sources and versioned parent folders, so those changes are committed together with the
		/// files.
		/// </summary>
		public bool Commit(string workingCopyFullPath, IVcsFileNames fileNames, string comment, string username, string password, out string reply)
		{
			// Reads every entry from the host list by index into a plain string list.
			var allChanges = Enumerable.Range(0, fileNames.GetCount()).Select(fileNames.GetItems).ToList();
			var itemsToCommit = new List<string>();
			try
			{
				// A sort puts a folder ahead of anything inside it, because a path sorts before
				// any longer path that starts with it, e.g. C:\wc\sub before C:\wc\sub\a.txt.
				itemsToCommit = GetItemsToCommit(workingCopyFullPath, allChanges).OrderBy(s => s).ToList();
			}
			catch(Exception e)
			{
				logger?.Error(e.ToString());
				reply = GetExceptionMessage(e);
				return false;
			}
			// Runs at Empty depth so each listed folder commits only its own changes, such as
			// properties or its own add, and not its whole subtree.
			return CommitWithCleanUpRetry(itemsToCommit, comment, username, password, SvnDepth.Empty, out reply);
		}

		/// <summary>
		/// Builds the commit list from the changed files. projectPath may be a project file or a
		/// folder, and only its folder bounds the upward walk for parent folders.
		/// </summary>
		private IEnumerable<string> GetItemsToCommit(string projectPath, List<string> filesToCommit)
		{
			var itemsToCommit = new List<string>();
			// Tracks folders already added, so a folder shared by several files is added once and
			// its own upward walk is not repeated.
			var foldersToCommit = new List<string>();

			var projectFolderPath = File.GetAttributes(projectPath).HasFlag(FileAttributes.Directory)
				? projectPath
				: Path.GetDirectoryName(projectPath.TrimEnd(Path.DirectorySeparatorChar));
			using var svnClient = CreateSvnClient();
			var cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				foreach (var file in filesToCommit)
				{
					itemsToCommit.Add(file);
					// Adds the rename source so that a rename committed at Empty depth carries
					// both the delete of the old name and the add of the new one.
					EnsureOriginalFileAddedIfRenamed(svnClient, file, itemsToCommit);
					EnsureParentFolderAdded(file, projectFolderPath, itemsToCommit, foldersToCommit);
				}
			}
			finally
			{
				Cursor.Current = cursor;
			}

			return itemsToCommit;
		}

		/// <summary>
		/// Adds the pre-rename path of file to the list when file is a copy and that path is not
		/// already listed.
		/// </summary>
		private void EnsureOriginalFileAddedIfRenamed(
			SvnClient client,
			string file,
			List<string> itemsToCommit)
		{
			var originalFilePath = GetOriginalFilePathIfRenamed(client, file);
			if (!string.IsNullOrEmpty(originalFilePath) && !itemsToCommit.Contains(originalFilePath))
			{
				itemsToCommit.Add(originalFilePath);
			}
		}

		/// <summary>
		/// Returns the full path of the parent folder, an empty string if the folder cannot be
		/// found, or null for a root such as C:\.
		/// </summary>
		private string GetParentFolder(string path)
		{
			try
			{
				return Directory.GetParent(path)?.FullName;
			}
			catch (DirectoryNotFoundException)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Walks upward from path, adding each parent folder that lies under rootProjectPath and is
		/// known to the repository. Example: root C:\wc and file C:\wc\a\b\f.txt add C:\wc\a\b,
		/// then C:\wc\a, then C:\wc if it is versioned, and stop at C:\ because it fails the prefix
		/// test.
		/// </summary>
		private void EnsureParentFolderAdded(
			string path,
			string rootProjectPath,
			List<string> itemsToCommit,
			List<string> foldersToCommit)
		{
			var parentFolder = GetParentFolder(path);
			// An already-collected folder ends the walk, because its ancestors were handled when
			// it was first added.
			if (foldersToCommit.Any(f => f.Equals(parentFolder, StringComparison.OrdinalIgnoreCase)))
			{
				return;
			}

			// The prefix test is ordinal and ignores case, so C:\WC\a counts as being inside
			// C:\wc; an empty parent path fails it.
			if (!parentFolder.StartsWith(rootProjectPath, StringComparison.OrdinalIgnoreCase))
			{
				return;
			}

			// IsInRepository resolves a URL through GetUri, which makes a working-copy or server
			// query for each folder on the way up.
			if (!IsInRepository(parentFolder))
			{
				return;
			}

			itemsToCommit.Add(parentFolder);
			foldersToCommit.Add(parentFolder);

			EnsureParentFolderAdded(parentFolder, rootProjectPath, itemsToCommit, foldersToCommit);
		}

		/// <summary>
		/// Core commit shared by the public overloads. An empty path list counts as success without
		/// creating a client; otherwise all paths go in one commit with the given depth.
		/// </summary>
		private bool Commit(
			ICollection<string> paths,
			string comment,
			string username,
			string password,
			SvnDepth svnDepth,
			out string reply)
		{
			reply = string.Empty;
			if (paths.Count == 0)
			{
				return true;
			}

			var committed = false;
			// The first path serves as the URL text for the login prompt; ForceCredentials applies
			// only when both username and password are non-empty.
			using (var svnClient = CreateSvnClient(username, password, requestCredentialsIfNeeded: true, repositoryUrl: paths.FirstOrDefault()))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					committed = svnClient.Commit(paths, new SvnCommitArgs
					{
						Depth = svnDepth,
						LogMessage = comment ?? string.Empty
					});
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
					Analytics.TrackFeatureException("Project", "VCS.Svn.Commit.Fail", exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}
			}

			return committed;
		}

		/// <summary>
		/// Commits once; on failure, cleans up every path's working copy and tries one more time.
		/// The second attempt's reply is the one returned.
		/// </summary>
		private bool CommitWithCleanUpRetry(
			ICollection<string> paths,
			string comment,
			string username,
			string password,
			SvnDepth svnDepth,
			out string reply)
		{
			var result = Commit(paths, comment, username, password, svnDepth, out reply);
			if (!result)
			{
				//failed to commit - svn: E155004
				//fix E155004: Run cleanup
				foreach (var p in paths)
				{
					// CleanUp cleans the directory of the path it is given, so a folder gets a
					// trailing backslash to clean the folder itself. Example: C:\wc\sub becomes
					// C:\wc\sub\, and CleanUp cleans C:\wc\sub, while the file C:\wc\a.txt cleans
					// C:\wc.
					var path = Directory.Exists(p) ? p + "\\" : p;

					if (!CleanUp(path, out reply))
					{
						return false;
					}
				}

				result = Commit(paths, comment, username, password, svnDepth, out reply);
			}

			return result;
		}

		/// <summary>
		/// Builds the reply text from the exception chain, one line per exception, outermost first,
		/// e.g. a wrapper message followed by the message of its inner exception.
		/// </summary>
		private string GetExceptionMessage(Exception exception)
		{
			var builder = new StringBuilder();
			for (var e = exception; e != null; e = e.InnerException)
			{
				builder.AppendLine(e.Message);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Creates a client that the caller must dispose. With requestCredentialsIfNeeded the login
		/// form answers username/password challenges, pre-filled with the given values and
		/// repositoryUrl.
		/// </summary>
		private SvnClient CreateSvnClient(
			string username = "",
			string password = "",
			bool requestCredentialsIfNeeded = false,
			string repositoryUrl = null)
		{
			var svnClient = new SvnClient();

			if (requestCredentialsIfNeeded)
			{
				// The lambda captures the arguments, so each prompt raised by this client shows
				// the same default user name and URL.
				svnClient.Authentication.UserNamePasswordHandlers += (obj, args)
					=> LoginForm.Login(args, username, password, repositoryUrl);
			}

			// Credentials are forced only when both are given; an empty username or password
			// leaves authentication to the library's stored credentials or the prompt.
			if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
			{
				svnClient.Authentication.ForceCredentials(username, password);
			}
			return svnClient;
		}

		/// <summary>
		/// Reverts each path and, for a renamed file, its rename source first. Each success is
		/// recorded in revertedFiles when supplied. It stops at the first failure with false, and
		/// reverts done before that point stay done and recorded.
		/// </summary>
		public bool Revert(IVcsFileNames fileNames, out string reply, IVcsFileNames revertedFiles = null)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient())
			{
				ICollection<string> paths = new List<string>();
				var count = fileNames.GetCount();
				for (var i = 0; i < count; i++)
				{
					paths.Add(fileNames.GetItems(i));
				}

				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					foreach (var path in paths)
					{
						// The rename source has to be reverted together with the copy, otherwise
						// the old name stays scheduled for deletion.
						var originalFilePathIfRenamed = GetOriginalFilePathIfRenamed(svnClient, path);
						if (!string.IsNullOrEmpty(originalFilePathIfRenamed))
						{
							if (svnClient.Revert(originalFilePathIfRenamed))
							{
								revertedFiles?.Add(originalFilePathIfRenamed);
							}
							else
							{
								return false;
							}
						}

						if (svnClient.Revert(path))
						{
							revertedFiles?.Add(path);
						}
						else
						{
							return false;
						}
					}

					return true;
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Restore is an alias that gives Revert's results.
		/// </summary>
		public bool Restore(IVcsFileNames filenames, out string reply, IVcsFileNames restoredFilenames = null)
		{
			return Revert(filenames, out reply, restoredFilenames);
		}

		/// <summary>
		/// Returns the pre-rename path of a copied file, or the path unchanged when no copy source
		/// is found.
		/// </summary>
		public string GetOldPath(string path)
		{
			using var svnClient = CreateSvnClient();
			var originalFilePathIfRenamed = GetOriginalFilePathIfRenamed(svnClient, path);

			return string.IsNullOrEmpty(originalFilePathIfRenamed)
				? path
				: originalFilePathIfRenamed;
		}

		/// <summary>
		/// List form of GetOldPath, sharing one client; the output keeps the input order and
		/// length, with each entry mapped or passed through.
		/// </summary>
		public IVcsFileNames GetOldPaths(IVcsFileNames fileNames)
		{
			var list = fileNamesFactory.ConvertToStringList(fileNames);
			var result = fileNamesFactory.GetEmptyList();

			using (var svnClient = CreateSvnClient())
			{
				foreach (var path in list)
				{
					var originalPathIfRenamed = GetOriginalFilePathIfRenamed(svnClient, path);
					result.Add(!string.IsNullOrEmpty(originalPathIfRenamed) ? originalPathIfRenamed : path);
				}
			}

			return result;
		}

		/// <summary>
		/// Looks up the path's local status and takes the first entry with a copy source. The
		/// result always lies in path's own folder and uses only the last URL segment of that
		/// source. Example: C:\wc\new.txt copied from .../trunk/old.txt gives C:\wc\old.txt. It
		/// returns an empty string when nothing was copied.
		/// </summary>
		private string GetOriginalFilePathIfRenamed(SvnClient client, string path)
		{
			var result = string.Empty;
			try
			{
				if (client.GetStatus(path, out var collection))
				{
					var copiedPath = collection?.FirstOrDefault(st => st.WorkingCopyInfo?.CopiedFrom != null);
					if (copiedPath != null)
					{
						var folder = Path.GetDirectoryName(path);
						var fileName = copiedPath.WorkingCopyInfo.CopiedFrom.Segments.Last();
						result = Path.Combine(folder, fileName);
					}
				}
			}
			catch (SvnWorkingCopyPathNotFoundException)
			{
				//suppress exception in case of unversioned folder inside version folder
			}
			return result;
		}

		/// <summary>
		/// Rolls a working copy back: it discards local edits, updates to HEAD, then reverse-merges
		/// from HEAD down to the given revision. Each step must succeed before the next one runs.
		/// </summary>
		public bool RevertToRevision(string localPath, string svnPath, int revision, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient())
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (!svnClient.Revert(localPath, new SvnRevertArgs { Depth = SvnDepth.Infinity }))
					{
						reply = "Failed to Revert local modifications before reverting to revision";
						return false;
					}

					if (!svnClient.Update(localPath))
					{
						reply = "Failed to Update working copy before reverting to revision";
						return false;
					}

					var from = SvnUriTarget.FromUri(new Uri(svnPath));
					// A range from HEAD back to an older revision makes a reverse merge, which
					// undoes every change made after that revision.
					var svnRevisionRange = new SvnRevisionRange(SvnRevision.Head, revision);
					var mergeArgs = new SvnMergeArgs
					{
						Depth = SvnDepth.Infinity,
						Force = true
					};
					// Any conflict during the merge is settled in favour of the incoming side, so
					// the merge finishes without user input.
					mergeArgs.Conflict += (o, args) => { args.Choice = SvnAccept.Theirs; };
					return svnClient.Merge(localPath, from, svnRevisionRange, mergeArgs);
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
					return false;
				}
				finally
				{
					Cursor.Current = cursor;
				}
			}
		}

		/// <summary>
		/// Locks all paths in one call and returns 1 on success or 0 on failure or exception;
		/// forceLock steals a lock held by someone else.
		/// </summary>
		public int Lock(IVcsFileNames fileNames, string comment, bool forceLock, out string reply)
		{
			var result = 0;
			reply = string.Empty;
			using (var svnClient = CreateSvnClient())
			{
				ICollection<string> paths = new List<string>();
				var count = fileNames.GetCount();
				for (var i = 0; i < count; i++)
				{
					paths.Add(fileNames.GetItems(i));
				}

				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					result = svnClient.Lock(paths, new SvnLockArgs { Comment = comment == null ? string.Empty : comment, StealLock = forceLock }) ? 1 : 0;
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}
			}

			return result;
		}

		/// <summary>
		/// Unlocks all paths in one call; forceUnlock breaks a lock owned by another user.
		/// </summary>
		public bool Unlock(IVcsFileNames fileNames, bool forceUnlock, out string reply)
		{
			var result = false;
			reply = string.Empty;
			using (var svnClient = CreateSvnClient())
			{
				ICollection<string> paths = new List<string>();
				var count = fileNames.GetCount();
				for (var i = 0; i < count; i++)
				{
					paths.Add(fileNames.GetItems(i));
				}

				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					result = svnClient.Unlock(paths, new SvnUnlockArgs { BreakLock = forceUnlock });
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return result;
			}
		}

		/// <summary>
		/// Schedules all paths for deletion with Force, so modified or unversioned items are
		/// removed as well.
		/// </summary>
		public bool Delete(IVcsFileNames fileNames, out string reply)
		{
			var result = false;
			reply = string.Empty;
			using (var svnClient = CreateSvnClient())
			{
				ICollection<string> paths = new List<string>();
				var count = fileNames.GetCount();
				for (var i = 0; i < count; i++)
				{
					paths.Add(fileNames.GetItems(i));
				}

				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					result = svnClient.Delete(paths, new SvnDeleteArgs { Force = true });
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return result;
			}
		}

		/// <summary>
		/// Marks a conflict resolved. mine keeps the working file as it is (Merged), and the other
		/// choice replaces it with the repository version (TheirsFull).
		/// </summary>
		private bool ResolveImpl(string fileName, bool mine, out string reply)
		{
			var result = false;
			reply = string.Empty;
			using (var svnClient = CreateSvnClient())
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					result = svnClient.Resolve(fileName, mine ? SvnAccept.Merged : SvnAccept.TheirsFull);
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return result;
			}
		}

		public bool Resolve(string fileName, out string reply)
		{
			return ResolveImpl(fileName, true, out reply);
		}

		public bool ResolveTheirs(string fileName, out string reply)
		{
			return ResolveImpl(fileName, false, out reply);
		}

		/// <summary>
		/// Writes a file's content at a revision to extractTo, which is created or truncated first.
		/// The rename-aware lookup runs first and the plain URL-at-revision read is the fallback.
		/// Errors are logged only, with no reply text.
		/// </summary>
		public bool ExtractRevision(string svnPath, int revision, string extractTo)
		{
			using (var svnClient = CreateSvnClient())
			{
				using (var fileStream = new FileStream(extractTo, FileMode.Create, FileAccess.ReadWrite))
				{
					var cursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						var result = ExtractFileFromRevisionWithRenamingCheck(svnClient, svnPath, revision, fileStream);
						if (!result)
						{
							result = ExtractFileFromSpecificRevision(svnClient, svnPath, revision, fileStream);
						}

						return result;
					}
					catch (Exception exception)
					{
						logger?.Error(exception.ToString());
						return false;
					}
					finally
					{
						Cursor.Current = cursor;
					}
				}
			}
		}

		/// <summary>
		/// Reads svnPath at the revision directly, with no search for an earlier name of the file.
		/// </summary>
		public bool ExtractRevisionEx(string svnPath, int revision, string extractTo)
		{
			using (var svnClient = CreateSvnClient())
			{
				using (var fileStream = new FileStream(extractTo, FileMode.Create, FileAccess.ReadWrite))
				{
					var cursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						return svnClient.Write(new SvnUriTarget(svnPath, revision), fileStream);
					}
					catch (Exception exception)
					{
						logger?.Error(exception.ToString());
						return false;
					}
					finally
					{
						Cursor.Current = cursor;
					}
				}
			}
		}
			
		/// <summary>
		/// Has no error handling, so an invalid URL or a failed lookup reaches the caller as an
		/// exception.
		/// </summary>
		public Uri GetRepositoryRoot(string svnPath)
		{
			using (var svnClient = CreateSvnClient())
			{
				return svnClient.GetRepositoryRoot(new Uri(svnPath));
			}
		}

		/// <summary>
		/// Status of one item only (Empty depth). With fromServer it also checks the repository for
		/// newer revisions. Errors are logged and tracked, then rethrown.
		/// </summary>
		public TVCSStatusSet GetStatus(string fileName, string username, string password, bool fromServer)
		{
			try
			{
				// Uses the on-disk casing of the path when it can be found, so status entries
				// match the working copy's recorded names.
				fileName = SvnTools.GetTruePath(fileName) ?? fileName;
				using (var client = CreateSvnClient(username, password))
				{
					if (client.GetStatus(fileName, new SvnStatusArgs { Depth = SvnDepth.Empty, RetrieveRemoteStatus = fromServer, RetrieveAllEntries = true, ThrowOnError = false, ThrowOnWarning = false}, out var statusCollection) && statusCollection != null && statusCollection.Count > 0)
					{
						return ConvertToVcsStatusSet(statusCollection[0]);
					}

					var result = new TVCSStatusSet();
					// No status entry for a file that is absent on disk but still resolves to a
					// repository URL means it exists remotely only, so it is flagged versioned,
					// missing and out of date.
					if (!File.Exists(fileName) && GetUri(fileName, out _))
					{
						result.Set(TVCSStatus.VCSStatus_Versioned);
						result.Set(TVCSStatus.VCSStatus_Missing);
						result.Set(TVCSStatus.VCSStatus_Out_of_date);
					}

					return result;
				}
			}
			catch (Exception exception)
			{
				logger?.Error(exception.ToString());
				Analytics.TrackFeatureException("Project", "VCS.Svn.GetStatus.Fail", exception);
				throw;
			}
		}

		/// <summary>
		/// Fetches the status of fileName's whole folder in one query and reports every entry to
		/// the background thread. This fills the edit-info cache and avoids a query per file. If
		/// the file was not among the results, or no thread was given, it falls back to a single
		/// GetStatus call that asks the server.
		/// </summary>
		public TVCSStatusSet GetStatusWithPrefetch(IVcsBackgroundThread thread, IVcsProject vcsProject, string fileName, string username, string password)
		{
			var result = new TVCSStatusSet();
			var backgroundThreadPath = Path.GetDirectoryName(fileName);
			// A bare file name has no folder to query, so an empty set comes back at once.
			if (string.IsNullOrEmpty(backgroundThreadPath))
			{
				return result;
			}

			var statusFound = false;
			// The cache is optional; when the project does not implement it, every cache call is
			// skipped.
			var cache = vcsProject as ISVNFileEditInfoCache;
			if (thread != null)
			{
				try
				{
					using var client = CreateSvnClient(username, password);
					var statusArgs = new SvnStatusArgs { Depth = SvnDepth.Children, RetrieveAllEntries = true, ThrowOnError = false, ThrowOnWarning = false, RetrieveRemoteStatus = true };
					var statusRetrieved = client.GetStatus(backgroundThreadPath, statusArgs, out var collection);
					// The remote query can fail, for example when the server cannot be reached, so
					// a second query gathers local status only.
					if (!statusRetrieved)
					{
						statusArgs.RetrieveRemoteStatus = false;
						statusRetrieved = client.GetStatus(backgroundThreadPath, statusArgs, out collection);
					}

					if (statusRetrieved && collection != null && collection.Count > 0)
					{
						// The cache is cleared only once fresh results exist, so a failed query
						// keeps the old entries.
						cache?.Clear();
						foreach (var statusEventArgs in collection)
						{
							var updateStatusSet = ConvertToVcsStatusSet(statusEventArgs);
							var path = statusEventArgs.FullPath;
							DXP.IVcsBackgroundThreadHelper.ReportStatus(thread, vcsProject, path, updateStatusSet);
							// Only versioned entries carry last-change and remote-update details
							// worth caching.
							if (statusEventArgs.Versioned)
							{
								cache?.Add(path, statusEventArgs.LastChangeRevision, statusEventArgs.LastChangeAuthor, statusEventArgs.LastChangeTime, statusEventArgs.RemoteUpdateRevision, statusEventArgs.RemoteUpdateCommitAuthor, statusEventArgs.RemoteUpdateCommitTime);
							}

							// The match ignores case, so a caller's path that differs from the
							// library's casing still picks up its status from the batch.
							if (fileName.Equals(statusEventArgs.FullPath, StringComparison.OrdinalIgnoreCase))
							{
								result = updateStatusSet;
								statusFound = true;
							}
						}
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					Analytics.TrackFeatureException("Project", "VCS.Svn.GetStatus.Fail", exception);
					throw;
				}
			}

			if (!statusFound)
			{
				result = GetStatus(fileName, username, password, fromServer: true);
			}

			return result;
		}

		/// <summary>
		/// True when the path resolves to a repository URL, including a path not yet on disk whose
		/// versioned ancestor makes GetUri succeed.
		/// </summary>
		public bool IsInRepository(string path)
		{
			var cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				return GetUri(path, out _);
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}

		/// <summary>
		/// Lists a repository location. Directories end with "/" and the entry with an empty path,
		/// the listed location itself, is skipped. The result is null on error or when nothing is
		/// returned.
		/// </summary>
		public IVcsFileNames GetList(string uri, bool recursive, string username, string password, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient(username, password, requestCredentialsIfNeeded: true, repositoryUrl: uri))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.GetList(SvnTarget.FromString(uri), new SvnListArgs { Depth = recursive ? SvnDepth.Infinity : SvnDepth.Children, RetrieveEntries = SvnDirEntryItems.Kind, RetrieveLocks = false }, out var collection) && collection != null && collection.Count > 0)
					{
						var result = new VcsFileNames();
						for (var i = 0; i < collection.Count; i++)
						{
							if (collection[i].Entry.NodeKind == SvnNodeKind.Directory)
							{
								if (collection[i].Path != string.Empty)
								{
									result.Add(collection[i].Path + "/");
								}
							}
							else
							{
								result.Add(collection[i].Path);
							}
						}

						return result;
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return null;
			}
		}

		/// <summary>
		/// Recursive listing that keeps files only. Library errors do not throw, and failures
		/// return null with no reply text.
		/// </summary>
		public IVcsFileNames GetFileList(string uri, string username, string password)
		{
			using (var svnClient = CreateSvnClient(username, password, requestCredentialsIfNeeded: true, repositoryUrl: uri))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.GetList(SvnUriTarget.FromUri(new Uri(uri)), new SvnListArgs { Depth = SvnDepth.Infinity, RetrieveEntries = SvnDirEntryItems.Kind, RetrieveLocks = false, ThrowOnError = false, ThrowOnWarning = false }, out var collection) && collection != null && collection.Count > 0)
					{
						var result = new VcsFileNames();
						for (var i = 0; i < collection.Count; i++)
						{
							if (collection[i].Entry.NodeKind == SvnNodeKind.File)
							{
								result.Add(collection[i].Path);
							}
						}

						return result;
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return null;
			}
		}

		/// <summary>
		/// Resolves URL, repository root, repository id and revision for a path. It tries the path
		/// directly first, then asks the server using the URL that GetUri derives, which covers
		/// items missing from the working copy.
		/// </summary>
		public bool GetInfo(string fileName, out string uri, out string repositoryRoot, out string repositoryGuid, out string revision, out string reply)
		{
			uri = string.Empty;
			repositoryRoot = string.Empty;
			repositoryGuid = string.Empty;
			revision = string.Empty;
			reply = string.Empty;

			using (var svnClient = CreateSvnClient())
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.GetInfo(SvnTarget.FromString(fileName), new SvnInfoArgs { Depth = SvnDepth.Empty, ThrowOnError = false, ThrowOnWarning = false }, out var collection) && collection != null && collection.Count > 0)
					{
						uri = collection[0].Uri.AbsoluteUri;
						repositoryRoot = collection[0].RepositoryRoot.AbsoluteUri;
						repositoryGuid = collection[0].RepositoryId.ToString();
						revision = collection[0].Revision.ToString();
						return true;
					}
					// The uri out value is set by GetUri before the second query, so it can hold a
					// derived URL even when the method then returns false.
					if (GetUri(fileName, out uri) && svnClient.GetInfo(SvnTarget.FromUri(new Uri(uri)), new SvnInfoArgs { Depth = SvnDepth.Empty }, out collection) && collection != null && collection.Count > 0)
					{
						uri = collection[0].Uri.AbsoluteUri;
						repositoryRoot = collection[0].RepositoryRoot.AbsoluteUri;
						repositoryGuid = collection[0].RepositoryId.ToString();
						revision = collection[0].Revision.ToString();
						return true;
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Maps a local path to its repository URL. If the path has no info, it climbs to the
		/// nearest folder with a working-copy URL and appends the names passed on the way, then
		/// checks that URL on the server. Example: C:\wc\x.txt with no info and C:\wc in a working
		/// copy gives the URL of C:\wc plus "/x.txt".
		/// </summary>
		public bool GetUri(string path, out string strUri)
		{
			strUri = string.Empty;
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}

			using (var svnClient = CreateSvnClient())
			{
				if (svnClient.GetInfo(SvnTarget.FromString(path), new SvnInfoArgs { Depth = SvnDepth.Empty, ThrowOnError = false, ThrowOnWarning = false }, out var collection) && collection != null && collection.Count > 0)
				{
					strUri = collection[0].Uri.AbsoluteUri;
					return true;
				}

				var parentDirPath = Path.GetDirectoryName(path);
				var relativePath = "/" + Path.GetFileName(path);
				Uri parentUrl = null;
				// Each folder level without a URL puts its own name in front of the relative path
				// before the walk moves up a level; the walk ends at the drive root.
				while (parentUrl == null && !string.IsNullOrEmpty(parentDirPath))
				{
					parentUrl = svnClient.GetUriFromWorkingCopy(parentDirPath);
					if (parentUrl == null)
					{
						relativePath = Path.GetFileName(parentDirPath) + "/" + relativePath;
					}

					parentDirPath = Path.GetDirectoryName(parentDirPath);
				}

				if (parentUrl != null)
				{
					var absolutePath = parentUrl.AbsoluteUri + relativePath;
					// The composed URL is returned only after the server confirms it exists.
					if (svnClient.GetInfo(SvnTarget.FromString(absolutePath), new SvnInfoArgs { Depth = SvnDepth.Empty, ThrowOnError = false, ThrowOnWarning = false }, out collection) && collection != null && collection.Count > 0)
					{
						strUri = collection[0].Uri.AbsoluteUri;
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Creates a directory directly in the repository, with the given log message and any
		/// missing parents; path must be a URL.
		/// </summary>
		public bool CreateDirectory(string path, string comment, string username, string password, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient(username, password))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					return svnClient.RemoteCreateDirectory(new Uri(path), new SvnCreateDirectoryArgs { LogMessage = comment, CreateParents = true});
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Deletes a repository URL directly, committing at once with the given message.
		/// </summary>
		public bool RemoveDirectory(string path, string comment, string username, string password, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient(username, password))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					return svnClient.RemoteDelete(new Uri(path), new SvnDeleteArgs { LogMessage = comment });
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}

		}

		/// <summary>
		/// Creates a repository at a local file system path, in the on-disk format chosen from
		/// svnVersion.
		/// </summary>
		public bool CreateRepository(string repositoryPath, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = new SvnRepositoryClient())
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				try
				{
					var svnCreateRepositoryArgs = new SvnCreateRepositoryArgs { RepositoryCompatibility = GetRepositoryCompatibility() };
					return svnClient.CreateRepository(repositoryPath, svnCreateRepositoryArgs);
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Maps the configured version string to a repository format. "1.7" gives Subversion17,
		/// "1.8" gives Subversion18, and "1.9", null or any other text gives Subversion19.
		/// </summary>
		private SvnRepositoryCompatibility GetRepositoryCompatibility()
		{
			switch (svnVersion)
			{
				case "1.7":
					return SvnRepositoryCompatibility.Subversion17;
				case "1.8":
					return SvnRepositoryCompatibility.Subversion18;
				case "1.9":
					return SvnRepositoryCompatibility.Subversion19;
				default:
					return SvnRepositoryCompatibility.Subversion19;
			}
		}

		public string Version()
		{
			return SvnClient.Version.ToString();
		}

		/// <summary>
		/// Full history of target as simple log items (revision, author, message, time), with no
		/// changed-path data. logItems stays null on failure.
		/// </summary>
		public bool GetLog(Uri target, string username, string password, out Collection<LogItem> logItems, out string reply)
		{
			reply = string.Empty;
			logItems = null;
			Collection<SvnLogEventArgs> collection = null;
			using (var svnClient = CreateSvnClient(username, password))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					var result = svnClient.GetLog(target, new SvnLogArgs { RetrieveAllProperties = false, RetrieveChangedPaths = false, RetrieveMergedRevisions = false }, out collection);
					if (result && collection != null)
					{
						logItems = new Collection<LogItem>();
						foreach (var svnLogEventArgs in collection)
						{
							logItems.Add(new LogItem(svnLogEventArgs.Revision, svnLogEventArgs.Author, svnLogEventArgs.LogMessage, svnLogEventArgs.Time));
						}
					}

					return result;
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// History with changed paths split into files and folders. Revisions without changed-path
		/// data are skipped, and times are converted to local time.
		/// </summary>
		public bool GetLogEx(Uri target, string username, string password, out Collection<LogItemEx> logItems, out string reply)
		{
			reply = string.Empty;
			logItems = null;
			Collection<SvnLogEventArgs> eventArgs = null;

			using (var svnClient = CreateSvnClient(username, password))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					var result = svnClient.GetLog(target, new SvnLogArgs { RetrieveAllProperties = false, RetrieveChangedPaths = true, RetrieveMergedRevisions = false }, out eventArgs);
					if (result && eventArgs != null)
					{
						logItems = new Collection<LogItemEx>();
						foreach (var eventArg in eventArgs)
						{
							if (eventArg.ChangedPaths == null)
								continue;

							var changePaths = new List<ChangePath>();
							var changeFolders = new List<ChangePath>();

							foreach (var path in eventArg.ChangedPaths)
							{
								// Paths whose node kind is neither file nor directory are left out
								// of both lists.
								switch (path.NodeKind)
								{
									case SvnNodeKind.File:
										changePaths.Add(new ChangePath(path.Path, GetChangeAction(path.Action), path.CopyFromPath, path.CopyFromRevision));
										break;
									case SvnNodeKind.Directory:
										changeFolders.Add(new ChangePath(path.Path, GetChangeAction(path.Action), path.CopyFromPath, path.CopyFromRevision));
										break;
								}
							}

							logItems.Add(new LogItemEx(changePaths, changeFolders, eventArg.Revision, eventArg.Author, eventArg.LogMessage, eventArg.Time.ToLocalTime()));
						}
					}

					return result;
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Maps library change actions to the host's enum; any action not listed maps to None.
		/// </summary>
		private ChangeAction GetChangeAction(SvnChangeAction svnChangeAction)
		{
			var changeAction = ChangeAction.None;
			switch (svnChangeAction)
			{
				case SvnChangeAction.Add:
					changeAction = ChangeAction.Add;
					break;

				case SvnChangeAction.Modify:
					changeAction = ChangeAction.Modify;
					break;

				case SvnChangeAction.Delete:
					changeAction = ChangeAction.Delete;
					break;

				case SvnChangeAction.Replace:
					changeAction = ChangeAction.Replace;
					break;
			}

			return changeAction;
		}

		/// <summary>
		/// Builds human-readable "Label: value" lines describing one item. An exception adds its
		/// full text as a line instead of failing, and an unknown path gives an empty array.
		/// </summary>
		public string[] GetStatusString(string fileName, string username, string password)
		{
			using (var svnClient = CreateSvnClient(username, password))
			{
				var result = new List<string>();
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.GetInfo(SvnTarget.FromString(fileName), new SvnInfoArgs { Depth = SvnDepth.Empty }, out var collection) && collection != null && collection.Count > 0)
					{
						var information = collection[0];
						result.Add("Path: " + information.Path);
						result.Add("URL: " + information.Uri.ToString());
						result.Add("Repository Root: " + information.RepositoryRoot?.ToString());
						result.Add("Repository UUID: " + information.RepositoryIdValue);
						result.Add("Revision: " + information.Revision.ToString());
						result.Add("Last Change Author: " + information.LastChangeAuthor);
						result.Add("Last Change Revision: " + information.LastChangeRevision.ToString());
						result.Add("Last Change Time: " + information.LastChangeTime.ToString());
						result.Add("Conflicted: " + information.Conflicted.ToString());
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					result.Add(exception.ToString());
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return result.ToArray();
			}
		}

		/// <summary>
		/// Treats the URL as reachable only when a one-level listing succeeds with at least one
		/// entry; the login prompt may appear.
		/// </summary>
		public bool CheckRepository(string username, string password, string uri, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient(username, password, requestCredentialsIfNeeded: true, repositoryUrl: uri))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.GetList(SvnUriTarget.FromUri(new Uri(uri)), new SvnListArgs { Depth = SvnDepth.Children, RetrieveEntries = SvnDirEntryItems.Kind, RetrieveLocks = false }, out var collection) && collection != null && collection.Count > 0)
					{
						return true;
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Moves or renames within the working copy and creates missing parent folders of the
		/// destination.
		/// </summary>
		public bool Move(string sourcePath, string toPath, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient())
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.Move(sourcePath, toPath, new SvnMoveArgs { CreateParents = true }))
					{
						return true;
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Cleans the working copy folder that contains path, not path itself, so pass a file path
		/// or a folder path ending with a separator. A path with no directory part returns false.
		/// </summary>
		public bool CleanUp(string path, out string reply)
		{
			reply = string.Empty;
			path = Path.GetDirectoryName(path);
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}

			using (var svnClient = CreateSvnClient())
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.CleanUp(path))
					{
						return true;
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Exports an unversioned copy of fileName into directory.
		/// </summary>
		public bool Export(string fileName, string directory, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient())
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.Export(fileName, directory))
					{
						return true;
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Converts one library status entry into the host's flag set. Content status gives the
		/// base flags, and remote updates, locks, wedged state and files absent on disk add more.
		/// Null or unversioned input gives an empty set.
		/// </summary>
		private TVCSStatusSet ConvertToVcsStatusSet(SvnStatusEventArgs status)
		{
			var result = new TVCSStatusSet();
			if (status == null)
			{
				return result;
			}

			switch (status.LocalContentStatus)
			{
				case SvnStatus.NotVersioned:
					return result;
				case SvnStatus.Normal:
					result.Set(TVCSStatus.VCSStatus_Versioned);
					break;
				case SvnStatus.Added:
					result.Set(TVCSStatus.VCSStatus_Versioned);
					result.Set(TVCSStatus.VCSStatus_Added);
					break;
				case SvnStatus.Missing:
					result.Set(TVCSStatus.VCSStatus_Versioned);
					result.Set(TVCSStatus.VCSStatus_Missing);
					result.Set(TVCSStatus.VCSStatus_Out_of_date);
					break;
				case SvnStatus.Deleted:
					result.Set(TVCSStatus.VCSStatus_Versioned);
					result.Set(TVCSStatus.VCSStatus_Deleted);
					break;
				case SvnStatus.Modified:
					result.Set(TVCSStatus.VCSStatus_Versioned);
					result.Set(TVCSStatus.VCSStatus_Modified);
					break;
			}

			// A newer remote revision marks only files out of date, not folders.
			if (status.NodeKind == SvnNodeKind.File && status.IsRemoteUpdated)
			{
				result.Set(TVCSStatus.VCSStatus_Versioned);
				result.Set(TVCSStatus.VCSStatus_Out_of_date);
			}

			if (status.RemoteLock != null)
			{
				result.Set(TVCSStatus.VCSStatus_Locked);
			}

			// Checked out means the lock token held locally matches the lock token on the server,
			// i.e. this working copy owns the lock.
			if (status.LocalLock != null && status.LocalLock.Token != null && status.RemoteLock != null && status.LocalLock.Token == status.RemoteLock.Token)
			{
				result.Set(TVCSStatus.VCSStatus_CheckedOut);
			}

			// A wedged entry is an interrupted working-copy operation, and it is reported as a
			// conflict.
			if (status.Wedged)
			{
				result.Set(TVCSStatus.VCSStatus_Conflict);
			}

			// Items absent on disk that still resolve to a URL are flagged missing, unless already
			// scheduled for deletion. This costs an extra GetUri query for each such entry.
			if (status.LocalContentStatus != SvnStatus.Deleted && !File.Exists(status.FullPath) && !Directory.Exists(status.FullPath) && GetUri(status.FullPath, out _))
			{
				result.Set(TVCSStatus.VCSStatus_Versioned);
				result.Set(TVCSStatus.VCSStatus_Missing);
				result.Set(TVCSStatus.VCSStatus_Out_of_date);
			}

			return result;
		}

		/// <summary>
		/// Probes target by fetching at most one log entry, with no receiver for the results;
		/// success of the call is the answer.
		/// </summary>
		public bool TestConnection(string target, string username, string password, out string reply)
		{
			reply = string.Empty;
			using (var svnClient = CreateSvnClient(username, password, requestCredentialsIfNeeded: true))
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					return svnClient.Log(target, new SvnLogArgs { Limit = 1 }, null);
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Finds the working copy root of a versioned path. The property is read by reflection, so
		/// it is used only when the library's info type exposes it, and false is returned
		/// otherwise.
		/// </summary>
		public bool GetWorkingCopyRoot(string pathInRepository, out string workingCopyRoot, out string reply)
		{
			workingCopyRoot = string.Empty;
			reply = string.Empty;

			if (!IsInRepository(pathInRepository))
			{
				return false;
			}

			using (var svnClient = CreateSvnClient())
			{
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					if (svnClient.GetInfo(SvnTarget.FromString(pathInRepository), new SvnInfoArgs { Depth = SvnDepth.Empty, ThrowOnError = false, ThrowOnWarning = false }, out var collection) && collection != null && collection.Count > 0)
					{
						var property = collection[0].GetType().GetProperty("WorkingCopyRoot");
						if (property != null)
						{
							workingCopyRoot = property.GetValue(collection[0]).ToString();
							return true;
						}
					}
					if (GetUri(pathInRepository, out var pathInRepositoryUri) && svnClient.GetInfo(SvnTarget.FromUri(new Uri(pathInRepositoryUri)), new SvnInfoArgs { Depth = SvnDepth.Empty }, out collection) && collection != null && collection.Count > 0)
					{
						var property = collection[0].GetType().GetProperty("WorkingCopyRoot");
						if (property != null)
						{
							workingCopyRoot = property.GetValue(collection[0]).ToString();
							return true;
						}
					}
				}
				catch (Exception exception)
				{
					logger?.Error(exception.ToString());
					reply = GetExceptionMessage(exception);
				}
				finally
				{
					Cursor.Current = cursor;
				}

				return false;
			}
		}

		/// <summary>
		/// Finds the name a file had at an older revision by walking copy operations backwards from
		/// newest to oldest, then reads the content under that name. Example: if /trunk/b.txt was
		/// copied from /trunk/a.txt in r7, asking for r5 rewrites the path to /trunk/a.txt. False
		/// means the file could not be tracked, and the caller falls back to a plain read.
		/// </summary>
		private bool ExtractFileFromRevisionWithRenamingCheck(SvnClient client, string svnPath,
		                                                      int revision, FileStream fileStream)
		{
			try
			{
				logger?.Debug($"Extract '{svnPath}' file from '{revision}' revision with renaming check");
				var uri = new Uri(svnPath);
				if (!client.GetLog(uri, out var logs))
				{
					logger?.Error("Cannot retrieve '" + svnPath + "' file history");
					return false;
				}

				var root = client.GetRepositoryRoot(uri);
				if (root == null)
				{
					logger?.Error("Cannot detect repository root path");
					return false;
				}

				// The path is made relative to the repository root and unescaped so it can be
				// compared with the changed paths in the log, which start with "/".
				var filePath = "/" + Uri.UnescapeDataString(uri.AbsolutePath.Replace(root.AbsolutePath, string.Empty));
				// The log lists only revisions that changed the file, so asking for any other
				// revision ends here with false.
				var currentLogItem = logs.FirstOrDefault(l => l.Revision == revision);
				if (currentLogItem == null)
				{
					logger?.Error($"Cannot find '{revision}' revision in history");
					return false;
				}

				var initialTargetFileName = filePath;

				var logItemsAfterCurrent = logs.Where(l => l.Revision > revision).OrderByDescending(l => l.Revision)
					.ToList();

				foreach (var logItem in logItemsAfterCurrent)
				{
					// Only the first changed path in each revision that has a copy source and is a
					// prefix of the current name is applied. A folder copy rewrites the prefix and
					// keeps the tail: with /trunk/x copied from /branches/y, /trunk/x/f.txt
					// becomes /branches/y/f.txt.
					var copyFromPath = logItem.ChangedPaths.FirstOrDefault(c =>
						c.CopyFromPath != null && initialTargetFileName.StartsWith(c.Path, StringComparison.OrdinalIgnoreCase));

					if (copyFromPath != null)
					{
						initialTargetFileName = copyFromPath.CopyFromPath + initialTargetFileName.Substring(copyFromPath.Path.Length);
					}
				}

				// The revision must have changed something at or above the derived name, which
				// confirms the file really existed under that name then.
				if (!currentLogItem.ChangedPaths.Any(p => initialTargetFileName.StartsWith(p.Path, StringComparison.OrdinalIgnoreCase)))
				{
					logger?.Error($"Cannot track '{filePath}' file in '{revision}' revision");
					return false;
				}

				if (!filePath.Equals(initialTargetFileName, StringComparison.OrdinalIgnoreCase))
				{
					// Only the path part inside the full URL is swapped for the old name; the
					// server and repository parts stay as they were.
					svnPath = svnPath.Replace(filePath, initialTargetFileName);
				}

				logger?.Debug($"Save '{svnPath}' file from '{revision}' revision to local copy");
				var target = new SvnUriTarget(svnPath, revision);
				return client.Write(target, fileStream);
			}
			catch (Exception exception)
			{
				logger?.Error(exception.ToString());
				return false;
			}
		}

		/// <summary>
		/// Reads the given URL at the given revision, relying on the server's own lookup for the
		/// file's history.
		/// </summary>
		private bool ExtractFileFromSpecificRevision(SvnClient client, string svnPath,
		                                             int revision, FileStream fileStream)
		{
			try
			{
				logger?.Debug($"Extract '{svnPath}' file from specific '{revision}' revision");
				var target = new SvnUriTarget(svnPath, revision);
				return client.Write(target, fileStream);
			}
			catch (Exception exception)
			{
				logger?.Error(exception.ToString());
				return false;
			}
		}

		/// <summary>
		/// Window wrapper whose handle is read from the currently active window each time it is
		/// used, for use as a dialog owner.
		/// </summary>
		private class ActiveWindow : IWin32Window
		{
			[DllImport("user32.dll")]
			private static extern IntPtr GetActiveWindow();

			public static ActiveWindow Instance
			{
				get
				{	
					// A single instance is created the first time it is needed and then reused.
					if (instance == null)
					{
						instance = new ActiveWindow();
					}
					return instance;
				}
			}

			public IntPtr Handle => GetActiveWindow();

			private static ActiveWindow instance;

			private ActiveWindow()
			{
			}
		}
	}
}
