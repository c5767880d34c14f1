/*
 * Asynchronous sharing lookups: user search by query, tokens for a tenant subject with or without
 * an access level, and a service URL by server GUID and service type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IShareManagerProvider
{
    Task<List<User>> SearchUsersAsync( string query);
    Task<string> GetTokenForSubjectAsync(string tennantID, string subjectID);
    Task<string> GetTokenByAccessLevelAsync(string tennantID, string subjectID, int argAccessLevel);
    Task<string> GetServiceURLAsync(string serverGUID, string serviceType);
}
