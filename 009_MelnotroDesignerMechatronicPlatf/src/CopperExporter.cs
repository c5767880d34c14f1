/*
 * Declares an internal class with no fields, methods or behavior.
 */
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform
{
    class CopperExporter
    {
    }
}
