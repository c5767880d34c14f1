/*
 * Client for the store web service's license-request and subscription endpoints, built on
 * RestSharp. Every call first reads the service base URL from the logged-in portal and sends the
 * portal session handle as the SessionId header. License requests are awaited POSTs that either
 * complete with true or throw RequestLicenseException with UI hints. The subscription lookup
 * returns null on any failure and is mapped to a display string. The allowed-operations lookup is
 * fire-and-forget and delivers its result through a callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Melnotro.License.FrameViews.Exceptions;
using Melnotro.License.FrameViews.Properties;

using DXP;

using Newtonsoft.Json;

using Rt_Portal;

using RestSharp;

using System.Net;

namespace Melnotro.License.FrameViews.LicenseRequest
{
    internal sealed class MelnotroStoreService : IMelnotroStoreService
    {
        /// <summary>
        /// This status, cast to HttpStatusCode, separates a refused request from other failures.
        /// </summary>
        private const Int32 HttpStatusCodeUnprocessableEntity = 422;

        /// <summary>
        /// An empty license id makes LicenseRequest send the POST with no body.
        /// </summary>
        public Task<Boolean> RequestLicenseAccess() => LicenseRequest(endPointAddress: "Access", argLicenseId: String.Empty);

        public Task<Boolean> RequestLicenseAddSeat(String licenseId) => LicenseRequest(endPointAddress: "AddSeat", argLicenseId: licenseId);
        
        public Task<Boolean> RequestLicenseRenew(String licenseId) => LicenseRequest(endPointAddress: "Renew", argLicenseId: licenseId);

        /// <summary>
        /// Posts to the same Renew endpoint as RequestLicenseRenew.
        /// </summary>
        public Task<Boolean> RequestSubscriptionRenew(String licenseId) => LicenseRequest(endPointAddress: "Renew", argLicenseId: licenseId);

        public async Task<String> GetOrgSubscriptionLevel()
        {
            var subscriptionInfo = await GetSubscriptionInfo();

            // A missing or failed lookup gives null, which maps to -1 and so to an empty string,
            // like any id other than 1, 2 or 3.
            switch (subscriptionInfo?.Id ?? -1)
            {
                case 1:
                    {
                        return Resources.Subscription_Standard;
                    }
                case 2:
                    {
                        return Resources.Subscription_Professional;
                    }
                case 3:
                    {
                        return Resources.Subscription_Enterprise;
                    }
                default:
                    {
                        return String.Empty;
                    }
            }
        }

        private IPortal GetPortal() => GlobalVars.Portal;

        private String GetMelnotroStoreServiceURL()
        {
            var portal = GetPortal();
            var melnotroStoreServiceUrl = String.Empty;

            // Without a portal or a login the URL stays empty, and each caller treats that as the
            // service being unavailable.
            if (null != portal && portal.LoggedIn())
            {
                melnotroStoreServiceUrl = portal.GetPRT_GlobalServiceUrl("MelnotroStoreServiceURL");
            }

            return melnotroStoreServiceUrl;
        }

        private async Task<Boolean> LicenseRequest(String endPointAddress, String argLicenseId)
        {
            var melnotroStoreServiceUrl = GetMelnotroStoreServiceURL();

            if (String.IsNullOrEmpty(melnotroStoreServiceUrl))
            {
                // With no URL, no request is attempted, and the exception asks the UI to suggest
                // contacting an administrator.
                throw new RequestLicenseException(null, Resources.LicensesView_UnsuccessfulRequest, true);
            }

            var client = new RestClient($"{melnotroStoreServiceUrl}/publicapi/LicenseRequest/{endPointAddress}");

            var request = new RestRequest(Method.POST).AddHeader("SessionId", GetPortal().SessionHandle());
            if (!String.IsNullOrEmpty(argLicenseId))
            {
                // The id is sent as a one-element JSON array, for example ["abc"], with the
                // json-patch content type.
                request.AddParameter("application/json-patch+json", request.JsonSerializer.Serialize(new List<String> { argLicenseId }), ParameterType.RequestBody);
            }

            var response = await client.ExecuteTaskAsync(request);

            // A 422 becomes a cannot-be-sent error that offers support contact. Any other non-OK
            // status becomes an unsuccessful-request error whose header lists the code, name and
            // error text, for example ": 500 InternalServerError". Only a 200 reaches the return,
            // so the result is always true.
            if (response.StatusCode == (HttpStatusCode)HttpStatusCodeUnprocessableEntity)
            {
                throw new RequestLicenseException(null,
                    Resources.LicensesView_RequestCannotBeSent,
                    false,
                    showContactSupport: true);
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new RequestLicenseException(null, $"{Resources.LicensesView_UnsuccessfulRequest}: {(Int32)response.StatusCode} {response.StatusCode.ToString()} {response.ErrorMessage}", true);
            }

            return true;
        }

        private async Task<SubscriptionInfo> GetSubscriptionInfo()
        {
            var melnotroStoreServiceUrl = GetMelnotroStoreServiceURL();

            if(String.IsNullOrEmpty(melnotroStoreServiceUrl))
            {
                return null;
            }

            var client = new RestClient($"{melnotroStoreServiceUrl}/publicapi/Subscription/GetSubscriptionInfo");

            var request = new RestRequest(Method.GET).AddHeader("SessionId", GetPortal().SessionHandle());

            var response = await client.ExecuteTaskAsync(request);

            // Any non-OK status yields null rather than an exception.
            if(response.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }

            return JsonConvert.DeserializeObject<SubscriptionInfo>(response.Content);
        }

        /// <summary>
        /// Starts the request and returns at once: false when there is no URL or the list is empty,
        /// and true once the call is sent, whatever its result.
        /// </summary>
        public Boolean GetAllowedOperationsAsync(IReadOnlyList<String> licenseIdList, Action<List<LicenseAllowedOperations>> onReceiveAllowedOperations)
        {
            var priceCalcServiceUrl = GetMelnotroStoreServiceURL();

            if (String.IsNullOrEmpty(priceCalcServiceUrl) || licenseIdList.Count == 0)
            {
                return false;
            }

            var client = new RestClient($"{priceCalcServiceUrl}/publicapi/LicenseRequest/GetAllowedOperations");

            var request = new RestRequest(Method.POST).AddHeader("SessionId", GetPortal().SessionHandle());
            request.AddParameter("application/json-patch+json", request.JsonSerializer.Serialize(licenseIdList), ParameterType.RequestBody);
            // ExecuteAsyncPost runs the request in the background and calls OnGetResponse with the
            // response when it completes.
            client.ExecuteAsyncPost(request, (response, _) => OnGetResponse(response, onReceiveAllowedOperations), "POST");

            return true;
        }

        private void OnGetResponse(IRestResponse response, Action<List<LicenseAllowedOperations>> onReceiveAllowedOperations)
        {
            // Only a 200 response invokes the callback, with an empty list substituted when the
            // body deserializes to null. Any other status, including a failed transport, leaves
            // the callback uncalled.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var allowedOperations = JsonConvert.DeserializeObject<List<LicenseAllowedOperations>>(response.Content);
                onReceiveAllowedOperations.Invoke(allowedOperations ?? new List<LicenseAllowedOperations>());
            }
        }
    }
}
