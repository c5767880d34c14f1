/*
 * Fixed fallback service address and account values; ParameterCredentialsProvider uses the user
 * name and password when its source is unavailable.
 */
using System;

namespace Melnotro.Alnevio
{
    internal static class DefaultConnectionParameters
    {
        public static readonly Uri Uri = new Uri("https://api.example/api");
        public static readonly string UserName = "<API_KEY>";
        public static readonly string Password = "<API_SECRET>";
    }

}
