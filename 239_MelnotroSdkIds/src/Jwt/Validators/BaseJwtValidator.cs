/*
 * Shared validation pipeline. It parses the token, rejects a revoked jti, asks the subclass for
 * validation parameters, and then runs JwtSecurityTokenHandler. Subclasses only supply parameters,
 * and a null result means the token is rejected. On failure the methods return null, or throw when
 * raiseException is set. A revoked jti or missing parameters throw
 * IDSClientInvalidSessionException carrying jti and sid, while a handler failure rethrows the
 * handler's exception.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Threading.Tasks;
using Melnotro.Sdk.Ids.Contracts.Exceptions;
using Microsoft.IdentityModel.Tokens;
using Melnotro.Sdk.Ids.Jwt;
using Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;

namespace Melnotro.Sdk.Ids.Jwt.Validators
{
	public abstract class BaseJwtValidator : IJwtValidator
	{
		private readonly JwtSecurityTokenHandler jstHandler = new JwtSecurityTokenHandler();
		
		public bool IsJwt(string potentialJwt)
		{
			return jstHandler.CanReadToken(potentialJwt);
		}
		
		public bool TryRemoveTokenSession(TokenReference reference)
		{
			return TokenBlacklistManager.TryBlackList(reference);
		}

		/// <summary>
		/// Tokens must be signed and carry an expiry. The issuer is checked only when one is given,
		/// and the audience is never checked. The 2-minute skew means a token that expired 90
		/// seconds ago still passes.
		/// </summary>
		protected TokenValidationParameters GenerateValidationParameters(ICollection<SecurityKey> signingKeys, string issuer = null)
		{
			return new TokenValidationParameters()
			{
				RequireExpirationTime = true,
				RequireSignedTokens = true,
				ValidateIssuer = issuer != null,
				ValidIssuer = issuer,
				ValidateIssuerSigningKey = true,
				IssuerSigningKeys = signingKeys,
				ValidateLifetime = true,
				ValidateAudience = false,
				ClockSkew = TimeSpan.FromMinutes( 2 ),
			};

		}

		protected abstract Task<TokenValidationParameters> GetValidationParametersAsync(JwtSecurityToken token);
		protected abstract TokenValidationParameters GetValidationParameters(JwtSecurityToken token);

		public async Task<JwtSecurityToken> ValidateJwtAsync(string jwt, bool raiseException = false)
		{
			// Parsing throws on a malformed string whatever raiseException says.
			var token = new JwtSecurityToken(jwt);

			// Tokens without a jti skip the revocation check, and jti stays null. A non-string jti
			// claim makes the cast throw.
			if (token.Payload.TryGetValue("jti", out var jti) && TokenBlacklistManager.IsJtiBlackList((string)jti))
			{
				return Error(raiseException, jti, token);
			}
			
			var validationParameters = await GetValidationParametersAsync(token).ConfigureAwait(false);
			if (validationParameters == null)
			{
				// jti may be null here, and the exception data then records a null jti.
				return Error(raiseException, jti, token);
			}

			var result = await jstHandler.ValidateTokenAsync(jwt, validationParameters).ConfigureAwait(false);
			return result.IsValid ? token : (raiseException ? throw result.Exception : default(JwtSecurityToken));
		}

		
		public JwtSecurityToken ValidateJwt(string jwt, bool raiseException = false)
		{
			var token = new JwtSecurityToken(jwt);
			
			if (token.Payload.TryGetValue("jti", out var jti) && TokenBlacklistManager.IsJtiBlackList((string)jti))
			{
				return Error(raiseException, jti, token);
			}

			var validationParameters = GetValidationParameters(token);
			if (validationParameters == null)
			{
				return Error(raiseException, jti, token);
			}

			// Blocks on the async handler, and GetResult rethrows any exception without wrapping
			// it in AggregateException.
			var result = jstHandler.ValidateTokenAsync(jwt, validationParameters).GetAwaiter().GetResult();
			if (!result.IsValid)
			{
				if (raiseException)
				{
					throw result.Exception;
				}
				return null;
			}
			return token;
		}
		
		private static JwtSecurityToken Error(bool raiseException, object jti, JwtSecurityToken st)
		{
			if (!raiseException)
			{
				return null;
			}

			throw AccessDeniedException((string)jti, st);
		}

		private static Exception AccessDeniedException(string jti, JwtSecurityToken st)
		{
			var exception = new IDSClientInvalidSessionException("Access denied! User login required for this service.", string.Empty);
			exception.Data.Add("jti", jti);

			// sid is added only when the token carries one.
			if (st.Payload.TryGetValue("sid", out var sid))
			{
				exception.Data.Add("sid", sid);
			}
			return exception;
		}
	}
}
