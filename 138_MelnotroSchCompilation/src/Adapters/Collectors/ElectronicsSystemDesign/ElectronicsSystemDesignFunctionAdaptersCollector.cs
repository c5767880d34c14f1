/*
 * Builds the adapter tree for electronics system design functions. Each function info becomes a
 * function adapter that holds key component adapters, and each key component holds pin
 * configuration adapters. Collect hands the owner document adapter a lazily evaluated sequence, so
 * adapters are created, and recorded in the Id lookup, only while that sequence is enumerated.
 * Every adapter shares the same owner document adapter, whose project adapter also resolves key
 * component implementations.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;

namespace Melnotro.Sch.Compilation.Adapters.Collectors.ElectronicsSystemDesign;

public class ElectronicsSystemDesignFunctionAdaptersCollector
{
    /// <summary>
    /// Read-only view of the live lookup, which fills only as the sequence given to
    /// SetFunctionAdapters is enumerated.
    /// </summary>
    public IReadOnlyDictionary<Layer3Id, ElectronicsSystemDesignFunctionAdapter> FunctionInfoIdToFunctionAdapter => functionInfoIdToFunctionAdapter;
    
    private readonly Dictionary<Layer3Id, ElectronicsSystemDesignFunctionAdapter> functionInfoIdToFunctionAdapter = new();
    private readonly ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter;
    
    public ElectronicsSystemDesignFunctionAdaptersCollector(ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter)
    {
        this.ownerDocumentAdapter = ownerDocumentAdapter;
    }

    public void Collect(IEnumerable<ElectronicsSystemDesignFunctionInfo> functionInfos)
    {
        ownerDocumentAdapter.SetFunctionAdapters(CreateFunctionAdapters(functionInfos));
    }

    private IEnumerable<ElectronicsSystemDesignFunctionAdapter> CreateFunctionAdapters(IEnumerable<ElectronicsSystemDesignFunctionInfo> functionInfos)
    {
        foreach (var functionInfo in functionInfos)
        {
            // This sequence is lazy too, so each enumeration of it builds new key component
            // adapter objects.
            var keyComponentAdapters = CreateKeyComponentAdapters(functionInfo.KeyComponents);

            var functionAdapter = new ElectronicsSystemDesignFunctionAdapter(functionInfo, ownerDocumentAdapter, keyComponentAdapters);
            // Dictionary.Add throws ArgumentException on a repeated Id, so duplicate function Ids,
            // or enumerating the same sequence twice, raise an exception here.
            functionInfoIdToFunctionAdapter.Add(functionInfo.Id, functionAdapter);
            yield return functionAdapter;
        }
    }

    private IEnumerable<ElectronicsSystemDesignKeyComponentAdapter> CreateKeyComponentAdapters(
        IEnumerable<ElectronicsSystemDesignKeyComponentInfo> keyComponentInfos)
    {
        foreach (var keyComponentInfo in keyComponentInfos)
        {
            RT_Workspace.IKeyComponentImplementation? keyComponentImplementationAdapter = null;
            
            // A key component without an implementation gets a null implementation adapter.
            if (keyComponentInfo.Implementation is not null)
            {
                keyComponentImplementationAdapter = ownerDocumentAdapter.ProjectAdapter.GetComponentAdapter(keyComponentInfo.Implementation.Id);
            }
            
            var pinConfigurationAdapters = CreatePinConfigurationAdapters(keyComponentInfo.SourceKeyComponent.PinFunctions, keyComponentInfo.SourceKeyComponent.PinSymbolicNames);
            yield return new ElectronicsSystemDesignKeyComponentAdapter(keyComponentInfo,
                ownerDocumentAdapter,
                keyComponentImplementationAdapter,
                pinConfigurationAdapters);
        }
    }

    private IEnumerable<ElectronicsSystemDesignPinConfigurationAdapter> CreatePinConfigurationAdapters(
        IReadOnlyMultiMap<string,string> pinFunctions,
        IReadOnlyDictionary<string,string> pinSymbolicNames)
    {
        // Union keeps first-seen order and drops duplicates: function keys {A1, A2} and symbolic
        // keys {A2, B1} give pins A1, A2, B1.
        foreach (var pinToCreate in pinFunctions.Keys.Union(pinSymbolicNames.Keys))
        {
            pinFunctions.TryGetValue(pinToCreate, out var functions);
            pinSymbolicNames.TryGetValue(pinToCreate, out var symbolicName);

            // A pin found in only one map gets the missing part as an empty list or an empty
            // string, so in the example above B1 has no functions and A1 no symbolic name.
            yield return new ElectronicsSystemDesignPinConfigurationAdapter(pinToCreate, functions ?? Base.Utils.ListUtils.EmptyStringList, symbolicName ?? string.Empty, ownerDocumentAdapter);
        }
    }
}
