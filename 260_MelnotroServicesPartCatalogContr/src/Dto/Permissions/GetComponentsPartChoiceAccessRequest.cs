/*
 * Component GUIDs as a string list, which is null until the caller sets it.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Permissions
{
    public class GetComponentsPartChoiceAccessRequest
    {
        public List<string> ComponentGuids { get; set; }
    }
}
