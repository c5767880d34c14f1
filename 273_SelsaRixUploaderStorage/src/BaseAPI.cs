/*
 * Base for REST clients. It sets process-wide JSON and TLS settings once, builds a RestSharp
 * client that sends a bearer token, and runs requests. Subclasses build requests with InitRequest
 * and run them through ExecuteRequest, which records LastResponse and maps the HTTP status to the
 * body, to null or to an exception. The generic overload adds JSON deserialization on top.
 */
namespace SelsaRix.UploaderStorage
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
	using SelsaRix.InternalLogger;
	using RestSharp;
	using System.Linq;
	using System.Net;

	public abstract class BaseAPI
	{
		#region Properties

		/// <summary>
		/// base SelsaRix API URL
		/// </summary>
		public string BaseUrl { get; protected set; }

		/// <summary>
		/// the actual access token
		/// </summary>
		public string Token { get; protected set; }

		/// <summary>
		/// Last API response
		/// </summary>
		public APIResponse LastResponse { get; protected set; }

		#endregion

		#region Variables

		protected readonly RestClient _restClient;

		#endregion

		#region Constructors and destructors

		/// <summary>
		/// Runs once, before the first use of the type, so these settings apply to every instance
		/// and also to JsonConvert calls anywhere else in the process.
		/// </summary>
		static BaseAPI()
		{
			// Enums are written and read as camel-case strings instead of numbers.
			JsonConvert.DefaultSettings = () => new JsonSerializerSettings
			{
			    Converters =
			    {
			        new StringEnumConverter {CamelCaseText = true}
			    }
			};

			// The OR adds TLS 1.2 to the protocols already enabled instead of replacing them.
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
		}

		/// <summary>
		/// SelsaRix REST API constructor
		/// </summary>
		public BaseAPI(string baseURL, string token)
		{
			BaseUrl = baseURL;
			// A token that already starts with "Bearer" is kept as is; otherwise "abc" becomes
			// "Bearer abc", ready for the Authorization header set in InitRequest.
			Token = token.StartsWith("Bearer") ? token : string.Format("Bearer {0}", token);
			var proxy = WebRequest.GetSystemWebProxy();
			this._restClient = new RestClient(this.BaseUrl);
			// RestSharp timeout in milliseconds: 1,200,000 ms is 20 minutes.
			this._restClient.Timeout = 1200000;
			// The system proxy is read once here and used for every request of this instance.
			this._restClient.Proxy = proxy;
		}

		#endregion

		#region Methods

		protected virtual RestRequest InitRequest(string url, Method method = Method.GET)
		{
			var request = new RestRequest(url, method);
			request.RequestFormat = DataFormat.Json;
			request.AddHeader("Content-Type", "application/json");
			request.AddHeader("Accept", "application/json");
			request.AddHeader("Authorization", this.Token);
			return request;
		}

		/// <summary>
		/// Execute request and get respone instance
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		protected virtual string ExecuteRequest(RestRequest request)
		{
			// Method plus full URI, e.g. "GET:<uri>", used only to identify the call in logs and
			// exception messages.
			var fullPath = string.Format("{0}:{1}", request.Method, this._restClient.BuildUri(request));

			var bodyVal = request.Parameters.Where(p => p.Type == ParameterType.RequestBody).FirstOrDefault();
			object body = (bodyVal == null) ? string.Empty : bodyVal.Value;
			// Byte bodies are logged by length instead of by content.
			if (body is byte[])
			{
				body = string.Format("System.Byte[{0}", (body as byte[]).Length);
			}

			IRestResponse response;
			try
			{
				Log.Debug($"BaseAPI. ExecuteRequest(). Execution. method:'{request.Method}'. url:'{fullPath}'. body:'{body}'.");
				response = this._restClient.Execute(request);
				// LastResponse is set before the status switch, so callers can still inspect it
				// after a 401 or another status exception; when Execute itself throws, the
				// previous response stays.
				this.LastResponse = new APIResponse
				{
					StatusCode = (int)response.StatusCode,
					Content = response.Content
				};

				Log.Debug($"BaseAPI. ExecuteRequest(). Response:'{fullPath}'. status:'{response.StatusCode}'. content:'{response.Content}'. message:'{response.ErrorMessage}'");
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, "BaseAPI. ExecuteRequest(). Execution Error:'{0}'. url:'{1}'", ex.Message, fullPath);
				throw new APIException(ex, "Execution Error:'{0}'. url:'{1}'", ex.Message, fullPath);
			}

            
			// 200 and 201 return the body and 404 returns null. 401 raises
			// APIUnauthorizedException, and every other status raises APIException carrying the
			// body.
			switch (response.StatusCode)
			{
				case System.Net.HttpStatusCode.OK:
				case System.Net.HttpStatusCode.Created:
					{
						return response.Content;
					}
                case System.Net.HttpStatusCode.Unauthorized:
                    {
                        throw new APIUnauthorizedException("Unauthorized request. url:'{0}'", fullPath); 
                    }
				case System.Net.HttpStatusCode.NotFound:
					{
						return null;
					}
				default:
					{
					    var ex = new System.Exception(response.Content);
						throw new APIException(ex, "Request execution error. url:'{0}' status:'{1}'. content:'{2}'. message:'{3}'",
						    fullPath, response.StatusCode.ToString(), response.Content, response.ErrorMessage);
					}
			}
		}

		/// <summary>
		/// Execute request and get respone instance
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="request"></param>
		/// <returns></returns>
		protected virtual T ExecuteRequest<T>(RestRequest request)
		{
			// Null, empty or whitespace content, which includes every 404, yields default(T)
			// without deserializing, so reference types come back null.
			var content = this.ExecuteRequest(request);
			if (string.IsNullOrWhiteSpace(content))
			{
				return default(T);
			}

			T returnVal;
			try
			{
				returnVal = JsonConvert.DeserializeObject<T>(content);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, "BaseAPI. ExecuteRequest(). Serialization Error:'{0}'", ex.Message);
				throw new APIException(ex, "Serialization Error:'{0}'.", ex.Message);
			}

			return returnVal;
		}

		#endregion
	}

	public struct APIResponse
	{
		public int StatusCode;
		public string Content;

		/// <summary>
		/// Formats as "status:content", e.g. "404:" for an empty body.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}:{1}", this.StatusCode, this.Content);
		}
	}
}
