/*
 * Serializes connector-style entries. The base record copies the designators and converts the
 * entry type, which throws for any value other than male or female. The connection entry record
 * keeps its termination type in two places: as a system parameter generated from the live entry
 * when saving, and as a plain property. On load the parameter wins when it parses, and the
 * property is used otherwise. The private connectionEntry field carries the live object from
 * GetDataFromObject to GenerateSystemParameters, so saving has to go through FromObject.
 */
using System.Collections.Generic;
using Rt_SystemDesign;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;

using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using Melnotro.Designer.SystemDesign.Helpers;
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("Entry")]
abstract internal class BaseEntryData : ParametrizedObjectData
{
    public string DefinedDesignator { get; set; }

    public string CalculatedDesignator { get; set; }

    public EntryTypeData EntryType { get; set; }

    internal void GetDataFromObject(BaseEntry obj)
    {
        base.GetDataFromObject(obj);
        DefinedDesignator = obj.DefinedDesignator;
        CalculatedDesignator = obj.CalculatedDesignator;
        // Converts the entry type through EntryTypeDataConverter, so only male and female survive.
        EntryType = EntryTypeDataConverter.FromObject(obj.EntryType);
    }

    internal void SetDataToObject(BaseEntry obj)
    {
        base.SetDataToObject(obj);
        obj.DefinedDesignator = DefinedDesignator;
        obj.CalculatedDesignator = CalculatedDesignator;
        obj.EntryType = EntryTypeDataConverter.ToObject(EntryType);
    }
}

[LogicalItemTypeSerialization("ConnectionEntry")]
internal class ConnectionEntryData : BaseEntryData
{
    public bool IsSystem { get; set; }

    public bool IsInterConnection { get; set; }

    public TerminationType TerminationType { get; set; }

    [Newtonsoft.Json.JsonIgnore]
    private Implementation.Connections.ConnectionEntry connectionEntry;

    internal static ConnectionEntryData FromObject(Implementation.Connections.ConnectionEntry obj)
    {
        var data = new ConnectionEntryData();
        data.GetDataFromObject(obj);
        return data;
    }

    internal Implementation.Connections.ConnectionEntry ToObject()
    {
        var obj = new Implementation.Connections.ConnectionEntry(Id);
        SetDataToObject(obj);
        return obj;
    }

    internal void GetDataFromObject(Implementation.Connections.ConnectionEntry obj)
    {
        // Set first, because GenerateSystemParameters reads it to produce the termination
        // parameter.
        connectionEntry = obj;
        base.GetDataFromObject(connectionEntry);
        // TerminationType is not copied here; it travels as the generated parameter.
        IsSystem = connectionEntry.IsSystem;
        IsInterConnection = connectionEntry.IsInterConnection;
    }

    internal void SetDataToObject(Implementation.Connections.ConnectionEntry obj)
    {
        base.SetDataToObject(obj);
        obj.IsSystem = IsSystem;
        obj.IsInterConnection = IsInterConnection;
        obj.TerminationType = GetTerminationType();
    }

    protected override IEnumerable<ParameterData> GenerateSystemParameters()
    {
        // Always returns exactly one parameter, and it needs connectionEntry, which only
        // GetDataFromObject sets. The Id falls back from the document to the last stored parameter
        // Id and then to 1.
        var systemParameters = new List<ParameterData>
        {
            new ParameterData
            {
                Id = connectionEntry.Document?.GenObjectId() ?? (Parameters.LastOrDefault()?.Id ?? 1),
                Name = SystemParametersHelper.TerminationTypeParameterName,
                Value = connectionEntry.TerminationType.ToString()
            }
        };

        return systemParameters;
    }

    protected override bool IncludeParameter(ParameterData parameter)
    {
        return parameter.Name != SystemParametersHelper.TerminationTypeParameterName;
    }

    private TerminationType GetTerminationType()
    {
        // A missing or unparsable parameter falls back to the TerminationType property.
        if (Enum.TryParse<TerminationType>(Parameters.FirstOrDefault(p => p.Name == SystemParametersHelper.TerminationTypeParameterName)?.Value, out var obj))
            return obj;
        else
            return TerminationType;
    }
}
