/*
 * Wraps a JSON-over-HTTP API behind typed methods: each call serializes a request DTO, posts it to
 * the base address plus the path from the DTO's RouteAttribute, and deserializes the reply. Every
 * request goes through ExecuteAuthSafeRequest, which gets a cookie container from the
 * CredentialsHolder (authenticating under a lock when none is cached), builds or reuses a
 * WebClientExt around it, and retries once after a 401 or 503. The CredentialsHolder is built over
 * the process-wide MemoryCache.Default and supplies both credentials and the cached auth
 * container. EnableLiveSession and DisableLiveSession change which credentials later
 * authentications use. An instance built from an IConnectionParametersProvider re-reads its
 * address whenever the provider raises Updated, until Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Alnevio.Dto;
using System.Net;
using System.Reflection;
using System.Runtime.Caching;
using System.Text;
using Melnotro.Alnevio.Attributes;
using Melnotro.Alnevio.Exceptions;
using Melnotro.Alnevio.System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melnotro.Alnevio
{
    public class AlnevioClient : IAlnevioClient, IDisposable
    {
        /// <summary>
        /// Passed as OverrideConnectionLimit to every client set up by InitWebClient; the client
        /// built inside Auth does not get it.
        /// </summary>
        private const int AlnevioApiConnectionLimit = 1000;

        /// <summary>
        /// MemoryCache.Default is shared by the whole process, so entries written here are visible
        /// to every AlnevioClient; reused web clients are therefore keyed by session id and thread
        /// id.
        /// </summary>
        private readonly MemoryCache cache = MemoryCache.Default;
        private readonly IRequestLog logRequest;
        private readonly IConnectionParametersProvider provider;
        /// <summary>
        /// Guards authentication in GetAuthContainerFromCache and the provider-update handler, so
        /// within one instance a re-authentication and an address change never interleave.
        /// </summary>
        private readonly object syncAuth = new object();
        private readonly ICredentialsProvider credentialsProvider;
        private readonly ILog log;
        private readonly CredentialsHolder credentialsHolder;
        /// <summary>
        /// True only while credentials set by EnableLiveSession are active; DisableLiveSession
        /// restores defaults only when it is set.
        /// </summary>
        private bool isSetLiveSessionByMethod;
        /// <summary>
        /// Not readonly because the provider-based path reassigns it on every Updated event.
        /// </summary>
        private Uri address;

        // this is for changing the client settings if necessary
        public bool ReuseWebClient { get; set; }

        static AlnevioClient()
        {
            // The OR keeps any protocols already enabled process-wide and adds TLS 1.1 and 1.2,
            // once per process before the first instance is created.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Address and credentials come from DefaultConnectionParameters, and no request log is
        /// used.
        /// </summary>
        public AlnevioClient() : this((IRequestLog)null) {}
        public AlnevioClient(IRequestLog logRequest) : this(
            DefaultConnectionParameters.Uri,
            DefaultConnectionParameters.UserName,
            DefaultConnectionParameters.Password,
            logRequest) {}

        public AlnevioClient(Uri address, string userName, string password) : this(address, userName, password, (IRequestLog)null) {}
        public bool EnableCompression { get; set; } = true;

        /// <summary>
        /// The fixed user name and password are wrapped in a DefaultCredentialsProvider, logging
        /// goes to EmptyLog, and provider stays null, so Dispose has nothing to unsubscribe.
        /// </summary>
        public AlnevioClient(Uri address, string userName, string password, IRequestLog logRequest)
        {
            var credentials = new Dto.Credentials {UserName = userName, Password = password};
            this.credentialsProvider = new DefaultCredentialsProvider(credentials);
            this.credentialsHolder = new CredentialsHolder(cache, this.credentialsProvider);
            this.address = address;
            this.logRequest = logRequest;
            this.log = new EmptyLog();
        }

        public AlnevioClient(IConnectionParametersProvider provider) : this(provider, (IRequestLog)null) {}

        /// <summary>
        /// InitializeFromProvider runs before the Updated subscription, so the address is set even
        /// if no update ever fires. The subscription keeps this instance referenced by the provider
        /// until Dispose removes it.
        /// </summary>
        public AlnevioClient(IConnectionParametersProvider provider, IRequestLog logRequest)
        {
            this.credentialsProvider = new ParameterCredentialsProvider(provider);
            this.credentialsHolder = new CredentialsHolder(cache, this.credentialsProvider);
            this.logRequest = logRequest;
            this.provider = provider;
            this.log = new EmptyLog();

            InitializeFromProvider();
            provider.Updated += this.ProviderOnUpdated;
        }

        public AlnevioClient(IAlnevioAddress address, ICredentialsProvider credentialsProvider)
            : this(address.Url, credentialsProvider, (IRequestLog)null) { }

        public AlnevioClient(Uri address, ICredentialsProvider credentialsProvider)
            : this(address, credentialsProvider, (IRequestLog)null) { }
        public AlnevioClient(IAlnevioAddress address, ICredentialsProvider credentialsProvider, IRequestLog logRequest, ILog log)
            : this(address.Url, credentialsProvider, logRequest, log) { }

        public AlnevioClient(Uri address, ICredentialsProvider credentialsProvider, IRequestLog logRequest)
            : this(address, credentialsProvider, logRequest, new EmptyLog()) { }

        /// <summary>
        /// Main constructor for injected credentials and log; provider stays null, so no address
        /// updates are received.
        /// </summary>
        public AlnevioClient(Uri address, ICredentialsProvider credentialsProvider, IRequestLog logRequest, ILog log)
        {
            this.credentialsProvider = credentialsProvider;
            this.credentialsHolder = new CredentialsHolder(cache, this.credentialsProvider);
            this.address = address;
            this.logRequest = logRequest;
            this.log = log;
        }
        #region IAlnevioClient implementation

        /// <summary>
        /// Like most methods here, a thin typed wrapper: the DTO's RouteAttribute picks the
        /// endpoint and the JSON reply is deserialized directly into the return type.
        /// </summary>
        public List<AlternativeManufacturerComponent> GetAlternativeManufacturerComponentsById(RequestAlternativeManufacturerComponentsById request)
        {
            return this.ExecuteRequest<List<AlternativeManufacturerComponent>>(request);
        }

        [Obsolete("Use GetManufacturerComponentsByIdForMelnotroRequest")]
        public ManufacturerComponentDetail GetManufacturerComponentById(RequestManufacturerComponentById request)
        {
            return this.ExecuteRequest<ManufacturerComponentDetail>(request);
        }

        public List<ManufacturerComponent> GetManufacturerComponentsByDescriptiveSearch(RequestManufacturerComponentsByDescriptiveSearch request)
        {
            return this.ExecuteRequest<List<ManufacturerComponent>>(request);
        }

        public List<ManufacturerComponentDetail> GetManufacturerComponentsByPartNumber(RequestManufacturerComponentsByPartNumber request)
        {
            return this.ExecuteRequest<List<ManufacturerComponentDetail>>(request);
        }

        public List<List<ManufacturerComponentDetail>> GetMultipleManufacturerComponentsByPartNumber(RequestMultipleManufacturerComponentsByPartNumber request)
        {
            return this.ExecuteRequest<List<List<ManufacturerComponentDetail>>>(request);
        }

        public List<List<MelnotroManufacturerComponent>> GetMultipleManufacturerComponentsByPartNumberForMelnotro(RequestMultipleManufacturerComponentsByPartNumberForMelnotro request)
        {
            return this.ExecuteRequest<List<List<MelnotroManufacturerComponent>>>(request);
        }

        public List<CurrentPrice> GetPricingForMultipleSupplierComponentsById(RequestPricingForMultipleSupplierComponentsById request)
        {
            return this.ExecuteRequest<List<CurrentPrice>>(request);
        }

        public List<CurrentPrice> GetPricingForSupplierComponentById(RequestPricingForSupplierComponentById request)
        {
            return this.ExecuteRequest<List<CurrentPrice>>(request);
        }

        public List<ExchangeRateItem> GetExchangeRates(RequestExchangeRates request)
        {
            return this.ExecuteRequest<List<ExchangeRateItem>>(request);
        }

        public List<PartNumberSuggestion> GetPartNumberSuggestion(RequestPartNumberSuggestion request)
        {
            return this.ExecuteRequest<List<PartNumberSuggestion>>(request);
        }

        public List<Stock> GetStockForMultipleSupplierComponentsById(RequestStockForMultipleSupplierComponentsById request)
        {
            return this.ExecuteRequest<List<Stock>>(request);
        }

        public List<Stock> GetStockForSupplierComponentById(RequestStockForSupplierComponentById request)
        {
            return this.ExecuteRequest<List<Stock>>(request);
        }

        public SubscriptionStatus GetSubscriptionStatus(RequestSubscriptionStatus request)
        {
            return this.ExecuteRequest<SubscriptionStatus>(request);
        }

        public SupplierComponent GetSupplierComponentById(RequestSupplierComponentById request)
        {
            return this.ExecuteRequest<SupplierComponent>(request);
        }

        public List<SupplierComponent> GetSupplierComponentsByManufacturerComponentId(RequestSupplierComponentsByManufacturerComponentId request)
        {
            return this.ExecuteRequest<List<SupplierComponent>>(request);
        }

        public List<SupplierComponent> GetSupplierComponentsByPartNumber(RequestSupplierComponentsByPartNumber request)
        {
            return this.ExecuteRequest<List<SupplierComponent>>(request);
        }

        public List<Supplier> GetAllSuppliers(RequestSuppliers request)
        {
            // The reply is a JSON object whose property values are suppliers; "$.*" selects each
            // value in document order, and the property names are discarded.
            var wrappedResponse = ExecuteRequestAsString(request);
            var jsonArray = JObject.Parse(wrappedResponse).SelectTokens("$.*");
            var suppliers = new List<Supplier>();
            foreach (var token in jsonArray)
            {
                suppliers.Add(token.ToObject<Supplier>());
            }
            return suppliers;
        }

        public List<Manufacturer> GetAllManufacturers(RequestManufacturers request)
        {
            var wrappedResponse = ExecuteRequestAsString(request);
            // This reply maps each manufacturer name to an array of aliases, e.g.
            // {"A":["A1","A2"]} becomes Name "A" with Aliases ["A1","A2"].
            var jsonArray = JObject.Parse(wrappedResponse);
            var manufacturers = new List<Manufacturer>();

            foreach (var property in jsonArray)
            {
                var manufacturer = new Manufacturer
                {
                    Name = property.Key,
                    Aliases = property.Value?.Select(i => (string)i).ToList()
                };
                manufacturers.Add(manufacturer);
            }
            return manufacturers;
        }

        public void SetMelnotroIdToAlnevioId(RequestSetMelnotroIdToAlnevioId request)
        {
            // The reply is deserialized as a string and dropped; only a failure surfaces, as an
            // exception.
            this.ExecuteRequest<string>(request);
        }

        public void SetMelnotroVaultMappings(RequestSetMelnotroVaultMappings request)
        {
            this.ExecuteRequest<string>(request);
        }

        public void ClearMelnotroIdToAlnevioId(RequestClearMelnotroIdToAlnevioId request)
        {
            this.ExecuteRequest<string>(request);
        }

        public ResponseManufacturerComponentsForMelnotroEx GetManufacturerComponentsByDescriptiveSearchForMelnotroEx(
            RequestManufacturerComponentsForMelnotroEx request)
        {
            return this.ExecuteRequest<ResponseManufacturerComponentsForMelnotroEx>(request);
        }

        public List<MelnotroSupplierComponent> GetSupplierComponentsByManufacturerComponentIdsForMelnotro(
            RequestSupplierComponentsForMelnotro request)
        {
            return this.ExecuteRequest<List<MelnotroSupplierComponent>>(request);
        }

        public List<MelnotroManufacturerComponent> GetManufacturerComponentsByIdForMelnotroRequest(
            RequestComponentsByIdForMelnotro request)
        {
            // Only the first property value of the reply object is read, as the component list; an
            // object with no properties gives null.
            var jsonArray = JObject.Parse(ExecuteRequestAsString(request)).SelectTokens("$.*").FirstOrDefault();
            return jsonArray?.ToObject<List<MelnotroManufacturerComponent>>();
        }

        public List<ComponentManufactureSupplierPair> GetSupplierComponentsByPartNumberForMelnotroRequest(
            RequestSupplierComponentsByPartNumberForMelnotro request)
        {
            // Each element of the reply's ComponentPairs array becomes one pair.
            var jsonArray = JObject.Parse(ExecuteRequestAsString(request)).SelectTokens("$.ComponentPairs").FirstOrDefault();
            var suppliers = new List<ComponentManufactureSupplierPair>();
            foreach (var token in jsonArray)
            {
                suppliers.Add(token.ToObject<ComponentManufactureSupplierPair>());
            }
            return suppliers;
        }

        public List<List<ComponentManufactureSupplierPair>> GetSupplierComponentsByMultiplePartNumbersForMelnotro(RequestMultipleSupplierComponentsByPartNumberForMelnotro request)
        {
            // Same ComponentPairs property as above, but here each element is itself read as a
            // list of pairs.
            var jsonArray = JObject.Parse(ExecuteRequestAsString(request)).SelectTokens("$.ComponentPairs").FirstOrDefault();
            var suppliers = new List<List<ComponentManufactureSupplierPair>>();
            foreach (var token in jsonArray)
            {
                suppliers.Add(token.ToObject<List<ComponentManufactureSupplierPair>>());
            }
            return suppliers;
        }

        public void PaymentRenewalStatusRequest(PaymentRenewalStatusRequest request)
        {
            ExecuteRequestAsString(request);
        }

        public List<MelnotroManufacturerComponent> GetManufacturerComponentsByPartNumberForMelnotro(
            RequestManufacturerComponentsByPartNumberForMelnotro request)
        {
            return this.ExecuteRequest<List<MelnotroManufacturerComponent>>(request);
        }

        public ResponseManufacturerComponentsForMelnotroEx GetManufacturerComponentsByPartNumberForMelnotroEx(RequestManufacturerComponentsByPartNumberForMelnotroEx request)
        {
            return this.ExecuteRequest<ResponseManufacturerComponentsForMelnotroEx>(request);
        }

        /// <summary>
        /// Get json from Alnevio
        /// </summary>
        /// <param name="endPointName">the exact endpoint name - no leading slash. </param>
        /// <param name="request">request body</param>
        public string ExecuteJsonRequestToAlnevio(string endPointName, string request)
        {
            // Unlike ExecuteRequestAsString, the endpoint comes from the caller and neither
            // RouteAttribute nor request logging is involved; the body is sent as given and the
            // raw reply is returned.
            return this.ExecuteAuthSafeRequest(() => {
                using (var wc = this.PickupWebClient(this.GetAuthContainerFromCache()))
                {
                    // The slash between base address and endpoint is inserted here, which is why
                    // endPointName must not start with one.
                    var url = $"{wc.BaseAddress}/{endPointName}";
                    wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                    wc.Headers[HttpRequestHeader.Accept] = "application/json";
                    wc.Encoding = Encoding.UTF8;
                    return wc.UploadString(url, request);
                }
            });
        }
        public void EnableLiveSession(string liveSessionId)
        {
            // Only the hash code of the session id is logged, not the id itself.
            log.Trace($"Alnevio Client, EnableLiveSession. {liveSessionId?.GetHashCode()}");
            var credentials = new Dto.Credentials {
                UserName = liveSessionId,
                Password = string.Empty,
                Provider = "globalids"
            };
            // The flag passed is its value before this call: false on the first Enable after
            // construction or after Disable, true when one live session replaces another.
            credentialsHolder.ChangeCredentials(credentials, isSetLiveSessionByMethod);
            isSetLiveSessionByMethod = true;
        }

        public void DisableLiveSession()
        {
            // Only undoes credentials set through EnableLiveSession; in any other state the call
            // does nothing.
            if (isSetLiveSessionByMethod)
            {
                log.Trace("Alnevio Client, DisableLiveSession");
                credentialsHolder.RestoreToDefaultCredential();
                isSetLiveSessionByMethod = false;
            }
        }

        public void AuthInAdvance()
        {
            // Authenticates now if no container is cached, so the cost is not paid by the first
            // real request.
            this.GetAuthContainerFromCache();
        }
        #endregion
        #region private

        /// <summary>
        /// All typed endpoints funnel through here; a reply of JSON null deserializes to null.
        /// </summary>
        private T ExecuteRequest<T>(object dto)
        {
            var responseString = ExecuteRequestAsString(dto);
            return JsonConvert.DeserializeObject<T>(responseString);
        }

        private string ExecuteRequestAsString(object dto)
        {
            return this.ExecuteAuthSafeRequest(() => {
                // The container lookup sits inside the lambda, so a retry in
                // ExecuteAuthSafeRequest repeats it rather than reusing the container from the
                // failed attempt.
                using (var wc = this.PickupWebClient(GetAuthContainerFromCache()))
                {
                    wc.Encoding = Encoding.UTF8;
                    return this.ExecuteOnJsonServiceClient(wc, dto);
                }
            });
        }

        /// <summary>
        /// The session id is part of the key, so clients for different sessions are never shared.
        /// For example, session "abc" gives "AlnevioAPICookieContainer_WC_abc".
        /// </summary>
        private string GetWebClientCacheKey(string sid)
        {
            return $"AlnevioAPICookieContainer_WC_{sid}";
        }

        /// <summary>
        /// Returns null when there is no container or no cookie of that name for the URI.
        /// </summary>
        private string GetResponseCookieValue(CookieContainer container, Uri uri, string name)
        {
            if (container == null)
                return null;

            var cookie = container.GetCookies(uri)[name];
            return cookie?.Value;
        }

        private string GetAlnevioAPISessionID(CookieContainer container)
        {
            // The ss-pid cookie set during authentication identifies the session; PickupWebClient
            // keys reused clients on it.
            return GetResponseCookieValue(container, this.address, "ss-pid");
        }

        /// <summary>
        /// Without a container the client is unauthenticated and never cached. With one, a new
        /// client is built on every call and, when ReuseWebClient is on and the session cookie
        /// exists, offered to the cache, where an existing client for the same session and thread
        /// takes precedence.
        /// </summary>
        private WebClientExt PickupWebClient(CookieContainer container)
        {
            if (container == null)
            {
                return InitWebClient(new WebClientExt(this.address));
            }

            var wc = InitWebClient(new WebClientExt(this.address, container));
            if (!this.ReuseWebClient)
            {
                return wc;
            }

            var ssid = GetAlnevioAPISessionID(container);
            if (string.IsNullOrEmpty(ssid))
            {
                return wc;
            }

            // The managed thread id is part of the key, so one cached client is only ever used by
            // one thread at a time.
            var key = GetWebClientCacheKey($"{ssid}_{(global::System.Threading.Thread.CurrentThread.ManagedThreadId)}");
            // AddOrGetExisting returns null when the entry was added, so ?? falls back to the new
            // wc; otherwise the cached client is returned and the new one goes unused. The expiry
            // is absolute, 30 minutes after insertion.
            return (this.cache.AddOrGetExisting(key, wc, DateTimeOffset.Now.AddMinutes(30)) as WebClientExt) ?? wc;
        }

        private WebClientExt InitWebClient(WebClientExt client)
        {
            // With compression off, neither the Accept-Encoding header nor automatic decompression
            // is set.
            if (this.EnableCompression)
            {
                client.Headers[HttpRequestHeader.AcceptEncoding] = "gzip, deflate";
                client.EnableAutomaticDecompression = this.EnableCompression;
            }
            // Skips the Expect: 100-continue handshake before POST bodies.
            client.DisableExpect100Continue = true;
            client.OverrideConnectionLimit = AlnevioApiConnectionLimit;
            return client;
        }

        private CookieContainer GetAuthContainerFromCache()
        {
            // Double-checked lookup: the first read avoids the lock when a container is cached,
            // and the second, inside the lock, stops threads that waited from authenticating
            // again.
            var container = this.credentialsHolder.GetAuthContainerFromCache();
            if (container == null)
            {
                lock (this.syncAuth)
                {
                    container = this.credentialsHolder.GetAuthContainerFromCache();
                    if (container == null)
                    {
                        container = this.Auth(retryTimes: 5);
                        // Auth either returns a container or throws, so a failure leaves the cache
                        // empty and the next call tries again.
                        this.credentialsHolder.SetAuthContainerToCache(container);
                    }
                }
            }
            return container;
        }

        /// <summary>
        /// return -1 if no fallback
        /// </summary>
        private int GetSleepTimeForRetry(WebException ex)
        {
            // Without an HTTP response, such as on a connection failure, there is no status code,
            // so the result is -1.
            var response = ex.Response as HttpWebResponse;
            if (response != null)
            {
                return GetSleepTimeForRetry(response.StatusCode);
            }
            return -1;
        }
        private int GetSleepTimeForRetry(HttpStatusCode statusCode)
        {
            // A 401 waits 200 ms and a 503 waits 3000 ms before a retry; any other status returns
            // -1.
            if (statusCode == HttpStatusCode.Unauthorized)
            {
                return 200;
            }
            if (statusCode == HttpStatusCode.ServiceUnavailable)
            {
                return 1000 * 3;
            }
            return -1;
        }

        /// <summary>
        /// Builds a plain WebClientExt, not set up through InitWebClient, posts the credentials,
        /// and returns its cookie container holding whatever cookies the server set. Credentials
        /// without a Provider are sent as an AuthenticationRequest; otherwise a
        /// GlobalAuthenticationRequest carries the provider as well.
        /// </summary>
        private CookieContainer Auth(int retryTimes = 5)
        {
            try
            {
                using (var wc = new WebClientExt(this.address))
                {
                    wc.BaseAddress = this.address.ToString();
                    var credentials = this.credentialsHolder.GetCredentials();
                    log.Trace($"Alnevio Client, authentication requesting...  {credentials.UserName?.GetHashCode()}");

                    if (string.IsNullOrEmpty(credentials.Provider))
                    {
                        var authRequest = new AuthenticationRequest
                        {
                            Username = credentials.UserName,
                            Password = credentials.Password
                        };
                        // Passing true keeps the request body, which holds the password, and the
                        // reply out of the request log.
                        ExecuteOnJsonServiceClient(wc, authRequest, true);
                    }
                    else
                    {
                        var authRequest = new GlobalAuthenticationRequest()
                        {
                            Username = credentials.UserName,
                            Password = credentials.Password,
                            Provider = credentials.Provider
                        };
                        ExecuteOnJsonServiceClient(wc, authRequest, true);
                    }

                    return wc.CookieContainer;
                }
            }
            catch (WebException ex)
            {
                // Starting from 5, the method can run six times (5, 4, 3, 2, 1, 0); a failure at 0
                // is logged as an error and rethrown.
                if (retryTimes <= 0)
                {
                    log.Error("Failed Alnevio Client Auth request. ", ex);
                    throw;
                }

                log.Info("Failed Alnevio Client Auth request. " + ex);

                // A 500 whose status description contains the access-denied text means the
                // credentials were refused; they are cleared and authentication is retried at
                // once, without sleeping.
                if (NeedFallback(ex))
                {
                    credentialsHolder.ClearInvalidCredentials();
                    return Auth(retryTimes - 1);
                }

                var sleepTime = GetSleepTimeForRetry(ex);
                if(sleepTime < 0)
                    throw;

                // When called from GetAuthContainerFromCache this thread holds syncAuth while
                // sleeping, so other threads needing authentication wait too.
                global::System.Threading.Thread.Sleep(sleepTime);
                return Auth(retryTimes - 1);
            }
        }
        private string ExecuteOnJsonServiceClient(WebClient client, object dto, bool skipLoggingDetails = false)
        {
            if (client == null || dto == null)
                throw new ArgumentNullException("Invalid request data.");

            // The DTO type must carry a RouteAttribute; its Path is appended directly to
            // BaseAddress with no separator added.
            var routeAttribute = (RouteAttribute)Attribute.GetCustomAttribute(dto.GetType(), typeof(RouteAttribute));
            var url = client.BaseAddress + routeAttribute.Path;
            RequestInfo requestInfo = null;
            client.Headers[HttpRequestHeader.ContentType] = "application/json";
            var json = JsonConvert.SerializeObject(dto);
            // Details are captured only when an IRequestLog was supplied; the start time is taken
            // after serialization, so the elapsed time covers only the upload.
            if (IsLogging)
            {
                requestInfo = new RequestInfo
                {
                    SrartDateTime = DateTime.Now,
                    EndPoint = url,
                    Request = skipLoggingDetails ? string.Empty : json,
                    ManagedThreadId = global::System.Threading.Thread.CurrentThread.ManagedThreadId
                };
            }
            // UploadString throws WebException on an error status, which the callers' retry logic
            // handles; a failed call is therefore never passed to the request log.
            var responseText = client.UploadString(url, json);
            if (requestInfo != null)
            {
                requestInfo.Response = skipLoggingDetails ? string.Empty : responseText;
                requestInfo.OverallElapsed = DateTime.Now - requestInfo.SrartDateTime;
                LogRequest(requestInfo);
            }
            return responseText;
        }
        private void LogRequest(RequestInfo requestInfo)
        {
            if (requestInfo == null)
                return;

            logRequest.LogRequest(requestInfo);
        }

        private bool IsLogging => this.logRequest != null;

        /// <summary>
        /// Runs the request once; on a WebException with an HTTP response, a 401 or 503 clears the
        /// holder's credentials, sleeps and runs it exactly once more with no catch around that
        /// second attempt. A 400 becomes AlnevioRequestException, and every other error, including
        /// one with no response, is rethrown.
        /// </summary>
        private TResult ExecuteAuthSafeRequest<TResult>(Func<TResult> request)
        {
            try
            {
                return request.Invoke();
            }
            catch (WebException ex)
            {
                this.log.Info("Failed Alnevio Client request. " + ex);

                if (ex.Response == null) throw;

                // Disposing the error response closes its stream after it has been read.
                using (var response = ex.Response)
                {
                    var httpResponse = (HttpWebResponse)response;

                    var sleepTime = GetSleepTimeForRetry(httpResponse.StatusCode);
                    if(sleepTime >= 0)
                    {
                        this.credentialsHolder.ClearInvalidCredentials();
                        global::System.Threading.Thread.Sleep(sleepTime);
                        return request.Invoke();
                    }

                    // A 400 body is parsed as an ErrorResponse, and its ResponseStatus is thrown
                    // as AlnevioRequestException in place of the WebException.
                    if (httpResponse.StatusCode == HttpStatusCode.BadRequest)
                    {
                        var errorResponse = JsonConvert.DeserializeObject<Dto.ErrorResponse>(httpResponse.ReadResponseAsString());
                        throw new AlnevioRequestException(errorResponse.ResponseStatus);
                    }

                    throw; // default exception behavior
                }
            }
        }

        public List<ComponentCategory> GetComponentCategories(RequestGetComponentCategories request)
        {
            return this.ExecuteRequest<List<ComponentCategory>>(request);
        }

        public ResponseManufacturerComponentsByFacetedSearchForMelnotroEx GetManufacturerComponentsByFacetedSearchForMelnotroEx(RequestManufacturerComponentsByFacetedSearchForMelnotroEx request)
        {
            return this.ExecuteRequest<ResponseManufacturerComponentsByFacetedSearchForMelnotroEx>(request);
        }

        /// <summary>
        /// The reply is discarded; only errors surface.
        /// </summary>
        public void SendReport(ReportDataErrorRequest request)
        {
            ExecuteRequestAsString(request);
        }

        public ResponseGetAttributeUnitForMelnotro GetAttributeUnitForMelnotroRequest(
            RequestGetAttributeUnitForMelnotro request)
        {
            return this.ExecuteRequest<ResponseGetAttributeUnitForMelnotro>(request);
        }

        /// <summary>
        /// Matched case-insensitively as a substring of the HTTP status description in
        /// NeedFallback.
        /// </summary>
        private const string IdsAccessDeniedErrorMessage = "Access denied! User login required for this service";

        /// <summary>
        /// True only for a 500 response whose status description contains
        /// IdsAccessDeniedErrorMessage; Auth then clears credentials and retries without delay.
        /// </summary>
        private bool NeedFallback(WebException exception)
        {
            var httpResponse = exception.Response as HttpWebResponse;
            if (httpResponse == null)
            {
                return false;
            }

            return httpResponse.StatusCode == HttpStatusCode.InternalServerError
                    && httpResponse.StatusDescription != null
                    && httpResponse.StatusDescription.IndexOf(IdsAccessDeniedErrorMessage, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Falls back to DefaultConnectionParameters.Uri whenever the provider reports itself
        /// unavailable.
        /// </summary>
        private void InitializeFromProvider()
        {
            if (this.provider.IsAvailable)
            {
                this.address = this.provider.Address;
            }
            else
            {
                this.address = DefaultConnectionParameters.Uri;
            }
        }

        private void ProviderOnUpdated(object sender, EventArgs e)
        {
            // Holding syncAuth makes any authentication already in progress finish before
            // credentials are cleared and the address changes.
            lock (this.syncAuth)
            {
                this.credentialsHolder.ClearInvalidCredentials();
                InitializeFromProvider();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Unsubscribes only on an explicit Dispose; the finalizer path passes false and does
        /// nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && this.provider != null)
            {
                this.provider.Updated -= this.ProviderOnUpdated;
            }
        }
        ~AlnevioClient()
        {
            Dispose(false);
        }
        #endregion
    }
}
