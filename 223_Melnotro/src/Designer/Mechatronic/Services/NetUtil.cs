/*
 * Builds a WCF HTTP binding for a service URL, choosing the secure variant for https and applying
 * the given send and open timeouts (in seconds) and the receive size limit.
 */
using System;
using System.ServiceModel;

namespace Melnotro.Designer.Mechatronic.Services
{
    public static class NetUtil
    {
        /// <param name="url">An https url gets a BasicHttpsBinding, any other a BasicHttpBinding</param>
        /// <param name="sendTimeout">seconds</param>
        /// <param name="openTimeout">seconds</param>
        /// <param name="maxRecvMessageSize"></param>
        /// <returns></returns>
        public static HttpBindingBase NewBinding(string url, int sendTimeout = 30, int openTimeout = 30, int maxRecvMessageSize = int.MaxValue)
        {
            HttpBindingBase binding;
            if (url.ToLower().StartsWith("https:"))
            {
                binding = new BasicHttpsBinding();
            }
            else
            {
                binding = new BasicHttpBinding();
            }
            
            binding.SendTimeout = TimeSpan.FromSeconds(sendTimeout);
            binding.OpenTimeout = TimeSpan.FromSeconds(openTimeout);
            binding.MaxReceivedMessageSize = maxRecvMessageSize;

            return binding;
        }
    }
}
