/*
 * Supplies the property settings used for linked properties.
 */
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public interface ILinkedPropertyProvider
    {
        IEnumerable<PropertySettings> GetPropertiesSettings();
    }
}
