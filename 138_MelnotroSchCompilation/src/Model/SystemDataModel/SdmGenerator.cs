/*
 * Base for building SdmContent from schematic data. The constructor creates empty device, software
 * and hardware lists and an empty reference-to-SDM id map, and stores the previous content.
 * Subclasses fill that state in CollectContent and produce the result in MergeContent; Generate
 * calls them in that order, so merging always sees finished collection. Static helpers mint GUID
 * ids and turn evaluated schematic parameters into SdmParameter objects, while GetSdmObjectId
 * reads the shared id map.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Compilation.ModelUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.Layer2;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.ModelUtils;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public abstract class SdmGenerator
{
    protected SdmFunctionalModel SdmFunctionalModel;
    protected List<SdmDeviceModel> SdmDeviceModels;
    protected List<SdmSoftwareModel> SdmSoftwareModels;
    protected List<SdmHardwareModel> SdmHardwareModels;
    protected Dictionary<string, string> RefObjectIdToSdmObjectId;
    protected SdmContent LatestSdmContent;

    protected abstract string ClientId { get; }

    protected abstract void CollectContent();
    protected abstract SdmContent MergeContent();

    protected SdmGenerator(SdmContent latestSdmContent)
    {
        SdmDeviceModels = new List<SdmDeviceModel>();
        SdmSoftwareModels = new List<SdmSoftwareModel>();
        SdmHardwareModels = new List<SdmHardwareModel>();
        RefObjectIdToSdmObjectId = new Dictionary<string, string>();
        LatestSdmContent = latestSdmContent;
    }

    protected SdmContent Generate()
    {
        CollectContent();
        return MergeContent();
    }

    protected static string CreateSdmId()
    {
        // Each call yields a fresh random GUID string, so ids differ between calls and runs.
        return Guid.NewGuid().ToString();
    }

    protected string GetSdmObjectId(string refObjectId)
    {
        // TryGetValue leaves result null for an unmapped id, so callers get null rather than an
        // exception; a null key still throws.
        RefObjectIdToSdmObjectId.TryGetValue(refObjectId, out string result);
        return result;
    }

    protected static List<SdmParameter> CreateSdmParameters(IEnumerable<Parameter> parameters,
        Rt_Schematic.TObjectId ownerType, SchematicData schematic, ParametersCollector parametersCollector = null,
        string[] namesOfParametersToIgnore = null)
    {
        List<SdmParameter> sdmParameters = new();
        // The returned list keeps the order of GeneratorsUtils' evaluated and sorted sequence, one
        // SdmParameter per ParameterInfo, copying its unique id, name and value.
        foreach (ParameterInfo parameterInfo in GeneratorsUtils.GetEvaluatedAndSortedParameterInfos(parameters,
                     ownerType, schematic, parametersCollector, namesOfParametersToIgnore))
        {
            sdmParameters.Add(CreateSdmParameter(parameterInfo));
        }

        return sdmParameters;
    }

    protected static SdmParameter CreateSdmParameter(ParameterInfo parameterInfo)
    {
        SdmParameter sdmParameter = new()
        {
            Id = parameterInfo.UniqueId,
            Name = parameterInfo.Name,
            Value = parameterInfo.Value
        };

        return sdmParameter;
    }
}
