/*
 * Scope repository for the PCB integration. It passes the analytics service to the base class and
 * keeps the data provider in a field for the rest of this partial class.
 */
using System.Diagnostics.CodeAnalysis;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.Repositories.Parts;

namespace ConstraintsManager.Module.PcbIntegrations.Repository.Parts;

[SuppressMessage("Style", "IDE0044:Add readonly modifier", Justification = "DI layer")]
public partial class PcbScopesRepository : BaseScopesRepository
{
    private readonly IDataProviderRepository dataProvider;

    public PcbScopesRepository(IDataProviderRepository dataProvider, IAnalyticsService analyticsService) : base(analyticsService)
    {
        this.dataProvider = dataProvider;
    }
}
