/*
 * Declares an internal extractor that returns a read-only list of functions for a pin name.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.AlternatePinFunctions
{
    interface IPinFunctionsExtractor
    {
        IReadOnlyList<string> ExtractPinFunctions(string pinName);
    }
}
