/*
 * Builds adapters from compiled electronics system design data under one owner document adapter:
 * function adapters first, then interface adapters, which receive the function collector's map
 * from function info id to function adapter.
 */
using Melnotro.Sch.Compilation.Adapters.Collectors.ElectronicsSystemDesign;
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;
using Melnotro.Sch.Compilation.Model.ElectronicsSystemDesign;


namespace Melnotro.Sch.Compilation.AdaptersUtils.ElectronicsSystemDesign;


public class ElectronicsSystemDesignUDMModelBuilder
{
    private readonly ElectronicsSystemDesignCompiledData compiledData;
    private readonly ElectronicsSystemDesignFunctionAdaptersCollector functionAdaptersCollector;
    private readonly ElectronicsSystemDesignInterfaceAdaptersCollector interfaceAdaptersCollector;

    public ElectronicsSystemDesignUDMModelBuilder(ElectronicsSystemDesignCompiledData compiledData, ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter)
    {
        this.compiledData = compiledData;

        // Both collectors share the same owner document adapter, and the constructor does no
        // collecting; that waits for Build.
        functionAdaptersCollector = new ElectronicsSystemDesignFunctionAdaptersCollector(ownerDocumentAdapter);
        interfaceAdaptersCollector = new ElectronicsSystemDesignInterfaceAdaptersCollector(ownerDocumentAdapter);
    }

    public void Build()
    {
        functionAdaptersCollector.Collect(compiledData.Functions);
        // This call reads the function collector's id-to-adapter map, so it comes after the
        // function Collect call.
        interfaceAdaptersCollector.Collect(compiledData.Interfaces, functionAdaptersCollector.FunctionInfoIdToFunctionAdapter);
    }
}
