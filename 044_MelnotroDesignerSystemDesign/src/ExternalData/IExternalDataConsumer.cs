/*
 * Exposes the external data source an implementing object consumes.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.ExternalData
{
    public interface IExternalDataConsumer
    {
        ExternalDataSource Source { get; } 
    }
}
