/*
 * Fetches every attribute unit from an AlnevioClient with compression enabled and maps each into
 * the engine's AttributeUnit. Numeric ids become strings, and a null parent id becomes an empty
 * string.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.Alnevio;
using Melnotro.Alnevio.Dto;
using Melnotro.Edp.PartSearch.Engine.Interfaces;

using AttributeUnit = Melnotro.Edp.PartSearch.Engine.Interfaces.AttributeUnit;

namespace Melnotro.Edp.PartSearch.Engine.DxpServerSdk
{
    #pragma warning disable CA1416
    public class PartSearchUnitsSource : IPartSearchUnitsSource
    {
        [SuppressMessage("Design", "CA1031:Do not catch general exception types")]
        public IEnumerable<AttributeUnit> GetUnits()
        {
            using (var client = new AlnevioClient())
            {
                client.EnableCompression = true;
                // The service call finishes before the method returns; only the mapping into
                // AttributeUnit runs lazily, when the caller enumerates.
                return client.GetAttributeUnitForMelnotroRequest(new RequestGetAttributeUnitForMelnotro()).AttributeUnits.Select(x => new AttributeUnit
                {
                    Name = x.Name,
                    Aliases = x.Alias,
                    Id = x.Id.ToString(),
                    ParentId = x.ParentId?.ToString() ?? string.Empty,
                    Conversion = x.Conversion
                });
            }
        }
    }
    #pragma warning restore CA1416
}
