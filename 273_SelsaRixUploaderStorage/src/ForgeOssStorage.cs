namespace SelsaRix.UploaderStorage
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using SelsaRix.InternalLogger;
	using SelsaRix.GarmeTia;
	using SelsaRix.GarmeTia.Enums;
	using SelsaRix.GarmeTia.Models.BoMStructure;
	using SelsaRix.UploaderStorage.ForgeOss;
	using SelsaRix.UploaderStorage.ForgeOss.Model;

	public class ForgeOssStorage : IStorage, IDisposable
	{
		#region Properties

		public EStorageType Type => EStorageType.ForgeSelsaRix;

		#endregion

		#region Variables

		/// <summary>
		/// Client for the bucket, object and translation calls; created and authenticated in the
		/// main constructor.
		/// </summary>
		private readonly ForgeOssAPI api;

		private readonly string documentId;

		private readonly string bucketName;

		/// <summary>
		/// Prefix of every object URN built here; a URN is this prefix, "/", and the object key.
		/// </summary>
		private readonly string storageIdKey;

		/// <summary>
		/// Resolves to "SelsaRix\Viewer" under the machine-wide application data folder.
		/// </summary>
		private readonly string viewerCacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SelsaRix\\Viewer");

		private readonly List<string> viewerCachePaths = new List<string>();

		/// <summary>
		/// Parsed cache files keyed by the cache file's full path; allItems uses the same keys.
		/// </summary>
		private readonly Dictionary<string, CommonBoMStructure> commonBoMStructures = new Dictionary<string, CommonBoMStructure>();

		/// <summary>
		/// Flattened items of each cached structure's first BoM document, used for name lookups.
		/// </summary>
		private readonly Dictionary<string, List<CommonBoMStructure.BoMDocument.Item>> allItems = new Dictionary<string, List<CommonBoMStructure.BoMDocument.Item>>();

		#endregion

		#region Constructors and destructors

		/// <summary>
		/// load the latest cached viewing structures
		/// </summary>
		/// <param name="login">
		/// </param>
		/// <param name="password">
		/// </param>
		/// <param name="baseURL">
		/// </param>
		public ForgeOssStorage(string login, string password, string baseURL)
			: this(new SelsaRixWebService(login, password, baseURL), string.Empty)
		{
		    this.bucketName = baseURL.Replace("https://api", "bom");
            this.bucketName = System.Text.RegularExpressions.Regex.Replace(this.bucketName, @"[^-_.a-z0-9]", "_");
            this.storageIdKey = $"urn:adsk.objects:os.object:{this.bucketName}";
					    Log.Debug($"ForgeOssStorage.ctor() bucket has been initialized:'{this.bucketName}'");
		}

		public ForgeOssStorage(string login, string password, string baseURL, EApiEnvironment environment, string documentId)
			: this(new SelsaRixWebService(login, password, baseURL), documentId)
		{
			// The chained constructor has already run, so api holds a token here. An environment
			// named Dev gives "selsarix.design.dev", and the bucket is created when the lookup
			// returns null.
			this.bucketName = $"selsarix.design.{environment.ToString().ToLower()}";
			if (this.api.GetBucket(this.bucketName) == null)
			{
				this.api.CreateBucket(this.bucketName);
			}

			this.storageIdKey = $"urn:adsk.objects:os.object:{this.bucketName}";
			Log.Info($"ForgeOssStorage.ctor() bucket has been initialized:'{this.bucketName}'");
		}

		/// <summary>
		/// initialize api
		/// </summary>
		/// <param name="_bomApi">
		/// </param>
		public ForgeOssStorage(SelsaRixWebService _bomApi, string documentId)
		{
			// With the empty documentId passed by the first constructor, the Contains filter below
			// matches every file, so all cache files are loaded.
			this.documentId = documentId;
			this.api = new ForgeOssAPI(string.Empty);
			this.api.Get2LeggedToken("<FORGE_CLIENT_ID>", "<FORGE_CLIENT_SECRET>");
			// Without a cache folder no structures load, and SetReferences later returns at once.
			if (!Directory.Exists(this.viewerCacheFolder))
			{
				return;
			}

			// Only files whose name contains documentId are loaded; each path is kept so that
			// SetReferences can delete the file.
			foreach (var cacheFile in new DirectoryInfo(this.viewerCacheFolder).GetFiles().Where(cacheFile => cacheFile.Name.Contains(this.documentId)))
			{
				var cacheFileName = cacheFile.FullName;
				this.viewerCachePaths.Add(cacheFileName);
				var readText = string.Empty;
				using (var fs = new FileStream(cacheFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				using (var sr = new StreamReader(fs))
				{
					readText = sr.ReadToEnd();
				}

				var cachedCommonBoMStructures = JSONSerializaer.Deserialize<CommonBoMStructure>(readText);
				this.commonBoMStructures.Add(cacheFileName, cachedCommonBoMStructures);
				// Only the first BoM document of each file is flattened.
				this.allItems.Add(cacheFileName, Utils.GetFlattenedItems(cachedCommonBoMStructures.bomdocument.FirstOrDefault().items));
			}
		}

		/// <summary>
		/// Dispose all objects
		/// </summary>
		public void Dispose()
		{
			// Clears in-memory state only; the cache files stay on disk.
			this.viewerCachePaths.Clear();
			this.commonBoMStructures.Clear();
			this.allItems.Clear();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Upload file to the cloud
		/// </summary>
		public string Share(IStorageFile sFile)
		{
			var fileName = Path.GetFileName(sFile.FilePath);

			// A file whose name matches an item of any cached structure gets no standalone
			// translation and returns null. SetReferences gives such files links as components of
			// their root model.
			if (this.allItems.Any(pair => pair.Value.Any(item => item.name == fileName)))
			{
				return null;
			}

		    var forgeUrn = sFile.StorageId;
			// StorageId serves as the URN both for the translation request and for the status
			// polling below.
			var translationResponse = this.api.RequestTranslation(forgeUrn);

			// loop until the translation is completed
			var itemManifest = this.api.CheckTranslationStatus(forgeUrn);
			// Polls every 2 seconds while the status is Pending or InProgress, blocking the
			// calling thread.
			while (itemManifest.Status == ManifestStatus.Pending || itemManifest.Status == ManifestStatus.InProgress)
			{
				System.Threading.Thread.Sleep(2000);
				itemManifest = this.api.CheckTranslationStatus(forgeUrn);
			}

			// Failed throws; any other final status goes on to build a link.
			if (itemManifest.Status == ManifestStatus.Failed)
			{
				Log.Error($"ForgeOssStorage.Share() Failed to get the storage link. fileName:'{fileName}'");
				throw new Exception($"Failed to translate the {fileName}");
			}

			// The link uses the URN from the translation response, not the StorageId.
			var storageLink = this.GetLinkFromUrn(translationResponse.Urn);
			Log.Info($"ForgeOssStorage.Share() StorageLink has been defined. fileName:'{fileName}'. Link:'{storageLink}'");
			return storageLink;
		}

		/// <summary>
		/// Upload file to the storage
		/// </summary>
		/// <param name="sFile">
		/// </param>
		/// <param name="projectName">
		/// </param>
		/// <returns>
		/// Returns storage file id
		/// </returns>
		public string Upload(IStorageFile sFile, string projectName)
		{
			var filePath = sFile.FilePath;
			var fileName = Path.GetFileName(filePath);
			// The object key is prefixed with the BoM id, e.g. BomId "42" and "part.ipt" give
			// "42-part.ipt".
			fileName = $"{sFile.BomId}-{fileName}";

			var bucketObject = this.api.UploadFile(fileName, this.bucketName, filePath);
			// A failed upload returns null and logs the last API response instead of throwing.
			if (bucketObject == null)
			{
				Log.Warn($"ForgeOssStorage.Upload() File Upload Error. file:'{fileName}'. {this.api.LastResponse}");
				return null;
			}

			Log.Info($"ForgeOssStorage.Upload() '{fileName}' has been deployed to '{bucketObject.BucketKey}'. urn:'{bucketObject.ObjectId}'");
			return bucketObject.ObjectId;
		}

		/// <summary>
		/// Uploads references to the storage
		/// </summary>
		public void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider)
		{
			// Returns before the try block, so when no structure was loaded the finally block
			// never runs and no cache file is deleted.
			if (this.allItems.Count == 0)
			{
				return;
			}

			try
			{
				foreach (var cachedAllItems in this.commonBoMStructures)
				{
					// The root is the first item of the first BoM document. Its object key is
					// documentId + "-" + name, while its URN uses the URL-encoded name.
					var actualAllItems = cachedAllItems.Value.bomdocument.FirstOrDefault().items.FirstOrDefault();
					var actualFileName = Path.GetFileName(actualAllItems.sourceId);
					var actualFileUrn = this.storageIdKey + "/" + this.documentId + "-" + Utils.UrlEncode(actualAllItems.name);
					Log.Debug($"ForgeOssStorage.SetReferences() Root component detected name:'{actualFileName}'. urn:'{actualFileUrn}'");
					// A root missing from the bucket skips this structure, because references are
					// registered only against an uploaded root.
					if (this.api.GetUploadedFile(this.bucketName, this.documentId + '-' + actualAllItems.name) == null)
					{
						var message = "Cannot define root component since it doesn't exist in the storage!";
						Log.Warn($"ForgeOssStorage.SetReferences() {message}");
						continue;
					}

					var flattenedItems = this.allItems[cachedAllItems.Key];
					// Only references whose file name matches a component of this structure take
					// part; with none, the structure is skipped.
					var filteredRefs = references.Where(reference => flattenedItems.Any(item => item.name == Path.GetFileName(reference.FilePath))).ToList();
					if (filteredRefs.Count == 0)
					{
						continue;
					}

					// Components whose source file exists locally and that are not matched
					// references are uploaded under the documentId prefix, unless already in the
					// bucket. This way the URNs built in GetChildRefs point to existing objects.
					var actualAllItemsFiltered = this.allItems[cachedAllItems.Key].Where(item => File.Exists(item.sourceId) && !filteredRefs.Any(file => Path.GetFileName(file.FilePath) == item.name)).ToList();
					foreach (var item in actualAllItemsFiltered)
					{
						var fullName = this.documentId + "-" + item.name;
						if (this.api.GetUploadedFile(this.bucketName, fullName) == null)
						{
							this.api.UploadFile(fullName, this.bucketName, item.sourceId);
						}
					}

					// Describes the root and its component tree, as built by GetChildRefs.
					var container = new ForgeRefContainer
					{
						Filename = actualFileName,
						Urn = actualFileUrn,
					    References = this.GetChildRefs(actualAllItems.sourceId, actualAllItems.items, filteredRefs)
					};

					var link = this.api.SetReferences(actualFileUrn, container);
					Log.Info($"ForgeOssStorage.SetReferences() Model references has been set requested with a result:'{link}'");

					// The root is translated only after its references are registered.
					var translationResponse = this.api.RequestRootTranslation(actualFileUrn);
					Log.Info($"ForgeOssStorage.SetReferences() Model translation has been set requested with a result:'{translationResponse.Result}'");

					// loop until the translation is completed
					var itemManifest = this.api.CheckTranslationStatus(actualFileUrn);
					while (itemManifest.Status == ManifestStatus.Pending || itemManifest.Status == ManifestStatus.InProgress)
					{
						System.Threading.Thread.Sleep(2000);
						itemManifest = this.api.CheckTranslationStatus(actualFileUrn);
					}

					// A failed root translation skips this structure's links and moves on to the
					// next structure.
					if (itemManifest.Status == ManifestStatus.Failed)
					{
						Log.Error($"ForgeOssStorage.SetReferences() Failed to get the root storage link. fileName:'{actualFileName}'");
						continue;
					}

					foreach (var reference in filteredRefs)
					{
						// References without a StorageId get no link.
						if (string.IsNullOrEmpty(reference.StorageId))
						{
							continue;
						}
						var fileName = Path.GetFileName(reference.FilePath);
						var item = flattenedItems.FirstOrDefault(it => it.name == fileName);
						if (item == null)
						{
							continue;
						}

					    // The component's viewer name is its source file name without extension,
					    // e.g. a sourceId ending in "abc.ipt" gives "abc"; the link combines it
					    // with the root URN.
					    var guid = Path.GetFileNameWithoutExtension(item.sourceId);
						reference.StorageLink = this.GetLinkFromUrn(actualFileUrn, guid);
						if (updateReferenceProvider != null)
						{
							// Lets the caller persist each link as soon as it is set.
							updateReferenceProvider(reference);
						}

						Log.Info($"ForgeOssStorage.SetReferences() StorageLink has been defined. fileName:'{fileName}'. Link:'{reference.StorageLink}' ");
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "ForgeOssStorage.SetReferences() Failed to set references.");
				throw ex;
			}
			finally
			{
				// Runs on success and on failure, so each cache file is consumed once and a later
				// construction won't load it again.
				this.viewerCachePaths.ForEach(viewerCachePath => File.Delete(viewerCachePath));
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Get components references
		/// </summary>
		/// <param name="items">Item list</param>
		/// <param name="references">Storage files</param>
		/// <returns></returns>
		private List<ForgeReference> GetChildRefs(string parentSourceId, List<CommonBoMStructure.BoMDocument.Item> items, IEnumerable<IStorageFile> references)
		{
			// Recursive. It builds one ForgeReference per component whose source file exists,
			// skipping matched references that lack a StorageId, then descends into each
			// component's children with the same references.
			var forgeRefs = new List<ForgeReference>();
			foreach (var item in items)
			{
				var actualReference = references.FirstOrDefault(file => Path.GetFileName(file.FilePath) == item.name);
				if (!File.Exists(item.sourceId))
				{
					continue;
				}

				// A matched reference with no StorageId is left out together with its whole
				// subtree.
				if (actualReference != null && string.IsNullOrEmpty(actualReference.StorageId))
				{
					continue;
				}

				// Same URN shape as the objects uploaded in SetReferences: storageIdKey, "/",
				// documentId, "-", and the encoded name.
				var childUrn = (this.storageIdKey + "/" + this.documentId + '-' + Utils.UrlEncode(item.name));				
				// Duplicates are checked only among siblings at this level, so a component used in
				// two subassemblies appears under each of them.
				if (forgeRefs.Any(childItem => childItem.Urn == childUrn))
				{
					continue;
				}

				var fileName = Path.GetFileName(item.sourceId);
				Log.Debug($"ForgeOssStorage.SetReferences() Component detected name:'{fileName}'. urn:'{childUrn}'. parent:'{parentSourceId}'");

				var newRef = new ForgeReference
				{ 
					FileName = fileName,
					Urn = childUrn,
					References = this.GetChildRefs(item.sourceId, item.items ?? new List<CommonBoMStructure.BoMDocument.Item>(), references)
				};
				forgeRefs.Add(newRef);
			}

			// Returns null instead of an empty list, so leaf components carry null References.
			return forgeRefs.Count > 0 ? forgeRefs : null;
		}

		/// <summary>
		/// Get prepared link
		/// </summary>
		/// <param name="forgeUrn"></param>
		/// <returns></returns>
		private string GetLinkFromUrn(string forgeUrn, string forgeName = null)
		{
			var platformGuid = Utils.Base64Encode(Utils.ToJSON(new
			{
				urn = string.IsNullOrEmpty(forgeName) ? forgeUrn : Utils.Base64Encode(forgeUrn),
				name = forgeName
			}));

			return $"3DView://{platformGuid}";
		}

		#endregion
	}
}
