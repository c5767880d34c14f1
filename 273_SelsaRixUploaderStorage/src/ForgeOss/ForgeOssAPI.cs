namespace SelsaRix.UploaderStorage.ForgeOss
{
	using System;
	using System.IO;
	using System.Text;
	using Newtonsoft.Json;
	using RestSharp;
	using SelsaRix.UploaderStorage.ForgeOss.Model;

	/// <summary>
	/// The object storage (OSS) and model derivative APIs of the model viewer's platform: a
	/// two-legged token, buckets, objects, references and translations.
	/// </summary>
	public class ForgeOssAPI : BaseAPI
	{
		private const string BASE_URL = "https://developer.api.autodesk.com";
		private const string SCOPE = "bucket:create bucket:read data:read data:write data:create";

		public ForgeOssAPI(string token) : base(BASE_URL, token) { }

		/// <summary>Takes an application token with the client id and secret; it is used from then on.</summary>
		public void Get2LeggedToken(string clientId, string clientSecret)
		{
			var request = new RestRequest("/authentication/v1/authenticate", Method.POST);
			request.AddParameter("client_id", clientId);
			request.AddParameter("client_secret", clientSecret);
			request.AddParameter("grant_type", "client_credentials");
			request.AddParameter("scope", SCOPE);
			var token = ExecuteRequest<CloudConfiguration>(request);
			if (token != null && !string.IsNullOrEmpty(token.access_token))
				Token = "Bearer " + token.access_token;
		}

		/// <summary>The bucket's details; null when there is no such bucket.</summary>
		public ForgeBucket GetBucket(string bucketKey)
		{
			return ExecuteRequest<ForgeBucket>(InitRequest($"/oss/v2/buckets/{bucketKey}/details", Method.GET));
		}

		public ForgeBucket CreateBucket(string bucketKey)
		{
			var request = InitRequest("/oss/v2/buckets", Method.POST);
			request.AddJsonBody(new { bucketKey = bucketKey, policyKey = "persistent" });
			return ExecuteRequest<ForgeBucket>(request);
		}

		/// <summary>Puts the file at <paramref name="filePath"/> into the bucket as <paramref name="objectName"/>.</summary>
		public ForgeBucketObject UploadFile(string objectName, string bucketKey, string filePath)
		{
			var request = InitRequest($"/oss/v2/buckets/{bucketKey}/objects/{Uri.EscapeDataString(objectName)}", Method.PUT);
			request.Parameters.RemoveAll(p => p.Name == "Content-Type");
			request.AddParameter("application/octet-stream", File.ReadAllBytes(filePath), ParameterType.RequestBody);
			return ExecuteRequest<ForgeBucketObject>(request);
		}

		/// <summary>The object's details; null when it is not in the bucket.</summary>
		public ForgeBucketObject GetUploadedFile(string bucketKey, string objectName)
		{
			return ExecuteRequest<ForgeBucketObject>(InitRequest($"/oss/v2/buckets/{bucketKey}/objects/{Uri.EscapeDataString(objectName)}/details", Method.GET));
		}

		/// <summary>Tells which files the model <paramref name="urn"/> references; returns the answer.</summary>
		public string SetReferences(string urn, ForgeRefContainer container)
		{
			var request = InitRequest($"/modelderivative/v2/designdata/{EncodeUrn(urn)}/references", Method.POST);
			request.AddParameter("application/json", JsonConvert.SerializeObject(container), ParameterType.RequestBody);
			return ExecuteRequest(request);
		}

		public ForgeTranslationResponse RequestTranslation(string urn)
		{
			return Translate(urn, false);
		}

		/// <summary>Translates a root model together with the files it references.</summary>
		public ForgeTranslationResponse RequestRootTranslation(string urn)
		{
			return Translate(urn, true);
		}

		public ForgeManifest CheckTranslationStatus(string urn)
		{
			return ExecuteRequest<ForgeManifest>(InitRequest($"/modelderivative/v2/designdata/{EncodeUrn(urn)}/manifest", Method.GET));
		}

		private ForgeTranslationResponse Translate(string urn, bool checkReferences)
		{
			var request = InitRequest("/modelderivative/v2/designdata/job", Method.POST);
			request.AddHeader("x-ads-force", "true");
			var job = new
			{
				input = new { urn = EncodeUrn(urn), checkReferences = checkReferences },
				output = new { formats = new[] { new { type = "svf", views = new[] { "2d", "3d" } } } }
			};
			request.AddParameter("application/json", JsonConvert.SerializeObject(job), ParameterType.RequestBody);
			return ExecuteRequest<ForgeTranslationResponse>(request);
		}

		/// <summary>The url-safe base64 of an object urn, without padding, as the derivative API names models.</summary>
		private static string EncodeUrn(string urn)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(urn)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
		}
	}
}
