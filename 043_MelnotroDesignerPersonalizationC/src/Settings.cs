/*
 * Process-wide configuration for the tracking client: the target endpoint, the installation
 * identifier and an optional proxy. Every read and write takes the same lock, so a value set on
 * one thread is seen whole on others.
 */
using System;
using System.Net;

namespace Melnotro.Designer.Personalization.Client
{
    public static class Settings
    {
        private static readonly object Lock = new object();
        private static Uri endpoint = new Uri("http://example.com");
        private static Guid installation = Guid.Empty;
        private static IWebProxy proxy;

        public static Uri Endpoint
        {
            get
            {
                lock (Lock)
                {
                    return endpoint;
                }
            }
            set
            {
                // A null endpoint is rejected because it becomes the base address that every post
                // is sent to.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                lock (Lock)
                {
                    endpoint = value;
                }
            }
        }

        public static Guid Installation
        {
            get
            {
                lock (Lock)
                {
                    return installation;
                }
            }
            set
            {
                // Guid is a 16-byte struct whose assignment is not atomic, so the lock keeps
                // readers from seeing a half-written value.
                lock (Lock)
                {
                    installation = value;
                }
            }
        }

        public static IWebProxy Proxy
        {
            get
            {
                lock (Lock)
                {
                    return proxy;
                }
            }
            set
            {
                lock (Lock)
                {
                    proxy = value;
                }
            }
        }
    }
}
