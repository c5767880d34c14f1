namespace SelsaRix.UploaderStorage.ForgeOss.Model
{
	using System.Collections.Generic;
	using Newtonsoft.Json;

	/// <summary>A bucket of the object storage (its details).</summary>
	public class ForgeBucket
	{
		[JsonProperty("bucketKey")]
		public string BucketKey { get; set; }

		[JsonProperty("policyKey")]
		public string PolicyKey { get; set; }
	}

	/// <summary>An object in a bucket; ObjectId is its urn.</summary>
	public class ForgeBucketObject
	{
		[JsonProperty("bucketKey")]
		public string BucketKey { get; set; }

		[JsonProperty("objectId")]
		public string ObjectId { get; set; }

		[JsonProperty("objectKey")]
		public string ObjectKey { get; set; }

		[JsonProperty("size")]
		public long Size { get; set; }
	}

	/// <summary>The answer to a translation job: the (base64) urn and "success" or "created".</summary>
	public class ForgeTranslationResponse
	{
		[JsonProperty("result")]
		public string Result { get; set; }

		[JsonProperty("urn")]
		public string Urn { get; set; }
	}

	/// <summary>The manifest of a translated model; Status reads its "status" text.</summary>
	public class ForgeManifest
	{
		[JsonProperty("status")]
		public string StatusText { get; set; }

		[JsonProperty("progress")]
		public string Progress { get; set; }

		[JsonIgnore]
		public ManifestStatus Status
		{
			get
			{
				switch ((StatusText ?? string.Empty).ToLowerInvariant())
				{
					case "pending": return ManifestStatus.Pending;
					case "inprogress": return ManifestStatus.InProgress;
					case "success": return ManifestStatus.Complete;
					case "failed":
					case "timeout": return ManifestStatus.Failed;
					default: return ManifestStatus.Unknown;
				}
			}
		}
	}
}

namespace SelsaRix.UploaderStorage
{
	using System.Collections.Generic;
	using Newtonsoft.Json;

	/// <summary>A child file of a model and its own children, for the references call.</summary>
	public class ForgeReference
	{
		[JsonProperty("urn")]
		public string Urn { get; set; }

		[JsonProperty("filename")]
		public string FileName { get; set; }

		[JsonProperty("references", NullValueHandling = NullValueHandling.Ignore)]
		public List<ForgeReference> References { get; set; }
	}

	/// <summary>The root file of a model with the files it references.</summary>
	public class ForgeRefContainer
	{
		[JsonProperty("urn")]
		public string Urn { get; set; }

		[JsonProperty("filename")]
		public string Filename { get; set; }

		[JsonProperty("references", NullValueHandling = NullValueHandling.Ignore)]
		public List<ForgeReference> References { get; set; }
	}
}
