/*
 * Pins the static URL helpers that the REST clients build on, each case a direct call with its
 * input and expected output. UrlHelper normalizes API versions and joins root and endpoint.
 * CorrelationIdAllowedChecker decides from a URI's host whether a correlation id may be sent.
 * ProxyUtils picks the proxy for a URI.
 */
using System;
using Melnotro.Rest.Http;
using Melnotro.Rest.Http.CorrelationId;
using Xunit;

namespace Melnotro.Tests.RestHttp
{
    /// <summary>
    /// The URL rules the clients' requests rest on: API versions, joining root and endpoint, which
    /// hosts get a correlation id, and no proxy for a service on this machine.
    /// </summary>
    public class UrlRulesTests
    {
        /// <summary>
        /// Leading white space is trimmed, and both null and empty mean unversioned.
        /// </summary>
        [Theory]
        [InlineData("1.0", "1.0")]
        [InlineData(" 2.1", "2.1")]
        [InlineData(null, RestHttpClient.Unversioned)]
        [InlineData("", RestHttpClient.Unversioned)]
        public void An_api_version_is_major_dot_minor_or_none(string value, string expected)
            => Assert.Equal(expected, UrlHelper.NormalizeApiVersion(value));

        /// <summary>
        /// Only major.minor passes. A lone major, a third part or a v prefix each throw an
        /// exception of exactly type Exception, since Assert.Throws does not accept subclasses.
        /// </summary>
        [Theory]
        [InlineData("2")]
        [InlineData("2.1.0")]
        [InlineData("v2.1")]
        public void Any_other_api_version_is_refused(string value)
            => Assert.Throws<Exception>(() => UrlHelper.NormalizeApiVersion(value));

        [Theory]
        [InlineData("http://h/api/", "/items", "http://h/api/items")]
        [InlineData("http://h/api", "items", "http://h/api/items")]
        [InlineData("http://h/api", "/items", "http://h/api/items")]
        [InlineData("http://h/api", "https://other/x", "https://other/x")]
        public void Root_and_endpoint_join_with_one_slash_and_an_absolute_endpoint_wins(string root, string endpoint, string expected)
            => Assert.Equal(expected, UrlHelper.Combine(root, endpoint));

        /// <summary>
        /// The domain and its subdomains pass, but notvendor.example, which only ends with the same
        /// letters, does not. Loopback names and IP addresses pass too.
        /// </summary>
        [Theory]
        [InlineData("https://vendor.example/a", true)]
        [InlineData("https://api.vendor.example/a", true)]
        [InlineData("https://notvendor.example/a", false)]
        [InlineData("https://other.test/a", false)]
        [InlineData("http://127.0.0.1:5000/a", true)]
        [InlineData("http://localhost/a", true)]
        public void A_correlation_id_goes_only_to_the_vendor_domain_this_machine_or_an_address(string url, bool allowed)
            => Assert.Equal(allowed, CorrelationIdAllowedChecker.IsCorrelationIdAllowed(new Uri(url)));

        /// <summary>
        /// A loopback host gets no proxy, here for a ws URL with null as the second argument.
        /// </summary>
        [Fact]
        public void A_service_on_this_machine_needs_no_proxy()
            => Assert.Null(ProxyUtils.GetClientWebProxy(new Uri("ws://127.0.0.1:8080/hub"), null));
    }
}
