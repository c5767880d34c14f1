/*
 * Builds a WCF HTTP binding for a service URL, choosing HTTPS transport from the URL scheme and
 * applying send and open timeouts given in seconds.
 */
using System;
using System.ServiceModel;

namespace Melnotro.Designer.Mechatronic.Services
{
    public static class NetUtil
    {
        public static HttpBindingBase NewBinding(string url, int sendTimeout = 30, int openTimeout = 30, int maxRecvMessageSize = Int32.MaxValue)
        {
            HttpBindingBase binding;

            if (url.ToLower().StartsWith("https:"))
                binding = new BasicHttpsBinding();
            else
                binding = new BasicHttpBinding();
            
            binding.SendTimeout = TimeSpan.FromSeconds(sendTimeout);
            binding.OpenTimeout = TimeSpan.FromSeconds(openTimeout);
            binding.MaxReceivedMessageSize = maxRecvMessageSize;

            return binding;
        }
    }
}
