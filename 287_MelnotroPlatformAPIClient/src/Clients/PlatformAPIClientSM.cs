/*
 * Wraps the base platform client so that each query and mutation it overrides runs through a
 * CallWrapper tied to a session keep-alive manager. The constructor first registers the instance
 * as that manager's exception parser. It then builds the wrapper with two delegates: one reads the
 * access token and one replaces it. Replacing the token goes through the AccessToken setter, which
 * hands the new token and the current URL to InitApi. The parser methods treat a failed call as an
 * auth failure when its GraphQL error list carries the AuthInvalidToken code.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.PlatformAPIClient.SessionManagement;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient.Clients
{
    public class PlatformAPIClientSM : PlatformAPIClient, ICustomExceptionParser
    {
        /// <summary>
        /// Every override below shares this wrapper, together with the token getter and setter
        /// lambdas built in the constructor.
        /// </summary>
        private readonly CallWrapper callWrapper;
        private const string ErrorCodeAuthInvalidToken = "AuthInvalidToken";

        public PlatformAPIClientSM(string platformApiUrl, string accessToken, ISessionKeepAliveManager sessionKeepAliveManager)
            : base(platformApiUrl, accessToken)
        {
            // A null sessionKeepAliveManager throws here, before the wrapper is created.
            sessionKeepAliveManager.SetCustomExceptionParser(this);
            // The setter lambda assigns through the AccessToken property, so a token the wrapper
            // supplies passes the same equality check before InitApi runs.
            callWrapper = new CallWrapper(sessionKeepAliveManager, () => AccessToken, sid => AccessToken = sid);
        }

        private string PlatformApiUrl => Options?.PlatformAPIUrl;

        public string AccessToken
        {
            // Reads through Options, so it yields null while Options is null.
            get => Options?.AccessToken;
            set
            {
                // string.Equals here is ordinal and case-sensitive. An identical token, including
                // null against null, returns early without calling InitApi.
                if (string.Equals(AccessToken, value))
                    return;

                InitApi(PlatformApiUrl, value);
            }
        }

        public bool IsAccessDeniedException(GraphQLClientException exception)
        {
            // A null exception or null Errors gives false. Null error entries are skipped because
            // i?.Code is null for them. The code match ignores case, so "authinvalidtoken" also
            // counts.
            return exception?.Errors?.FirstOrDefault(i => string.Equals(i?.Code, ErrorCodeAuthInvalidToken, StringComparison.OrdinalIgnoreCase)) != null;
        }

        public bool IsUnauthorizedException(Exception exception)
        {
            // Any exception other than GraphQLClientException returns false without being
            // inspected.
            return exception is GraphQLClientException c && IsAccessDeniedException(c);
        }

        /// <summary>
        /// The lambda calls base, not this override, so when the wrapper invokes it the call
        /// reaches the underlying client instead of looping back here. The same pattern holds for
        /// each override below.
        /// </summary>
        public override async Task<IOperationResult<ISupRefDesignByIdResult>> GetReferenceDesignByIdAsync(string id)
            => await callWrapper.ExecuteAsync(() => base.GetReferenceDesignByIdAsync(id))
                .ConfigureAwait(false);

        public override async Task<IOperationResult<ISolSolutionsResult>> GetSolutionsAsync()
            => await callWrapper.ExecuteAsync(() => base.GetSolutionsAsync())
                .ConfigureAwait(false);

        public override async Task<IOperationResult<ISolSolutionsByPageResult>> GetSolutionsByPageAsync(string name, int pageNumber, int pageSize)
            => await callWrapper.ExecuteAsync(() => base.GetSolutionsByPageAsync(name, pageNumber, pageSize))
                .ConfigureAwait(false);

        public override async Task<IOperationResult<IDesPartSearchResult>> SearchPartsAsync(string keyword, int pageSize, string offset)
            => await callWrapper.ExecuteAsync(() => base.SearchPartsAsync(keyword, pageSize, offset))
                .ConfigureAwait(false);

        public override async Task<IOperationResult<ICreateSdmVersionResult>> CreateSdmVersionAsync(string id, string versionId, int version, string schemaVersion)
            => await callWrapper.ExecuteAsync(() => base.CreateSdmVersionAsync(id, versionId, version, schemaVersion))
                .ConfigureAwait(false);

        public override async Task<IOperationResult<IGetExactSdmVersionResult>> GetExactSdmVersionAsync(string systemModelId)
            => await callWrapper.ExecuteAsync(() => base.GetExactSdmVersionAsync(systemModelId))
                .ConfigureAwait(false);

        public override async Task<IOperationResult<ILatestSdmVersionResult>> LatestSdmVersionAsync(string systemModelId, string schemaVersion)
            => await callWrapper.ExecuteAsync(() => base.LatestSdmVersionAsync(systemModelId, schemaVersion))
                .ConfigureAwait(false);

        public override async Task<IOperationResult<IGetSolutionsResult>> QuerySolutionsAsync()
            => await callWrapper.ExecuteAsync(() => base.QuerySolutionsAsync())
                .ConfigureAwait(false);
    }
}
