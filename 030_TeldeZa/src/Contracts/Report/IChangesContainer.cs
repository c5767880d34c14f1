/*
 * Declares the report contracts for compared objects. A change container links to an owner
 * container and to child containers, so containers can nest, and it carries its changed properties
 * and a difference count. Its group can be set after it is built. Other types describe a
 * net-specific container, group metadata, an outputer that turns data and config into results, and
 * a delegate that looks up a parameter by name.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;

namespace TeldeZa.Contracts.Report
{
    public interface IChangesContainer
    {
        string UniqueIdPath { get; }

        string Handle { get; }
        
        string DisplayText { get; }

        object BaseObject { get; }

        object Object { get; }

        string ObjectKindStr { get; }

        int DifferenceCount { get; }

        TCMP_ChangesKind ChangesKind { get; }

        IChangesContainer Owner { get; }

        IChangesGroup ChangesGroup { get; set; }
        
        IEnumerable<ChangedProperty> ChangedProperties { get; }

        IEnumerable<IChangesContainer> Items { get; }
    }

    public interface INetItemChanges : IChangesContainer
    {
        NetItemChangesKind NetItemChangesKind { get; }
    }

    public interface IChangesGroup
    {
        string Id { get; }

        string DisplayText { get; }

        int? OrderIndex { get; }
    }

    public interface IDocumentChangesOutputer
    {
        OutputResults Output(OutputData data, OutputConfig config);
    }

    public delegate bool ParametersProvider(string paramName, out string value);
}
