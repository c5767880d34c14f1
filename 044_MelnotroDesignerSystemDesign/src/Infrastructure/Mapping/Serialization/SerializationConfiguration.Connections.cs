using AutoMapper;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization;

public partial class SerializationConfiguration
{
    /// <summary>
    /// A connection group's logical connection, found by its stored id among the document's
    /// loaded objects (null when none is, or it is no connection).
    /// </summary>
    private static LogicalConnection ResolveLogicalConnection(ConnectionGroupObjectData data, ResolutionContext context)
        => MappingHelper.GetLogicalObject(context, data?.LogicalConnectionId) as LogicalConnection;
}
