/*
 * Resolves a subject ID for an original ID through the sharing SOAP service, whose URL comes from
 * the portal's global service list. It caches each non-null answer by original ID, ignoring case.
 * GetSubjectID checks the cache first and calls DoGetSubjectID only on a miss. Service faults come
 * back through the out parameters and are rethrown when the caller asks for that.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;
using System;
using System.Collections.Concurrent;
using System.ServiceModel;

namespace Melnotro.Dxp.Edms.ShareManager.Managers
{
   internal class SharingManager
   {
      private const string SharingServiceName = "SharingSoapServiceURL";

      private readonly ConcurrentDictionary<string, string> dataCache;

      public SharingManager()
      {
         dataCache = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      }

      private string GetSharingServiceUrl()
      {
         return DXP.GlobalVars.Portal.GetPRT_GlobalServiceUrl(SharingServiceName);
      }

      public string GetSubjectID(string globalSessionID, string originalID, out string errorCode, out string errorMsg, bool raiseException)
      {
         errorCode = null;
         errorMsg = null;
         // A cache hit returns at once with both error outputs null, so the error values only ever
         // describe a service call made during this call.
         if (!dataCache.TryGetValue(originalID, out string subjectId))
         {
            subjectId = DoGetSubjectID(globalSessionID, originalID, out errorCode, out errorMsg, out Exception exceptionOut);
            if (raiseException && exceptionOut != null)
            {
               throw exceptionOut;
            }
            
            // Null results, whether from an empty session or a fault, are not cached, so the next
            // call for the same ID asks the service again.
            if (subjectId != null)
            {
               dataCache.TryAdd(originalID, subjectId);
            }
         }

         return subjectId;
      }

      private string DoGetSubjectID(string globalSessionID, string originalID, out string errorCode, out string errorMsg, out Exception exout)
      {
         errorCode = null;
         errorMsg = null;
         exout = null;

         if (string.IsNullOrEmpty(globalSessionID))
         {
            return null;
         }

         try
         {
            SharingServiceClientSoap client = new SharingServiceClientSoap(GetSharingServiceUrl());
            return client.GetSubjectByOriginalId(LocalSessionId.None, globalSessionID, originalID, false)?.Id;
         }
         catch (FaultException<ExceptionDetail> e)
         {
            exout = e;
            errorCode = e.Code?.Name;
            errorMsg = e.Message;
            return null;
         }
      }
   }
}
