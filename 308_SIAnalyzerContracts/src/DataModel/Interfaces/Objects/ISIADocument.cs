/*
 * Exposes an SI analyzer document's identity, file and directory paths, synchronization state,
 * layers, net classes (all and selected) and nets keyed by string. Only IsReadOnly and
 * WorkingDirectory can be set through this contract.
 */
using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// An SI analyzer document: its board, folders, net classes and nets.
/// </summary>
public interface ISIADocument
{
    string Id { get; }

    bool IsReadOnly { get; set; }

    string FullDocumentFilePath { get; }

    string BoardFileName { get; }

    string BoardDocumentId { get; }

    string DocumentFileName { get; }

    string DisplayName { get; }

    string SimulationDirectory { get; }

    string WorkingDirectory { get; set; }

    string TempOutputDirectory { get; }

    bool IsSpecificationsSynchronized { get; }

    bool IsSynchronized { get; }

    IReadOnlyList<INetworkClassDataModel> NetworkClasses { get; }

    IEnumerable<INetworkClassDataModel> SelectedNetworkClasses { get; }

    IReadOnlyDictionary<string, INetDataModel> NetsDictionary { get; }

    IReadOnlyList<ILayerDataModel> Layers { get; }
}
