using System;
using System.Collections.Generic;

namespace Melnotro.Designer.InteractiveProperties.Common
{
    /// <summary>
    /// The value converters a provider brings, by the name its view models' properties give in
    /// their ConverterType attribute.
    /// </summary>
    public class ValueConverterRegistry : Dictionary<string, Type>
    {
    }
}
