/*
 * Holds property values that can be captured from an object, written back to it, compared with it,
 * copied, or turned into change commands.
 */
using System.Collections.Generic;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.PropertySets
{
    public interface IPropertySet
    {
        void Store( object obj );
        void ApplyTo( object obj );
        bool EqualsWith( object obj );

        IPropertySet Clone();

        IEnumerable<ICommand> GetPropertyChangeCommands( object obj, IPropertyCommandService propertyCommandService );
    }
}
