/*
 * Uploads files into a fixed root folder and a per-project subfolder, and replaces the content of
 * a file with the same name instead of adding a copy. Upload resolves both folders through
 * GetOrCreateFolder, which remembers every folder it finds or creates in _itemHash, then updates
 * or uploads the bytes. Share hands back the stored id, and SetReferences and Dispose do nothing.
 */
namespace SelsaRix.UploaderStorage
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using SelsaRix.InternalLogger;
	using SelsaRix.UploaderStorage.GoogleDrive;

	/// <summary>
	/// Storage in a cloud drive; files go to "SelsaRix/&lt;projectName&gt;" and the returned link is
	/// the drive's web view link.
	/// </summary>
	public class GoogleDriveStorage : IStorage, IDisposable
	{
		#region Properties

		public EStorageType Type => EStorageType.GoogleDrive;

		#endregion

		#region Variables

		private readonly GoogleDriveAPI _api;

		/// <summary>
		/// Folders are cached by name only, without parentId, so a project named "SelsaRix"
		/// resolves to the cached root folder.
		/// </summary>
		private QueueDictionary<string, GoogleDriveFile> _itemHash = new QueueDictionary<string, GoogleDriveFile>(10);

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// GoogleDriveStorage ctor
		/// </summary>
		public GoogleDriveStorage(CloudConfiguration config)
		{
			this._api = new GoogleDriveAPI(config.access_token);
		}

		/// <summary>
		/// Dispose all objects
		/// </summary>
		public void Dispose()
		{
		}

		#endregion

		#region IStorage implementation

		public string Share(IStorageFile sFile)
		{
			// Returns StorageId unchanged, with no API call.
			return sFile.StorageId;
		}

		public string Upload(IStorageFile sFile, string projectName)
		{
			// Whitespace-only names are rejected like null or empty ones.
			if (string.IsNullOrWhiteSpace(projectName))
			{
				Log.Error("GoogleDriveStorage.Upload(). projectName is empty:'{0}'", projectName);
				throw new ArgumentNullException("projectName cannot be null");
			}

			var rootFolder = this.GetOrCreateFolder("SelsaRix");
			var targetFolder = this.GetOrCreateFolder(projectName, rootFolder.Id);

			GoogleDriveFile result;
			var filePath = sFile.FilePath;
			var fileName = Path.GetFileName(filePath);
			// Searches for a same-named file inside the project folder only.
			var existingFiles = this._api.GetFiles(fileName, targetFolder.Id);
			// FileShare.ReadWrite lets the file be read while another process holds it open for
			// writing.
			using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (BinaryReader br = new BinaryReader(fs))
			{
				// The length is cast to int and the whole file is read into one array, so the file
				// must fit in a single byte array.
				byte[] data = br.ReadBytes((int)fs.Length);

				// upload file
				if (existingFiles != null && existingFiles.Files != null && 0 < existingFiles.Files.Count)
				{
					// When several files share the name, only the first one returned is updated.
					var fileId = existingFiles.Files[0].Id;
					result = this._api.UpdateFile(data, fileName, fileId);
					Log.Debug("GoogleDriveStorage.Upload(). File has been updated. name:'{0}'. link:'{1}'", result.Name, result.WebViewLink);
				}
				else
				{
					result = this._api.UploadFile(data, fileName, targetFolder.Id);
					Log.Debug("GoogleDriveStorage.Upload(). File has been uploaded. name:'{0}'. link:'{1}'", result.Name, result.WebViewLink);
				}
			}

			return result.WebViewLink;
		}

		/// <summary>
		/// Get or create folder
		/// </summary>
		/// <param name="folderName"></param>
		/// <param name="parentId"></param>
		/// <returns></returns>
		private GoogleDriveFile GetOrCreateFolder(string folderName, string parentId = null)
		{
			GoogleDriveFile result = null;
			// A cache hit skips both API calls.
			if (this._itemHash.TryGetValue(folderName, out result))
			{
				Log.Trace("GoogleDriveStorage.GetOrCreateFolder(). Folder has been found in hash. name:'{0}'. parent:'{1}'", folderName, parentId);
				return result;
			}

			// get folders
			var folders = this._api.GetFolders(folderName, parentId);
			if (folders != null && folders.Files != null && 0 < folders.Files.Count)
			{
				// When several folders share the name, the first one returned is used.
				result = folders.Files[0]; // get first match
				Log.Debug("GoogleDriveStorage.GetOrCreateFolder(). Folder has been get from API. name:'{0}'. parent:'{1}'", folderName, parentId);
			}

			// create folder if result is null
			if (result == null)
			{
				result = this._api.CreateFolder(folderName, parentId);
				Log.Debug("GoogleDriveStorage.GetOrCreateFolder(). Folder has been created. name:'{0}'. id:'{1}'", result.Name, result.Id);
			}

			// The folder is cached whether it was found or created.
			this._itemHash.Add(folderName, result);
			return result;
		}

		/// <summary>
		/// Attaches files to the root document
		/// </summary>
		public void SetReferences(IEnumerable<IStorageFile> sFile, Action<IStorageFile> updateReferenceProvider)
		{
		}

		#endregion
	}
}
