/*
 * Looks up service endpoint URLs per tenant through the discovery service and caches each tenant's
 * endpoint list, ignoring case. The discovery service address comes from the DiscoveryService key
 * in the URLs section of the first .DesignSpace file in the system path, if that value is set.
 * Otherwise it comes from the portal's global service list. The file value is read once, behind a
 * lock, and reused afterwards.
 */
using Melnotro.Sdk.DxpAppServer;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IniFileParser = IniParser.FileIniDataParser;
using IniFileData = IniParser.Model.IniData;
using System;
using Melnotro.Dxp.Edms.ShareManager.Managers;

namespace Melnotro.Dxp.Edms.ShareManager.Managers
{
   internal class UrlManager
   {
      private const string A365DiscoveryServiceName = "A365DiscoveryServiceURL";

      private readonly ConcurrentDictionary<string, IEnumerable<EndPoint>> endpointsCache;

      private string customDiscoveryServiceURL;
      private readonly object customDiscoveryServiceURLLock = new object();

      public UrlManager()
      {
         endpointsCache = new ConcurrentDictionary<string, IEnumerable<EndPoint>>(StringComparer.OrdinalIgnoreCase);
      }

      internal string GetServiceURL(string serverGUID, string serviceType)
      {
         // Under concurrent misses for the same GUID, GetOrAdd may run the discovery call more
         // than once, but only one list is kept. A null list is cached as well and yields a null
         // URL.
         IEnumerable<EndPoint> endpoints = endpointsCache.GetOrAdd(serverGUID, DoGetEndpointUrls);
         EndPoint endpoint = endpoints?.FirstOrDefault(endpointx => string.Equals(endpointx.ServiceKind, serviceType, StringComparison.OrdinalIgnoreCase));

         return endpoint?.ServiceUrl;
      }

      private List<EndPoint> DoGetEndpointUrls(string tennantID)
      {
         DiscoveryServiceClient discoveryClient = new DiscoveryServiceClient(GetDiscoveryServiceUrl());
         return discoveryClient.GetRegionalServicesEndPointsByTenant(tennantID, "");
      }

      private string GetDiscoveryServiceUrl()
      {
         string discoveryServiceURL = GetCustomDiscoveryServiceURL();
         if (string.IsNullOrEmpty(discoveryServiceURL))
         {
            discoveryServiceURL = DXP.GlobalVars.Portal.GetPRT_GlobalServiceUrl(A365DiscoveryServiceName);
         }

         return discoveryServiceURL;
      }

      private string GetCustomDiscoveryServiceURL()
      {
         lock (customDiscoveryServiceURLLock)
         {
            // An empty string records that no file or key was found, so the file lookup is not
            // repeated; only null triggers a read.
            if (customDiscoveryServiceURL == null)
            {
               string designSpaceFile = GetDesignSpaceFile();
               if (string.IsNullOrEmpty(designSpaceFile))
               {
                  customDiscoveryServiceURL = string.Empty;
               }
               else
               {
                  IniFileParser iniFileParser = new IniFileParser();
                  IniFileData iniFileData = iniFileParser.ReadFile(designSpaceFile, Encoding.UTF8);
                  customDiscoveryServiceURL = iniFileData.Sections["URLs"]?["DiscoveryService"] ?? string.Empty;
               }
            }

            return customDiscoveryServiceURL;
         }
      }

      private string GetDesignSpaceFile()
      {
         // When several files match, the first entry returned by Directory.GetFiles is used.
         string[] allFiles = Directory.GetFiles(DXP.Utils.MelnotroSystemPath, "*.DesignSpace");
         if (allFiles.Length == 0)
         {
            return null;
         }

         return allFiles[0];
      }
   }
}
