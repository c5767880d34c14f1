/*
 * Declares the PCB cross-select repository, whose constructor only passes the data provider to the
 * CrossSelectRepository base.
 */
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.Repositories.Parts;

namespace ConstraintsManager.Module.PcbIntegrations.Repository;

public partial class PcbCrossSelectRepository : CrossSelectRepository
{
    public PcbCrossSelectRepository(IDataProviderRepository dataProviderRepository)
        : base(dataProviderRepository)
    {
    }
}
