/*
 * Contract for recognising a JWT, revoking a token session, and validating tokens, which either
 * returns null or throws on failure.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Threading.Tasks;
using Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;

namespace Melnotro.Sdk.Ids.Jwt
{
	public interface IJwtValidator
	{
		bool IsJwt(string potentialJwt);
		bool TryRemoveTokenSession(TokenReference reference);

		Task<JwtSecurityToken> ValidateJwtAsync(string jwt, bool raiseException = false);
		JwtSecurityToken ValidateJwt(string jwt, bool raiseException = false);
	}
}
