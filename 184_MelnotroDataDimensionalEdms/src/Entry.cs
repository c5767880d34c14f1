/*
 * Exposes to COM a factory method that returns a new ParameterValueConverter for each call.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Data.Dimensional.Edms;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class Entry
{
    public object CreateParameterValueConverterFactory()
    {
        return new ParameterValueConverter();
    }
}
