/*
 * Models the outcome of asking for an extra parameter of a manufacturer part. Every result carries
 * the part key and the parameter's metadata. A status result adds a status, and a value result
 * adds a value together with its value status. PartExtraParameterValue works as a tagged value:
 * ValueType names which payload property holds the data, and each static factory sets the type and
 * its payload together so the two stay in step. IsValueAvailable and IsSuccessResult accept the
 * same two value statuses.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public class PartExtraParameterResultBase
    {
        public ManufacturerPartKey Part { get; set; }

        public PartExtraParameterMetadata ParameterMetadata { get; set; }
    }

    public class PartExtraParameterStatusResult : PartExtraParameterResultBase
    {
        public PartExtraParameterStatus Status { get; set; }
    }
      
    public class PartExtraParameterValueResult : PartExtraParameterResultBase
    {
        public PartExtraParameterValue Value { get; set; }

        public PartExtraParameterValueStatus ValueStatus { get; set; }

        /// <summary>
        /// Both states that carry a value (1 and 2) count as available.
        /// </summary>
        public bool IsValueAvailable()
        {
            // Every status other than the two listed falls through to false. This is the same set
            // that IsSuccessResult accepts, so a change to one should be mirrored in the other.
            switch (this.ValueStatus)
            {
                case PartExtraParameterValueStatus.NewValueRequested:
                case PartExtraParameterValueStatus.WasAlreadyRequestedOrFree:
                    return true;
            }

            return false;
        }
    }
    
    /// <summary>
    /// Each factory sets only the payload that matches ValueType, and the other payloads stay null.
    /// Because of the NullValueHandling.Include attributes, those nulls are still written to JSON
    /// as explicit null properties.
    /// </summary>
    public class PartExtraParameterValue
    {
        public PartExtraParameterValueType ValueType { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string? StringValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public IReadOnlyList<DocumentReference>? DocumentReferences { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public IReadOnlyList<PartExtraDataPartAlternative>? AlternativesValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public IReadOnlyList<Pcn>? Pcns { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public PartReferences? ReferencesValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public IReadOnlyList<PartExtraDataParametricData>? ParametricData { get; set; }

        /// <summary>
        /// A null argument is stored as it is, so ValueType can be StringValue while StringValue
        /// itself is null.
        /// </summary>
        public static PartExtraParameterValue AsParameter(string stringValue)
        {
            return new PartExtraParameterValue
            {
                ValueType = PartExtraParameterValueType.StringValue,
                StringValue = stringValue
            };
        }

        /// <summary>
        /// A null sequence gives a null AlternativesValue, not an empty array. Otherwise ToArray
        /// copies the sequence, so later changes to the source list do not show through.
        /// </summary>
        public static PartExtraParameterValue AsAlternatives(IEnumerable<PartExtraDataPartAlternative>? alternatives)
        {
            return new PartExtraParameterValue
            {
                ValueType = PartExtraParameterValueType.AlternativesValue,
                AlternativesValue = alternatives?.ToArray()
            };
        }

        /// <summary>
        /// Behaves like AsAlternatives for PCNs: null stays null, and any other sequence is copied
        /// into an array.
        /// </summary>
        public static PartExtraParameterValue AsPcns(IEnumerable<Pcn>? pcns)
        {
            return new PartExtraParameterValue
            {
                ValueType = PartExtraParameterValueType.Pcns,
                Pcns = pcns?.ToArray()
            };
        }


        /// <summary>
        /// ReferencesValue is built only when there is something to point at: a non-empty overview
        /// URL or at least one datasheet. Since &amp;&amp; binds tighter than ||, the null check
        /// guards the call to Any(). For example, with a null overviewUrl and null datasheets,
        /// ValueType is ReferenceValue but ReferencesValue is null, and the manufacturer, part
        /// number, description and category are dropped.
        /// </summary>
        public static PartExtraParameterValue AsReferences(string overviewUrl, IReadOnlyList<DocumentReference> datasheets, string manufacturer, string partNumber, string? description = null, string? category = null)
        {
            return new PartExtraParameterValue
            {
                ValueType = PartExtraParameterValueType.ReferenceValue,
                ReferencesValue = !string.IsNullOrEmpty(overviewUrl) || datasheets != null && datasheets.Any()
                    ? new PartReferences
                    {
                        OverviewUrl = overviewUrl,
                        Datasheets = datasheets,
                        Manufacturer = manufacturer,
                        PartNumber = partNumber,
                        Description = description,
                        Category = category
                    }
                    : null
            };
        }

        /// <summary>
        /// A null input gives null ParametricData. Otherwise each key/value pair becomes one
        /// PartExtraDataParametricData in the same order, and duplicate names are kept.
        /// </summary>
        public static PartExtraParameterValue AsParametricData(IEnumerable<KeyValuePair<string, string>> parametricData)
        {
            return new PartExtraParameterValue
            {
                ValueType = PartExtraParameterValueType.ParametricData,
                ParametricData = parametricData?.Select(x => new PartExtraDataParametricData { Name = x.Key, Value = x.Value }).ToList()
            };
        }
    }

    public static class PartExtraParameterValueStatusExtensions
    {
        /// <summary>
        /// Delegates to the status overload. A null result throws NullReferenceException when
        /// ValueStatus is read.
        /// </summary>
        public static bool IsSuccessResult(this PartExtraParameterValueResult result)
        {
            return result.ValueStatus.IsSuccessResult();
        }

        public static bool IsSuccessResult(this PartExtraParameterValueStatus result)
        {
            // Returns true only for NewValueRequested and WasAlreadyRequestedOrFree.
            switch (result)
            {
                case PartExtraParameterValueStatus.NewValueRequested:
                case PartExtraParameterValueStatus.WasAlreadyRequestedOrFree:
                    return true;
            }

            return false;
        }
    }
}
