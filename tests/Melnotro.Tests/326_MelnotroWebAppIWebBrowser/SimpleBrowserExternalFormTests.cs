/*
 * Tests SimpleBrowserExternalForm with a host client that records every BroadcastNotification, a
 * session whose id is always S-42, and a cookie manager that logs each cookie added. One form is
 * built per test instance from these objects. The localhost test builds its own form on a new
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DXP;
using Melnotro.Tests.GalroZo;
using Melnotro.WebAppIWebBrowser.Forms;
using Melnotro.WebAppIWebBrowser.Infrastructure.Notifications;
using RT_ClientServerInterface;
using RT_WebAppHost;
using rt_basic;
using Xunit;

namespace Melnotro.Tests.WebAppIWebBrowser
{
    /// <summary>
    /// The host's simple browser form: the cookies it is handed, the web session and update request
    /// it reports for each address it goes to, and the links to localhost it hands to the host.
    /// </summary>
    public class SimpleBrowserExternalFormTests : IDisposable
    {
        private sealed class Cookies : IWebCookieManager
        {
            public readonly List<string> Added = new List<string>();

            /// <summary>
            /// Each entry is the domain and path run together, a space, then name=value, in the
            /// form the assertions compare.
            /// </summary>
            public void AddCookie(string argDomain, string argPath, string argName, string argValue, bool argIsSecure, bool argIsHttpOnly, bool argIsSession, long argExpiry)
                => Added.Add($"{argDomain}{argPath} {argName}={argValue}");

            public void Clear() => Added.Clear();
        }

        private sealed class Session : IWebSessionManager
        {
            public string GetSessionID() => "S-42";
            public void SetSessionID_ToCookie() { }
            public void SetSessionID_FromCookie(bool argWebUILoginMode) { }
            public void SetSessionID_FromCookie(string argUrl, bool argWebUILoginMode) { }
        }

        private readonly List<INotification> broadcasts = new List<INotification>();
        private readonly Cookies cookies = new Cookies();
        private readonly SimpleBrowserExternalForm form;

        public SimpleBrowserExternalFormTests()
        {
            var productInfo = HostObject.Of<IProductInfo>(new Dictionary<string, Func<object[], object>>());
            var client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["ProductInfo"] = _ => productInfo,
                ["BroadcastNotification"] = a => { broadcasts.Add((INotification)a[0]); return null; },
            });
            GlobalVars.Client = client;
            form = new SimpleBrowserExternalForm(client, new Session(), cookies, new TBrowserOptions());
        }

        public void Dispose() => GlobalVars.Client = null;

        [Fact]
        public void A_cookie_string_gives_one_cookie_a_pair_and_a_pair_without_value_is_skipped()
        {
            // The string splits at semicolons, and each pair splits at its first '=' only, so
            // token keeps x=y as its value and broken, which has no '=', is skipped. The domain is
            // the host without its port, and the path comes out as /.
            form.SetCookies("http://127.0.0.1:8080/app/page", "a=1; token=x=y; broken");

            Assert.Equal(new[] { "127.0.0.1/ a=1", "127.0.0.1/ token=x=y" }, cookies.Added);
            // A cookie with an empty name is rejected with false.
            Assert.False(form.SetCookie("http://127.0.0.1:8080/app", "", "v", false, false, false, 0));
        }

        [Fact]
        public void An_address_gone_to_is_reported_with_the_session_and_its_update_request()
        {
            // about:blank is not reported, so three navigations give two notifications.
            // UpdateRequired=True in the query sets IsUpdateRequired, and without it the flag is
            // false.
            form.NavigateTo("http://127.0.0.1:8080/start?lang=en&UpdateRequired=True");
            form.NavigateTo("about:blank");
            form.NavigateTo("http://127.0.0.1:8080/next");

            var reports = broadcasts.ConvertAll(n => (WebBrowserNotification)n);
            Assert.Equal(2, reports.Count);
            Assert.Equal(("http://127.0.0.1:8080/start?lang=en&UpdateRequired=True", "S-42", true), (reports[0].Url, reports[0].SessionId, reports[0].IsUpdateRequired));
            Assert.Equal(("http://127.0.0.1:8080/next", false), (reports[1].Url, reports[1].IsUpdateRequired));
        }

        [Fact]
        public void A_link_to_localhost_is_not_navigated_when_the_host_takes_it()
        {
            string first = null, second = null;
            // A form of its own thread: the host's method is posted to that thread, which ends with
            // the test and never runs it.
            var thread = new Thread(() =>
            {
                var browser = new SimpleBrowserExternalForm(GlobalVars.Client, new Session(), cookies, new TBrowserOptions());
                // Before a handler is set, a localhost link is navigated like any other, so the
                // address becomes the callback URL.
                browser.NavigateTo("http://localhost:9999/callback?code=7");
                first = browser.GetAddress();

                // Once a handler is set, the localhost link is handed to the host and not
                // navigated, so the address stays on the previous page.
                browser.SetOnHandleLocalhostURL(new TOnHandleLocalhostURLMethod((sender, url) => { }));
                browser.NavigateTo("http://127.0.0.1:8080/page");
                browser.NavigateTo("http://localhost:9999/callback?code=8");
                second = browser.GetAddress();
            });
            thread.Start();
            // The join has a 30-second limit, so a form that hangs fails the test instead of
            // blocking it.
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)));

            Assert.Equal("http://localhost:9999/callback?code=7", first);
            Assert.Equal("http://127.0.0.1:8080/page", second);
        }
    }
}
