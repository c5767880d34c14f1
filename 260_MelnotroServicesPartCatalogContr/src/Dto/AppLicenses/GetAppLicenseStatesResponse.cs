/*
 * Wraps the list of license states that a state query returns.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class GetAppLicenseStatesResponse
{
    public List<AppLicenseState> AppLicenseStates { get; set; }
}
