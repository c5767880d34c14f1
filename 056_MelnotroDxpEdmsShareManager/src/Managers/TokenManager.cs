/*
 * Obtains access tokens for a subject from the token service and keeps them in a named MemoryCache
 * keyed by session, tenant, subject and access level. GetToken serves a token from the cache and,
 * on a miss, asks the service, storing the token until five minutes before it expires. The
 * overload with out parameters turns service faults into an error code and message instead of
 * throwing. InvalidateTokens swaps in a fresh cache and disposes the old one, so every later
 * lookup goes back to the service.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;
using Melnotro.Sdk.DxpAppServer.TokenServiceProxy;
using System;
using System.Runtime.Caching;
using System.ServiceModel;

namespace Melnotro.Dxp.Edms.ShareManager.Managers
{
   internal class TokenManager
   {
      private const string GlobalTokenServiceName = "TokenServiceURL";

      private const string TokenCacheName = "ShareManagerTokensCache";

      private MemoryCache tokenCache;

      public TokenManager()
      {
         tokenCache = new MemoryCache(TokenCacheName);
      }

      public string GetToken(string globalSessionID, string tennantID, string subjectID, int accessLevel)
      {
         // The key is lowercased so lookups ignore case; for example, session ABC, tenant T1,
         // subject S and level 2 give the key abc_t1_s_2.
         string combinationKey = $"{globalSessionID}_{tennantID}_{subjectID}_{accessLevel}".ToLower();

         string ret = tokenCache.Get(combinationKey) as string;
         if (ret == null)
         {
            CreationTokenResult queryResult = DoGetToken(globalSessionID, tennantID, subjectID, accessLevel);
            // AddOrGetExisting returns a token another caller stored first, or null when this
            // token was added, in which case the token just fetched is returned.
            ret = tokenCache.AddOrGetExisting(combinationKey, queryResult.Token, queryResult.Expiration.Subtract(new TimeSpan(0, 5, 0))) as string ?? queryResult.Token;
         }

         return ret;
      }

      private CreationTokenResult DoGetToken(string globalSessionID, string tennantID, string subjectID, int accessLevel)
      {
         TokenServiceClient client = new TokenServiceClient(GetTokenServiceUrl(), OutboundTrafficControlConfiguration.None);
         CreateTokenForSubject createTokenForSubject = new CreateTokenForSubject
         {
            SubjectId = subjectID,
            TenatId = tennantID,
            AccessRight = (AccessRight)accessLevel,
         };
         CreationTokenResult tokenResult = client.GetTokenForSubject(LocalSessionId.None, globalSessionID, createTokenForSubject);
         return tokenResult;
      }

      private string GetTokenServiceUrl()
      {
         return DXP.GlobalVars.Portal.GetPRT_GlobalServiceUrl(GlobalTokenServiceName);
      }

      internal string GetToken(string globalSessionID, string serverGUID, string subjectGUID, int accessLevel, out string errorCode, out string errorMsg)
      {
         errorCode = null;
         errorMsg = null;
         try
         {
            return GetToken(globalSessionID, serverGUID, subjectGUID, accessLevel);
         }
         catch (FaultException<ExceptionDetail> e)
         {
            errorCode = e.Code?.Name;
            errorMsg = e.Message;
            return null;
         }
      }

      internal bool InvalidateTokens()
      {
         MemoryCache oldCache = tokenCache;
         tokenCache = new MemoryCache(TokenCacheName);
         oldCache.Dispose();

         return true;
      }
   }
}
