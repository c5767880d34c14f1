/*
 * Extends WebClient so that every HTTP request it creates uses one shared cookie container.
 * Cookies set by a response are then sent on later requests from the same client instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace Workflow.Util
{
    [SuppressMessage("ReSharper", "ObsoleteSymbol"), SuppressMessage("ReSharper", "UnusedMember.Local")]
    [Obsolete($"{nameof(System.Net.WebRequest)}, {nameof(System.Net.HttpWebRequest)}, {nameof(System.Net.ServicePoint)}, and {nameof(System.Net.WebClient)} are obsolete. Use {nameof(System.Net.Http.HttpClient)} instead.")]
    public class CookieAwareWebClient : WebClient
    {
        /// <summary>
        /// Replaceable; assigning one container to several clients lets them share cookies.
        /// </summary>
        public CookieContainer CookieContainer { get; set; } = new CookieContainer();

        /// <summary>
        /// Only HttpWebRequest carries a cookie container; other request kinds, such as file
        /// requests, are returned unchanged.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest? request = base.GetWebRequest(uri);
            // ReSharper disable once PossibleNullReferenceException
            if (request is HttpWebRequest)
            {
                (request as HttpWebRequest).CookieContainer = CookieContainer;
            }
            return request!;
        }
    }
}
