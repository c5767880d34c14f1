/*
 * Manufacturer part key that also carries alternative manufacturer names; equality and hashing
 * still use only name and MPN.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common;

public class ManufacturerPartKeyWithAliases : ManufacturerPartKey
{
    public IReadOnlyList<string> ManufacturerAliases { get; set; }

    public ManufacturerPartKeyWithAliases(string manufacturerName, string mpn, IEnumerable<string> manufacturerAliases)
        : base(manufacturerName, mpn)
    {
        // Null aliases give an empty list; the input is copied, so later changes to it don't show
        // here.
        var aliasList = new List<string>();
        aliasList.AddRange(manufacturerAliases ?? Array.Empty<string>());
        ManufacturerAliases = new ReadOnlyCollection<string>(aliasList);
    }
}
