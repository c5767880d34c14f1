/*
 * Holds one process-wide HttpClient for async discovery and offers a blocking JSON GET for the
 * sync path. GetString returns the body only for a 2xx response that has a stream, and returns
 * null otherwise.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;

namespace Melnotro.Sdk.Ids.Jwt
{
	internal static class SharedHttpClient
	{
		public static HttpClient Instance { get; } = new HttpClient();

		
		public static string GetString(Uri url)
		{
			return GetString(BuildRequest(url));
		}

		private static HttpWebRequest BuildRequest(Uri url)
		{
			var request = WebRequest.CreateHttp(url);
			request.Method = HttpMethod.Get.Method;
			request.Accept = "application/json";
			return request;
		}

		private static string GetString(HttpWebRequest request)
		{
			// Error statuses usually surface here as a WebException from GetResponse rather than
			// as a null return.
			using var response = (HttpWebResponse)request.GetResponse();

			if (!IsSuccessStatusCode(response.StatusCode))
			{
				return null;
			}

			using var responseStream = response.GetResponseStream();
			if (responseStream == null)
			{
				return null;
			}
			
			using var sr = new StreamReader(responseStream);

			return sr.ReadToEnd();
		}
		private static bool IsSuccessStatusCode(HttpStatusCode statusCode)
		{
			// The range is inclusive, so 200 and 299 both count as success.
			return ((int)statusCode >= 200) && ((int)statusCode <= 299);
		}
	}
}
